// Stand-in for the phone SDK's Microsoft.Phone namespaces and the toolkit's context menu: the members the app
// and its XAML use. Tasks print a line on the console in place of opening the phone's own apps.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public Shell.ApplicationBar ApplicationBar { get; set; }
    }

    public class Pivot : ItemsControl
    {
    }

    public class PivotItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class ContextMenu : ItemsControl
    {
    }

    public class MenuItem : Control
    {
        public object Header { get; set; }

        public event RoutedEventHandler Click;

        public void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public static class ContextMenuService
    {
        private static readonly ConditionalWeakTable<FrameworkElement, ContextMenu> menus = new ConditionalWeakTable<FrameworkElement, ContextMenu>();

        public static ContextMenu GetContextMenu(FrameworkElement element)
        {
            return menus.TryGetValue(element, out ContextMenu menu) ? menu : null;
        }

        /// <summary>
        /// The menu takes the element as its parent, so its items see the element's DataContext.
        /// </summary>
        public static void SetContextMenu(FrameworkElement element, ContextMenu value)
        {
            menus.AddOrUpdate(element, value);
            value.Parent = element;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        public List<object> Buttons { get; } = new List<object>();

        public List<object> MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        public void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum MarketplaceContentType
    {
        Applications
    }

    public abstract class LauncherTask
    {
        /// <summary>
        /// Prints the task's class name, then each of its fields as Name=value.
        /// </summary>
        public void Show()
        {
            List<string> fields = new List<string> { GetType().Name };
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                fields.Add(property.Name + "=" + property.GetValue(this));
            }
            Console.WriteLine(string.Join(" ", fields));
        }
    }

    public class SmsComposeTask : LauncherTask
    {
        public string To { get; set; }

        public string Body { get; set; }
    }

    public class PhoneCallTask : LauncherTask
    {
        public string PhoneNumber { get; set; }
    }

    public class EmailComposeTask : LauncherTask
    {
        public string To { get; set; }

        public string Subject { get; set; }
    }

    public class MarketplaceDetailTask : LauncherTask
    {
        public MarketplaceContentType ContentType { get; set; }

        public string ContentIdentifier { get; set; }
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    public static class DeviceNetworkInformation
    {
        /// <summary>
        /// The card's operator, from the environment variable PHONE_OPERATOR (empty when unset).
        /// </summary>
        public static string CellularMobileOperator
        {
            get { return Environment.GetEnvironmentVariable("PHONE_OPERATOR") ?? ""; }
        }
    }
}
