/*
 * Base for screen layouts that split a parent panel into numbered zone panels and attach
 * panel-attachable elements to them by zone index, while subclasses fill the zones and size and
 * color them. If no panel is given, a new Grid becomes the parent.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace GameMaps
{
    public abstract class LayoutBase : IGameScreenLayout
    {
        protected Panel parentPanel;
        protected Panel topPanel;
        protected List<Panel> zones; 
                
        public LayoutBase(Panel _p = null)
        {
            if (_p == null)
                parentPanel = new Grid();
            else
                parentPanel = _p;
            zones = new List<Panel>();
        }

        public void Attach(IPanelAttachable element, int zone)
        {
            // A zone at or beyond the zone count is ignored silently, and nothing is attached.
            if (zone < zones.Count)
            {
                element.AttachToPanel(zones[zone]);
            }
        }

        public void Deattach(IPanelAttachable element)
        {
            // The element's own panel is not tracked here, so it is asked to detach from every
            // zone.
            for (int i = 0; i < zones.Count; i++)
            {
                element.DeattachFromPanel(zones[i]);
            }
        }

        public Panel GetPanel(int zone)
        {
            Panel p = null;
            try
            {
                p= zones[zone];
            }
            catch
            {

            }
            return p;
        }

        public abstract void SetZoneRelativeSize(int zone, double part, object par);

        public abstract void SetZoneBackround(int zone, Brush background);

        public abstract void SetBackground(Brush background);

    }
}
