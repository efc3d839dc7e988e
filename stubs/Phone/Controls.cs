// Stand-in for the phone runtime's System.Windows.Controls; Tap and SelectedItem are the touch screen.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class StackPanel : FrameworkElement
    {
        public List<object> Children { get; } = new List<object>();
    }

    public class ItemsControl : FrameworkElement
    {
        public List<object> Items { get; } = new List<object>();
        public IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public class ListBox : ItemsControl
    {
        private object selectedItem;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value != selectedItem)
                {
                    selectedItem = value;
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                }
            }
        }

        /// <summary>
        /// Unlike the real ListBox, this stub's SelectedIndex has no getter and indexes
        /// ItemsSource, so it throws when only Items is filled.
        /// </summary>
        public int SelectedIndex
        {
            set { SelectedItem = value < 0 ? null : ItemsSource.Cast<object>().ElementAt(value); }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        public void Tap()
        {
            Click(this, new RoutedEventArgs());
        }
    }

    public class Image : FrameworkElement
    {
        public BitmapImage Source { get; set; }
    }
}
