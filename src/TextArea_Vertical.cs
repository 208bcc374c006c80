/*
 * Stacks named text lines vertically, each with an optional constant prefix kept in a parallel
 * dictionary. AddTextBlock registers a name in both dictionaries and in the stack. SetText
 * rebuilds a line as prefix plus value, and SetConstantText swaps the prefix while keeping the
 * current value.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace GameMaps
{
    public class TextArea_Vertical : ITextBlockAutoPosition, IPanelAttachable
    {
        protected Dictionary<string, TextBlock> Blocks;
        /// <summary>
        /// Holds the prefix for each block name; AddTextBlock stores an empty string, so every
        /// added block has an entry.
        /// </summary>
        protected Dictionary<string, string> Constants; 
        protected StackPanel stack;

        public TextArea_Vertical(Brush backgroundColor = null)
        {
            Blocks = new Dictionary<string, TextBlock>();
            Constants = new Dictionary<string, string>();
            
            stack = new StackPanel { Orientation = Orientation.Vertical };
            if (backgroundColor != null)
                stack.Background = backgroundColor;
            else
                stack.Background = Brushes.Wheat;
        }

        public void AddTextBlock(string _name, object _initialText = null)
        {
            // A name already in use is ignored, and the existing block keeps its text.
            if (!Blocks.ContainsKey(_name))
            {
                var block = GetTextBlock();

                if (_initialText != null)
                {
                    // The initial text is written as is, because the prefix is still empty and no
                    // prefix applies until SetConstantText is called.
                    block.Text = _initialText.ToString();
                }

                Blocks.Add(_name, block);
                Constants.Add(_name, "");

                stack.Children.Add(block);
            }
        }

        public void RemoveTextBlock(string _name)
        {
            if (Blocks.ContainsKey(_name))
            {
                stack.Children.Remove(Blocks[_name]);
                Blocks.Remove(_name);
                Constants.Remove(_name);
            }
        }

        public void SetText(string name, object text)
        {
            if (Blocks.ContainsKey(name))
            {
                if (Constants.ContainsKey(name))
                {
                    // Example: with prefix "Score: " and text 42 the line becomes "Score: 42";
                    // with the default empty prefix only the value is shown.
                    Blocks[name].Text = Constants[name] + text.ToString();
                }
                else
                {
                    Blocks[name].Text = text.ToString();
                }
            }
        }

        /// <summary>
        /// The prefix replaces the old one before whatever text is currently shown. Later SetText
        /// calls rebuild the line as prefix plus the new text. Unknown names are ignored.
        /// </summary>
        public void  SetConstantText(string name, object text)
        {
            if (Constants.ContainsKey(name))
            {
                string shown = Blocks[name].Text;
                // An empty prefix always matches, so the whole line is kept as the value. Example:
                // for shown "HP: 10", old prefix "HP: " and new prefix "Life: ", the value becomes
                // "10" and the line becomes "Life: 10". Text that does not start with the old
                // prefix is kept whole.
                if (shown.StartsWith(Constants[name]))
                    shown = shown.Substring(Constants[name].Length);
                Constants[name] = text.ToString();
                Blocks[name].Text = Constants[name] + shown;
            }
        }

        protected TextBlock GetTextBlock()
        {
            var _textBlock = new TextBlock
            {
                                
                Background = Brushes.Bisque,
                FontSize = 14,
                FontWeight = System.Windows.FontWeights.SemiBold,
                Margin = new System.Windows.Thickness(10)
                
        };
            return _textBlock;
        }

        public void SetBackground(Brush color)
        {
            stack.Background = color;
        }

        public void AttachToPanel(Panel g)
        {
            g.Children.Add(stack);
        }

        public void DeattachFromPanel(Panel p)
        {
            if (p.Children.Contains(stack))
                p.Children.Remove(stack);
        }

        public void Hide()
        {
            stack.Visibility = System.Windows.Visibility.Hidden;
        }

        public void Show()
        {
            stack.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
