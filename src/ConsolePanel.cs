/*
 * Wraps a read-only, fixed-height, wrapping TextBox as an attachable console; text is only ever
 * appended, and the box's background is mirrored onto the panel it was last attached to.
 */
using System.Windows.Controls;
using System.Windows.Media;


namespace GameMaps
{
    public class ConsolePanel : IPanelAttachable
    {
        private TextBox block;
        private Panel parent;

        public ConsolePanel(int height)
        {
            block = new TextBox { TextWrapping = System.Windows.TextWrapping.Wrap, FontSize = 12, VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible, Height = height, IsReadOnly=true };
            // This runs before any attach, so parent is still null and only the box is colored;
            // AttachToPanel later copies this brush to the panel.
            SetBackground(Brushes.Lavender);
        }

        public void Add(string str)
        {
            block.Text += str;
        }

        public void AddLine(string str)
        {
            block.Text += str;
            // Add appends with no separator, so AddLine is the only place a newline is written.
            block.Text += "\n";
        }
                               
        public void AttachToPanel(Panel p)
        {
            p.Children.Add(block);
            parent = p;
            p.Background = block.Background;
        }

        public void DeattachFromPanel(Panel p)
        {
            p.Children.Remove(block);
        }

        public void Hide()
        {
            block.Visibility = System.Windows.Visibility.Hidden;
        }

        public void Show()
        {
            block.Visibility = System.Windows.Visibility.Visible;
        }

        public void SetBackground(Brush background)
        {
            block.Background = background;
            if (this.parent != null)
            {
                parent.Background = background;
            }
        }
    }
    
}
