// Stand-in for the phone: starts the app, shows its lists on the console and takes taps from its input.
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows.Controls;
using ChinaUnicomExtensionClient;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public static class Program
    {
        /// <summary>
        /// Commands, one a line, until "quit", the end of the input or the app's exit:
        /// "tap L I", "hold L I", "button N", "menu N".
        /// </summary>
        public static void Main()
        {
            bool exited = false;
            App app = new App();
            // On the phone, Game.Exit closes the app. Here it only raises Exit, which sets this
            // flag, and the loop stops at its next check.
            app.Exit += (sender, e) => exited = true;
            MainPage page = new MainPage();
            page.OnLoaded();
            Print(page);
            string line;
            while (!exited && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    int number = int.Parse(words[1]);
                    switch (words[0])
                    {
                        case "tap":
                            ListBox listBox = ListOf(page, number);
                            listBox.SelectedItem = listBox.ItemsSource.Cast<object>().ElementAtOrDefault(int.Parse(words[2]));
                            listBox.OnTap();
                            break;
                        case "hold":
                            // Holding a row presses the first item of its context menu at once,
                            // while the phone shows the menu and lets the user pick any item.
                            System.Windows.FrameworkElement container = ListOf(page, number).ContainerFromIndex(int.Parse(words[2]));
                            ((MenuItem)ContextMenuService.GetContextMenu(container).Items[0]).OnClick();
                            break;
                        case "button":
                        case "menu":
                            ((ApplicationBarMenuItem)(words[0] == "button" ? page.ApplicationBar.Buttons : page.ApplicationBar.MenuItems)[number]).OnClick();
                            break;
                        default:
                            throw new FormatException();
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentOutOfRangeException)
                {
                    Console.WriteLine("commands: tap L I, hold L I, button N, menu N, quit");
                }
                if (!exited)
                {
                    Print(page);
                }
            }
            // The phone saves the application settings when the app closes.
            IsolatedStorageSettings.ApplicationSettings.Save();
        }

        private static ListBox ListOf(MainPage page, int number)
        {
            return (ListBox)((PivotItem)((Pivot)page.Content).Items[number]).Content;
        }

        private static void Print(MainPage page)
        {
            Pivot pivot = (Pivot)page.Content;
            for (int number = 0; number < pivot.Items.Count; number++)
            {
                Console.WriteLine(number + " " + ((PivotItem)pivot.Items[number]).Header);
                ListBox listBox = ListOf(page, number);
                for (int index = 0; index < listBox.ItemsSource.Cast<object>().Count(); index++)
                {
                    StackPanel container = (StackPanel)listBox.ContainerFromIndex(index);
                    Console.WriteLine("  " + index + " " + string.Join(" ", container.Children.OfType<TextBlock>().Select(t => t.Text)));
                }
            }
        }
    }
}
