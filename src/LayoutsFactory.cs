/*
 * Builds a screen layout of the requested type over a WPF panel, and returns null when the object
 * is not a Panel or the layout type has no case.
 */
using System.Windows.Controls;

namespace GameMaps
{
    public static class LayoutsFactory
    {
        public static IGameScreenLayout GetLayout(LayoutType layout, object _panel)
        {
            IGameScreenLayout screenLayout = null;

            // as yields null instead of throwing, so a non-panel argument simply leads to the null
            // result.
            Panel p = _panel as Panel;
            if (p != null)
            {
                switch (layout)
                {
                    case LayoutType.Vertical_1:
                        {
                            screenLayout = new VerticalLayout_1(p);
                            break;
                        }
                    case LayoutType.SingleZone:
                        {
                            screenLayout = new SingleZoneLayout(p);
                            break;
                        }
                }
            }

            return screenLayout;
        }
    }
}
