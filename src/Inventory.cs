/*
 * Shows a wrapping strip of inventory items, each a rounded Border holding a square picture from
 * the PictureLibrary above a centered caption. Items are keyed by a caller-chosen name in a
 * dictionary that maps to their controls, so later calls can swap picture, caption or background,
 * or remove the item, by name. The name is also stored in each picture's Tag, which is how a mouse
 * press becomes a call of the single registered handler with that item's name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GameMaps
{
    public class InventoryPanel : IPanelAttachable
    {
        WrapPanel wp = new System.Windows.Controls.WrapPanel();
        PictureLibrary picsLib;

        public int ItemSize { get; }
        public int TextSize { get; }

        /// <summary>
        /// Maps each item name to its controls; AddItem and InsertItem add to both this and wp, and
        /// RemoveItem drops the item from both.
        /// </summary>
        Dictionary<string, InventoryPanelItemData> items = new Dictionary<string, InventoryPanelItemData>();

        private Action<string> clickHandler;

        public InventoryPanel(PictureLibrary _picLib, int _itemSize, int _textSize = 12)
        {
            picsLib = _picLib;
            ItemSize = _itemSize;
            TextSize = _textSize;
            wp.Background = Brushes.Wheat;
        }

        public void AddItem(string name, string pictureName, string text = "")
        {
            Border container = GetItem(name, pictureName, text);
            wp.Children.Add(container);
        }

        private Border GetItem(string name, string pictureName, string text = "")
        {
            var container = new Border() { CornerRadius = new CornerRadius(5) };

            StackPanel stk = new StackPanel()
            {
                Margin = new Thickness(5)
            };

            container.Child = stk;

            // The cast assumes the library returns a BitmapImage for this name; any other picture
            // type makes it throw InvalidCastException.
            var bmp = (BitmapImage)picsLib.GetPictureData(pictureName);
            var itemData = new InventoryPanelItemData(container, bmp, text);

            // Dictionary.Add throws ArgumentException on a duplicate name, and because this
            // happens before the container is returned, a duplicate never reaches wp.
            items.Add(name, itemData);

            // The Tag carries the item name, so MouseClickHandler can report which item was
            // pressed without a reverse lookup.
            itemData.Picture.Tag = name;
            itemData.Picture.Width = itemData.Picture.Height = ItemSize;
            itemData.Picture.MouseDown += MouseClickHandler;
            itemData.TextField.FontSize = TextSize;

            stk.Children.Add(itemData.Picture);
            stk.Children.Add(itemData.TextField);

            return container;
        }

        public void InsertItem(int position, string name, string pictureName, string text = "")
        {
            Border container = GetItem(name, pictureName, text);
            // position is an index into wp.Children, which holds every item in the strip, so it
            // must lie between 0 and the current child count.
            wp.Children.Insert(position, container);
        }

        public void RemoveItem(string name)
        {
            // An unknown name throws KeyNotFoundException from the indexer before anything is
            // changed.
            wp.Children.Remove(items[name].Container);
            items.Remove(name);
        }

        public void SetItemBackground(string item, Brush background)
        {
            if (items.ContainsKey(item))
            {
                items[item].Container.Background = background;
            }
            else
                throw new ArgumentOutOfRangeException("Item '" + item + "' not found.");
        }

        public void Clear()
        {
            // Names are copied to an array first because RemoveItem deletes from items, and
            // changing a dictionary while enumerating its keys throws.
            string[] itemNames = new string[items.Keys.Count];
            items.Keys.CopyTo(itemNames, 0);
            for (int i = 0; i < itemNames.Length; i++)
            {
                RemoveItem(itemNames[i]);
            }
        }

        public void SetMouseClickHandler(Action<string> act)
        {
            // Only the first handler is kept; a second call is ignored until
            // RemoveMouseClickHandler clears the slot.
            if (clickHandler == null)
                clickHandler += act;
        }

        public void RemoveMouseClickHandler()
        {
            clickHandler = null;
        }

        public void SetImage(string itemName, string pictureName)
        {
            items[itemName].Picture.Source = (BitmapImage)picsLib.GetPictureData(pictureName);
        }

        public void SetText(string itemName, string text)
        {
            items[itemName].TextField.Text = text;
        }

        public void AttachToPanel(Panel g)
        {
            g.Children.Add(wp);
        }

        public void DeattachFromPanel(Panel p)
        {
            if (p.Children.Contains(wp))
                p.Children.Remove(wp);
        }

        private void MouseClickHandler(object sender, MouseButtonEventArgs e)
        {
            var obj = sender as Image;
            if (clickHandler != null)
            {
                // Tag was set to the item name in GetItem, so the handler receives the same key
                // used by SetImage, SetText and RemoveItem.
                clickHandler(obj.Tag.ToString());
            }
        }

        public void SetBackground(System.Windows.Media.Brush color)
        {
            wp.Background = color;
        }

        public void Hide()
        {
            wp.Visibility = System.Windows.Visibility.Hidden;
        }

        public void Show()
        {
            wp.Visibility = System.Windows.Visibility.Visible;
        }
    }

    class InventoryPanelItemData
    {

        public Border Container { get; }
        public Image Picture { get; }
        public TextBlock TextField { get; }

        public InventoryPanelItemData(Border _container, System.Windows.Media.Imaging.BitmapImage bmp, string text)
        {
            Container = _container;
            Picture = new System.Windows.Controls.Image() { Source = bmp };
            TextField = new System.Windows.Controls.TextBlock() { Text = text, HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, TextAlignment = System.Windows.TextAlignment.Center };
        }
    }

}
