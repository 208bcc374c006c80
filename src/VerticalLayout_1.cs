/*
 * Builds a two-zone layout: a Grid with two star-sized columns weighted 4 to 1, so zone 0 gets
 * four fifths of the width and zone 1 one fifth. Each column holds a vertical StackPanel. The
 * panels are added to the grid's children and to zones in the same order, which keeps the child
 * index equal to the zone number. The grid is then added to the parent panel passed to the base,
 * and zone -1 stands for the grid itself in background calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GameMaps
{
    public class VerticalLayout_1 : LayoutBase
    {
        public VerticalLayout_1(Panel _p) : base(_p)
        {
            Grid gr = new Grid();
            topPanel = gr;
            gr.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(4, GridUnitType.Star) });
            gr.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });


            StackPanel zonePanel = new StackPanel() { Orientation = Orientation.Vertical };
            // Places this panel in the left column.
            Grid.SetColumn(zonePanel, 0);
            topPanel.Children.Add(zonePanel);
            zones.Add(zonePanel);


            zonePanel = new StackPanel() { Orientation = Orientation.Vertical };
            Grid.SetColumn(zonePanel, 1);
            topPanel.Children.Add(zonePanel);
            zones.Add(zonePanel);

            parentPanel.Children.Add(topPanel);

        }

        /// <summary>
        /// part is a star weight measured against the other column, not a fraction of the width.
        /// For example, setting zone 1 to 4 turns 4:1 into 4:4, an even split. Zones other than 0
        /// and 1 are ignored.
        /// </summary>
        public override void SetZoneRelativeSize(int zone, double part, object par = null)
        {
            switch (zone)
            {
                case 0:
                    (topPanel as Grid).ColumnDefinitions[0].Width = new GridLength(part, GridUnitType.Star);
                    break;
                case 1:
                    (topPanel as Grid).ColumnDefinitions[1].Width = new GridLength(part, GridUnitType.Star);
                    break;
            }
        }

        public override void SetZoneBackround(int zone, Brush background)
        {
            switch (zone)
            {
                case -1:
                    {
                        topPanel.Background = background;
                        break;
                    }
                case 0:
                    {
                        // Child index 0 is zone 0 because the panels were added in zone order.
                        StackPanel p = topPanel.Children[0] as StackPanel;
                        p.Background = background;
                        break;
                    }
                case 1:
                    {
                        StackPanel p = topPanel.Children[1] as StackPanel;
                        p.Background = background;
                        break;
                    }
            }


        }

        public override void SetBackground(Brush background)
        {
            // Starting at -1 paints the outer grid and then both zone panels.
            for (int i = -1; i < zones.Count; i++)
                SetZoneBackround(i, background);

        }
    }
}
