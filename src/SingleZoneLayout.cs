/*
 * Builds a layout with one zone: a Grid holding a single vertical StackPanel, registered as zone
 * 0, with the grid added to the parent panel passed to the base. For background calls, zone -1
 * stands for the outer grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GameMaps
{
    public class SingleZoneLayout : LayoutBase
    {
        public SingleZoneLayout(Panel _p) : base(_p)
        {
            topPanel = new Grid();

            StackPanel zonePanel = new StackPanel() { Orientation = Orientation.Vertical };

            topPanel.Children.Add(zonePanel);
            zones.Add(zonePanel);

            parentPanel.Children.Add(topPanel);
        }

        /// <summary>
        /// With only one zone there are no proportions to change, so calls have no effect.
        /// </summary>
        public override void SetZoneRelativeSize(int zone, double part, object par = null)
        {
            //nothing to do
        }

        public override void SetZoneBackround(int zone, Brush background)
        {

            // Zone numbers other than -1 and 0 are ignored.
            switch (zone)
            {
                case -1:
                    topPanel.Background = background;
                    break;
                case 0:
                    StackPanel p = topPanel.Children[0] as StackPanel;
                    p.Background = background;
                    break;
            }


        }

        public override void SetBackground(Brush background)
        {
            // Starting at -1 paints the outer grid first and then every zone.
            for (int i = -1; i < zones.Count; i++)
                SetZoneBackround(i, background);
        }
    }
}
