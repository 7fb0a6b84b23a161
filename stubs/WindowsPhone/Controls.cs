// Stand-in for the phone SDK's System.Windows.Controls: the members the app and its XAML use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush Background { get; set; }

        public Brush BorderBrush { get; set; }

        public Brush Foreground { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class ItemsControl : Control
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class StackPanel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public double FontSize { get; set; }

        public TextWrapping TextWrapping { get; set; }
    }

    public class TextBox : Control
    {
        public string Text { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        public void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    /// <summary>
    /// Keeps its XAML unbuilt; LoadContent builds it anew, its events bound to the page that holds the template.
    /// </summary>
    public class DataTemplate
    {
        private readonly XElement content;
        private readonly FrameworkElement root;

        internal DataTemplate(XElement content, FrameworkElement root)
        {
            this.content = content;
            this.root = root;
        }

        public object LoadContent()
        {
            return XamlLoader.Create(content, root);
        }
    }

    public class ListBox : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public object SelectedItem { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Makes the item's container from the ItemTemplate, with the item as its DataContext.
        /// </summary>
        public FrameworkElement ContainerFromIndex(int index)
        {
            FrameworkElement container = (FrameworkElement)ItemTemplate.LoadContent();
            container.DataContext = ItemsSource.Cast<object>().ElementAt(index);
            return container;
        }
    }
}
