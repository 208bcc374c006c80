using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace GameMaps
{
    /// <summary>
    /// Pictures by name, the descriptions of picture containers and their animations.
    /// </summary>
    public class PictureLibrary
    {
        /// <summary>
        /// The size a new container gets.
        /// </summary>
        public int contDefWidth = 32;
        public int contDefHeight = 32;

        // Pictures are kept as object, so that no WPF type is needed before one is loaded.
        private Dictionary<string, object> pictures = new Dictionary<string, object>();
        private Dictionary<string, ImageContainerDescription> containers = new Dictionary<string, ImageContainerDescription>();
        private Dictionary<string, ImageContainerDescription> previews = new Dictionary<string, ImageContainerDescription>();
        private Dictionary<string, ContainerAnimation> animations = new Dictionary<string, ContainerAnimation>();

        /// <summary>
        /// Loads a picture file, e.g. AddPicture("wall", "pics/wall.png").
        /// </summary>
        public void AddPicture(string name, string fileName)
        {
            pictures[name] = new BitmapImage(new Uri(Path.GetFullPath(fileName)));
        }

        /// <summary>
        /// Makes a visible container of the default size at (0, 0) that shows the picture.
        /// </summary>
        public void AddContainer(string name, string pictureName)
        {
            containers[name] = new ImageContainerDescription(pictureName, contDefWidth, contDefHeight);
        }

        /// <summary>
        /// Frames are picture names, each shown for frameDelay milliseconds.
        /// </summary>
        public void AddAnimation(string container, string animation, int frameDelay, params string[] frames)
        {
            animations[container + "/" + animation] = new ContainerAnimation(container, frameDelay, frames);
        }

        public object GetPictureData(string name)
        {
            return pictures[name];
        }

        public IImageContainerDescription GetContainerDescription(string name)
        {
            return containers[name];
        }

        /// <summary>
        /// Keeps a copy of the container's description at the new place and angle; the container
        /// itself does not change.
        /// </summary>
        public void SetMovePreview(string name, double x, double y, double angle)
        {
            var cont = containers[name];
            var preview = new ImageContainerDescription(cont.PictureName, cont.Width, cont.Height);
            preview.SetIndents(cont.IndentX, cont.IndentY);
            preview.SetVisibility(cont.Visible);
            preview.SetCoords(x, y);
            preview.SetAngle(angle);
            previews[name] = preview;
        }

        public IImageContainerDescription GetMovePreview(string name)
        {
            return previews[name];
        }

        public ContainerAnimation GetAnimation(string container, string animation)
        {
            return animations[container + "/" + animation];
        }
    }

    /// <summary>
    /// Frames shown one after another in a container, with the cycles and the action that follows.
    /// </summary>
    public class ContainerAnimation
    {
        public string Container { get; }
        public string[] Frames { get; }
        public int FrameDelay { get; }
        public int Cycles { get; private set; }
        public Action FollowingAction { get; private set; }

        public ContainerAnimation(string _container, int _frameDelay, string[] _frames)
        {
            Container = _container;
            FrameDelay = _frameDelay;
            Frames = _frames;
        }

        public void SetAnimationParams(int cycles)
        {
            Cycles = cycles;
        }

        public void SetAnimationParams(Action followingAction)
        {
            FollowingAction = followingAction;
        }
    }
}
