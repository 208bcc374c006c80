using GameMaps;
using Xunit;

namespace GameMaps.Tests
{
    public class CollisionTests
    {
        // A 10 by 10 map of 32-pixel cells; containers are 20 by 20 unless resized.
        private static UniversalMap MapWith(params (string name, double x, double y)[] containers)
        {
            var map = new UniversalMap(new CellMapInfo(10, 10, 32, 5));
            map.Library.contDefWidth = 20;
            map.Library.contDefHeight = 20;
            foreach (var c in containers)
            {
                map.Library.AddContainer(c.name, "pic");
                ((ImageContainerDescription)map.Library.GetContainerDescription(c.name)).SetCoords(c.x, c.y);
            }
            return map;
        }

        [Fact]
        public void ContainersOverlapButNotWhenTheyOnlyTouchOrOneIsHidden()
        {
            var map = MapWith(("a", 50, 50), ("b", 65, 50), ("c", 70, 50));
            Assert.True(map.CollisionContainers("a", "b"));
            Assert.False(map.CollisionContainers("a", "c"));

            ((ImageContainerDescription)map.Library.GetContainerDescription("b")).SetVisibility(false);
            Assert.False(map.CollisionContainers("a", "b"));
        }

        [Fact]
        public void TurnedContainersAndIndentsChangeTheRectangle()
        {
            // "a" is 40 by 10 and reaches 20 pixels right of its centre, to x = 70.
            var map = MapWith(("a", 50, 50), ("b", 76, 50));
            ((ImageContainerDescription)map.Library.GetContainerDescription("a")).SetSize(40, 10);
            Assert.True(map.CollisionContainers("a", "b"));

            // Turned by 90 degrees it reaches only 5 pixels to the right.
            ((ImageContainerDescription)map.Library.GetContainerDescription("a")).SetAngle(90);
            Assert.False(map.CollisionContainers("a", "b"));
            Assert.True(map.CollisionPointContainer(50, 68, "a"));
            Assert.False(map.CollisionPointContainer(68, 50, "a"));

            // Back to 0 degrees, indents of 8 leave 12 pixels right of the centre, which "b" at 66..86 misses.
            ((ImageContainerDescription)map.Library.GetContainerDescription("a")).SetAngle(0);
            map.ContainerSetIndents("a", 8, 0);
            Assert.False(map.CollisionContainers("a", "b"));
            Assert.True(map.CollisionPointContainer(62, 50, "a"));
        }

        [Fact]
        public void MovePreviewIsCheckedWithoutMovingTheContainer()
        {
            var map = MapWith(("a", 50, 50), ("b", 100, 50));
            map.ContainerMovePreview("a", 95, 50, 45);
            Assert.True(map.CollisionContainers("a", "b", preview: true));
            Assert.False(map.CollisionContainers("a", "b"));
            Assert.Equal(50, map.Library.GetContainerDescription("a").X);
        }

        [Fact]
        public void LineCrossesOrMissesATurnedContainer()
        {
            var map = MapWith(("a", 50, 50));
            ((ImageContainerDescription)map.Library.GetContainerDescription("a")).SetAngle(45);
            // Turned by 45 degrees, the corners reach 14.1 pixels from the centre.
            Assert.True(map.CollisionLineContainer(new DoubleCoordinate(0, 63), new DoubleCoordinate(1, 63), "a"));
            Assert.False(map.CollisionLineContainer(0, 65, 1, 65, "a"));
            // The line is unbounded: both points lie far off the container.
            Assert.True(map.CollisionLineContainer(0, 0, 10, 10, "a"));
        }
    }
}
