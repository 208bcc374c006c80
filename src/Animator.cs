using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace GameMaps
{
    /// <summary>
    /// Plays container animations on the UI thread: each frame for the frame delay, for the set
    /// number of cycles, then the following action.
    /// </summary>
    public class Animator
    {
        /// <summary>
        /// Set by UniversalMap.Construct_SetVisualisation; the frames are shown through it.
        /// </summary>
        public IFreeMapVisualisation Visualisation { get; set; }

        // Made on the first Animate, so that no WPF type is needed before that.
        private Dictionary<ContainerAnimation, DispatcherTimer> timers;

        /// <summary>
        /// An animation that runs starts again from its first frame.
        /// </summary>
        public void Animate(ContainerAnimation animation)
        {
            if (timers == null)
                timers = new Dictionary<ContainerAnimation, DispatcherTimer>();
            StopAnimation(animation);

            int frame = 0;
            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(animation.FrameDelay) };
            timer.Tick += (s, e) =>
            {
                frame++;
                if (frame < animation.Frames.Length * animation.Cycles)
                {
                    Visualisation.SetContainerFrame(animation.Container, animation.Frames[frame % animation.Frames.Length]);
                }
                else
                {
                    StopAnimation(animation);
                    if (animation.FollowingAction != null)
                        animation.FollowingAction();
                }
            };
            timers[animation] = timer;
            Visualisation.SetContainerFrame(animation.Container, animation.Frames[0]);
            timer.Start();
        }

        /// <summary>
        /// Stops the animation at its current frame, without the following action.
        /// </summary>
        public void StopAnimation(ContainerAnimation animation)
        {
            DispatcherTimer timer;
            if (timers != null && timers.TryGetValue(animation, out timer))
            {
                timer.Stop();
                timers.Remove(animation);
            }
        }
    }
}
