/*
 * Checks that MapCreator turns a text file into grids indexed by column, then line, padding short
 * lines, and returns an empty 2 by 2 grid for a missing file.
 */
using System.IO;
using GameMaps;
using Xunit;

namespace GameMaps.Tests
{
    public class MapFileTests
    {
        [Fact]
        public void MapsFromFileArePaddedToTheLongestLine()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "# #", "#", "" });

            int[,] ints = MapCreator.GetIntMapFromFile(file);
            // Column 0 holds '#', '#', ' ' from the three lines, giving 1, 1, 0.
            Assert.Equal(new[,] { { 1, 1, 0 }, { 0, 0, 0 }, { 1, 0, 0 } }, ints);

            char[,] chars = MapCreator.GetCharMapFromFile(file);
            Assert.Equal(new[,] { { '#', '#', ' ' }, { ' ', ' ', ' ' }, { '#', ' ', ' ' } }, chars);
            File.Delete(file);
        }

        [Fact]
        public void MissingFileGivesTwoByTwo()
        {
            Assert.Equal(new int[2, 2], MapCreator.GetIntMapFromFile("no such file.txt"));
            Assert.Equal(new char[2, 2], MapCreator.GetCharMapFromFile("no such file.txt"));
        }
    }
}
