/*
 * Adds WPF hosting to the map: the visualisation object is treated as a Canvas that is added to,
 * removed from, shown or hidden in a panel, and keyboard and mouse interaction are built around
 * the window and that canvas.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace GameMaps
{
    public class UniversalMap_Wpf: UniversalMap, IPanelAttachable
    {
        public KeyboardInteraction Keyboard { get; private set; }
        public MouseInteraction Mouse { get; private set; }

        public UniversalMap_Wpf(CellMapInfo cm) : base(cm)
        { }

        public void AttachToPanel(Panel p)
        {
            p.Children.Add((Canvas)VisualisationObject);
        }

        public void DeattachFromPanel(Panel p)
        {
            if (p.Children.Contains((Canvas)VisualisationObject))
                p.Children.Remove((Canvas)VisualisationObject);
        }

        public void Construct_SetInteraction(Window w, CellMapInfo cm)
        {
            Keyboard = new KeyboardInteraction(w);
            // Needs Construct_SetVisualisation to have set a Canvas first; Keyboard and Mouse stay
            // null until this method runs.
            Mouse = new MouseInteraction((Canvas)VisualisationObject, cm);
        }

        public void Hide()
        {
            ((Canvas)VisualisationObject).Visibility = System.Windows.Visibility.Hidden;
        }

        public void Show()
        {
            ((Canvas)VisualisationObject).Visibility = System.Windows.Visibility.Visible;
        }
    }
}
