/*
 * Defines how a screen is split into numbered zones, each an area of a WPF panel, and what an
 * element needs in order to be placed into such a panel and shown or hidden.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace GameMaps
{
    public enum LayoutType { SingleZone, Vertical_1 }

    public interface IGameScreenLayout
    {
        void Attach(IPanelAttachable element, int zone);              //номер считывать от 0;
        void Deattach(IPanelAttachable element);
        /// <summary>
        /// How part is applied, and whether par is used at all, is left to each implementation.
        /// </summary>
        void SetZoneRelativeSize(int zone, double part, object par = null);
        void SetZoneBackround(int zone, Brush background);
        void SetBackground(Brush background);
    }

    public interface IPanelAttachable
    {
        void AttachToPanel(Panel p);
        void DeattachFromPanel(Panel p);
        void Hide();
        void Show();
    }
}
