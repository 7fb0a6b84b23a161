// Stand-in for the phone SDK's System.Windows: the members the app calls, with a console in place of the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public enum HorizontalAlignment
    {
        Stretch
    }

    public enum TextWrapping
    {
        Wrap
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        OK,
        Cancel
    }

    /// <summary>
    /// Nothing is laid out on the console: a margin is taken and not kept.
    /// </summary>
    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Prints the caption and the text; for OKCancel one line is read, and "ok" (any case) is OK.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + ": " + messageBoxText);
            if (button == MessageBoxButton.OK)
            {
                return MessageBoxResult.OK;
            }
            return string.Equals(Console.ReadLine()?.Trim(), "ok", StringComparison.OrdinalIgnoreCase) ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }

    public class UIElement
    {
        public event EventHandler<Input.GestureEventArgs> Tap;

        public void OnTap()
        {
            Tap?.Invoke(this, new Input.GestureEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<PropertyInfo, string> Bindings = new Dictionary<PropertyInfo, string>();
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        private readonly List<FrameworkElement> children = new List<FrameworkElement>();
        private FrameworkElement parent;
        private object dataContext;

        public event RoutedEventHandler Loaded;

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public Thickness Margin { get; set; }

        public double Width { get; set; }

        public FrameworkElement Parent
        {
            get { return parent; }
            internal set
            {
                parent = value;
                value.children.Add(this);
            }
        }

        /// <summary>
        /// Inherited from the parent unless set here; setting it evaluates the bindings of this element and of
        /// the children that inherit it.
        /// </summary>
        public object DataContext
        {
            get { return dataContext ?? parent?.DataContext; }
            set
            {
                dataContext = value;
                UpdateBindings();
            }
        }

        public object FindName(string name)
        {
            return Names.TryGetValue(name, out object element) ? element : null;
        }

        public void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        private void UpdateBindings()
        {
            object source = DataContext;
            foreach (KeyValuePair<PropertyInfo, string> binding in Bindings)
            {
                binding.Key.SetValue(this, source?.GetType().GetProperty(binding.Value).GetValue(source));
            }
            foreach (FrameworkElement child in children.Where(c => c.dataContext == null))
            {
                child.UpdateBindings();
            }
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event EventHandler Exit;

        /// <summary>
        /// Reads the XAML that the app embeds ("/Assembly;component/Name.xaml") and fills the component from it.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                XamlLoader.Fill(component, XElement.Load(stream), (FrameworkElement)component);
            }
        }

        internal void OnExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Media
{
    /// <summary>
    /// Nothing is drawn on the console, so brushes and colours only stand in for their types.
    /// </summary>
    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
        }
    }

    public struct Color
    {
        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color();
        }
    }

    public static class Colors
    {
        public static Color White
        {
            get { return Color.FromArgb(255, 255, 255, 255); }
        }
    }
}

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
    }
}
