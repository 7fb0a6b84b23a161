/*
 * Lets the user send preset SMS codes by tapping items in four lists, edit the code stored on an
 * item, and keep those edits between runs. The constructor wires each list's Tap event and the
 * application bar; the Loaded handler then swaps each list's ItemsSource for a collection saved in
 * IsolatedStorageSettings under the keys CostAndFlow, AccountInfo, ValueAddedService or
 * ThreeGService, when that key exists. A tap runs through sendSMS, which reads the item's Value by
 * reflection and passes it to Business.SendSMSWrap. The four MenuItem handlers open a
 * MessagePrompt to edit one item and save that list's whole ItemsSource back under the same key,
 * so the keys in the save code and in Loaded must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using System.Windows.Resources;
namespace ChinaUnicomExtensionClient
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Holds the popup that is open now. Each MenuItem handler replaces it with a new prompt.
        /// The OK and Cancel lambdas read this field when clicked, not when they were created, so
        /// they close whatever prompt is stored here at that moment.
        /// </summary>
        private Coding4Fun.Phone.Controls.MessagePrompt Prompt;
        // 构造函数
        public MainPage()
        {
            InitializeComponent();

            // 将页面的 DataContext 属性设置到示例数据
            DataContext = App.ViewModel;
            Loaded += MainPage_Loaded;
            // Each list gets its own Tap handler, and all four end in sendSMS with that list's
            // selected item.
            listBoxAccountInfo.Tap += listBoxAccountInfo_Tap;
            listBoxCostAndFlow.Tap += listBoxCostAndFlow_Tap;
            listBoxValueAddedService.Tap += listBoxValueAddedService_Tap;
            listBox3G.Tap += listBox3G_Tap;
            ((Microsoft.Phone.Shell.ApplicationBarIconButton)ApplicationBar.Buttons[0]).Click += CallButton_Click;
            ((Microsoft.Phone.Shell.ApplicationBarIconButton)ApplicationBar.Buttons[1]).Click += FeedbackButton_Click;
            ((Microsoft.Phone.Shell.ApplicationBarMenuItem)ApplicationBar.MenuItems[0]).Click += JiaYuan_Click;
            ((Microsoft.Phone.Shell.ApplicationBarMenuItem)ApplicationBar.MenuItems[1]).Click += ResetCodes_Click;
            ((Microsoft.Phone.Shell.ApplicationBarMenuItem)ApplicationBar.MenuItems[2]).Click += JiaYuan_Click;
        }
        private void JiaYuan_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the store details page for the application given by ContentIdentifier. Any
                // exception from Show is swallowed, so a failed launch leaves the page as it was.
                MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                marketplaceDetailTask.ContentType = Microsoft.Phone.Tasks.MarketplaceContentType.Applications;
                marketplaceDetailTask.ContentIdentifier = "00000000-0000-0000-0000-000000000000";
                marketplaceDetailTask.Show();
            }
            catch
            {

            }
        }

        private void ResetCodes_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is cleared unless the user confirms with OK. The message warns that the
                // app will close and has to be started again by hand.
                if (MessageBox.Show("初始化短信代码后，程序将自动关闭，请手动重新启动程序，是否立即初始化短信代码？", "初始化", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // Clear removes every application setting, not only the four list keys. On the
                    // next launch Loaded finds no saved lists, and each list keeps the ItemsSource
                    // set up by the page itself.
                    System.IO.IsolatedStorage.IsolatedStorageSettings
                        .ApplicationSettings.Clear();
                    // Constructing an XNA Game and calling Exit ends the application. That is why
                    // the prompt above asks the user to relaunch manually.
                    new Microsoft.Xna.Framework.Game().Exit();
                }
            }
            catch
            {

            }
        }

        private void FeedbackButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the mail composer with a fixed recipient and subject. The user writes the
                // body and sends it from the mail app.
                EmailComposeTask emailComposeTask = new EmailComposeTask();

                emailComposeTask.To = "feedback@mail.example";
                emailComposeTask.Subject = "10010短信营业厅意见反馈";
                emailComposeTask.Show();
            }
            catch
            {

            }
        }

        private void ShareButton_Click(object sender, EventArgs e)
        {
            try
            {
                // No ContentIdentifier is set, so the task shows the store details page of the
                // running application itself.
                var marketplace = new MarketplaceDetailTask();
                marketplace.ContentType = MarketplaceContentType.Applications;
                marketplace.Show();
            }
            catch
            {

            }
        }

        private void CallButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Hands the fixed service number to the phone dialer. The system still asks the
                // user to confirm the call before dialing.
                PhoneCallTask phoneCallTask = new PhoneCallTask();

                phoneCallTask.PhoneNumber = "10010";
                phoneCallTask.Show();
            }
            catch
            {

            }
        }

        private void listBox3G_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // SelectedItem is null when nothing is selected, and such a tap is ignored. Selection
            // stays set after a send, so tapping the same item again sends its code again.
            if (listBox3G.SelectedItem != null)
            {
                sendSMS(listBox3G.SelectedItem);
            }
        }

        private void listBoxValueAddedService_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (listBoxValueAddedService.SelectedItem != null)
            {
                sendSMS(listBoxValueAddedService.SelectedItem);
            }
        }

        private void listBoxCostAndFlow_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (listBoxCostAndFlow.SelectedItem != null)
            {
                sendSMS(listBoxCostAndFlow.SelectedItem);
            }
        }

        private void listBoxAccountInfo_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (listBoxAccountInfo.SelectedItem != null)
            {
                sendSMS(listBoxAccountInfo.SelectedItem);
            }
        }

        /// <summary>
        /// Shared by all four lists: it checks the carrier, reads the item's code and passes
        /// it to SendSMSToChinaUnicom.
        /// </summary>
        private void sendSMS(object selectedListBoxItem)
        {
            try
            {
                // When the carrier check fails, the user chooses. Cancel returns without sending,
                // and OK falls through to send anyway.
                if (!Business.SendSMSWrap.GetCurrentPhoneCardIsChinaUnicom())
                {
                    if (MessageBox.Show("此服务只有对联通用户才有效，还要继续发送吗？", "提示", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                    {
                        return;
                    }
                }
                // Reflection reads a public property named Value from the item's runtime type, so
                // any of the four item types works without a cast. If the type has no Value
                // property, GetProperty returns null; if Value is null, ToString throws. Both
                // cases land in the catch below.
                string code = selectedListBoxItem.GetType().GetProperty("Value").GetValue(selectedListBoxItem, null).ToString();
                // The code string, for example an item's edited Value, is handed over unchanged.
                // Building and sending the message is left to SendSMSWrap.
                Business.SendSMSWrap.SendSMSToChinaUnicom(code);
            }
            catch (Exception ex)
            {
                // Any failure from the check, the reflection or the send shows its message in a
                // dialog instead of crashing the page.
                MessageBox.Show("发生了意外的错误:" + ex.Message, "提示", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Runs on every load of the page, including returns from other pages, so lists are re-read
        /// from settings each time.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // A key that is present replaces the list's ItemsSource, which overrides any binding
            // set for it. A missing key leaves the list as the page created it. The stored object
            // must be enumerable or the cast throws.
            if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("CostAndFlow"))
            {
                listBoxCostAndFlow.ItemsSource = (System.Collections.IEnumerable)
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["CostAndFlow"];
            }

            if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("AccountInfo"))
            {
                listBoxAccountInfo.ItemsSource = (System.Collections.IEnumerable)
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["AccountInfo"];
            }

            if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("ValueAddedService"))
            {
                listBoxValueAddedService.ItemsSource = (System.Collections.IEnumerable)
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["ValueAddedService"];
            }

            if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("ThreeGService"))
            {
                listBox3G.ItemsSource = (System.Collections.IEnumerable)
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["ThreeGService"];
            }
           
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Expects the sender to be a context menu item whose DataContext is the list item it
            // was opened on. If the DataContext is not a CostAndFlow item, the method returns
            // without showing anything.
            var menuItem = sender as Microsoft.Phone.Controls.MenuItem;
            Expression.Blend.SampleData.CostAndFlow.Item item = menuItem.DataContext as Expression.Blend.SampleData.CostAndFlow.Item;
            if (item == null)
            {
                return;
            }
            // A new prompt is built for every edit and stored in the shared field, so the button
            // lambdas below close this instance.
            Prompt = new Coding4Fun.Phone.Controls.MessagePrompt();
            
            // Alpha 170 out of 255 gives a semi-transparent black for both the prompt and the
            // overlay behind it.
            Prompt.Background = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            Prompt.Overlay = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            StackPanel sp = new StackPanel();
            sp.HorizontalAlignment = HorizontalAlignment.Stretch;
            sp.Children.Add(new TextBlock()
                {
                    Text = "修改短信编码",
                    FontSize = 40,
                    Margin = new Thickness(0,0,0,10)
                });

            sp.Children.Add(new TextBlock()
            {
                Text = item.Name,
                TextWrapping = TextWrapping.Wrap,
                FontSize = 30,
                Margin = new Thickness(15, 15, 0, 0)
            });

            // The TextBox is filled with the current Value but not bound to it. The item only
            // changes when OK copies the text back, so Cancel leaves it untouched.
            sp.Children.Add(new TextBox()
            {
                Text = item.Value //这里关联要修改的值
            });
            Button okButton = new Button()
            {
                Content = "修改",
                Margin = new Thickness(0, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // OK finds the panel's only TextBox, writes its text into item.Value, closes the
            // prompt, then stores the list's whole ItemsSource under CostAndFlow. Only the
            // collection is saved, never the single item, so the edit is kept to the extent that
            // item is an element of that collection.
            okButton.Click += (o, ex) =>
                {
                    TextBox textBox = sp.Children.FirstOrDefault(n => n is TextBox) as TextBox;
                    item.Value = textBox.Text;                    
                    Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok}); 

                    //修改值后自动保存本地
                    if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("CostAndFlow"))
                    {
                        // The key name must match the one MainPage_Loaded reads, or the saved list
                        // would not be restored on the next load.
                        System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["CostAndFlow"] = listBoxCostAndFlow.ItemsSource;
                    }
                    else
                    {
                        System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Add("CostAndFlow", listBoxCostAndFlow.ItemsSource);
                    }
                    // Save writes the settings to isolated storage at once instead of leaving the
                    // change in memory until the app closes.
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Save();
                };
            Button cancelButton = new Button()
            {
                Content = "取消",
                Margin = new Thickness(20, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // Cancel only closes the prompt. It changes neither the item nor storage.
            cancelButton.Click += (o, ex) =>
            {
                Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok}); 
            };

            
            // Clearing first removes the prompt's own default buttons, so only the two buttons
            // built here appear.
            Prompt.ActionPopUpButtons.Clear();
            Prompt.ActionPopUpButtons.Add(okButton);
            Prompt.ActionPopUpButtons.Add(cancelButton);
            // The body holds the title, the item name, and the edit box in that order. The OK
            // lambda finds the box by type, not by position.
            Prompt.Body = sp;
            Prompt.Show();
        }

        private void MenuItem_Click2(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as Microsoft.Phone.Controls.MenuItem;
            // Same flow as MenuItem_Click, but for AccountInfo items. The edit is saved from
            // listBoxAccountInfo under the AccountInfo key.
            Expression.Blend.SampleData.AccountInfo.Item item = menuItem.DataContext as Expression.Blend.SampleData.AccountInfo.Item;
            if (item == null)
            {
                return;
            }
            Prompt = new Coding4Fun.Phone.Controls.MessagePrompt();

            Prompt.Background = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            Prompt.Overlay = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            StackPanel sp = new StackPanel();
            sp.HorizontalAlignment = HorizontalAlignment.Stretch;
            sp.Children.Add(new TextBlock()
            {
                Text = "修改短信编码",
                FontSize = 40,
                Margin = new Thickness(0, 0, 0, 10)
            });

            sp.Children.Add(new TextBlock()
            {
                Text = item.Name,
                TextWrapping = TextWrapping.Wrap,
                FontSize = 30,
                Margin = new Thickness(15, 15, 0, 0)
            });

            // Pre-filled with the current code and not bound, so typing changes nothing until OK
            // is pressed.
            sp.Children.Add(new TextBox()
            {
                Text = item.Value //这里关联要修改的值
            });
            Button okButton = new Button()
            {
                Content = "修改",
                Margin = new Thickness(0, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // Copies the text into the item, closes the prompt, then saves listBoxAccountInfo's
            // whole ItemsSource under the key that Loaded reads back.
            okButton.Click += (o, ex) =>
            {
                TextBox textBox = sp.Children.FirstOrDefault(n => n is TextBox) as TextBox;
                item.Value = textBox.Text;
                Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok }); 
                //修改值后自动保存本地
                if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("AccountInfo"))
                {
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["AccountInfo"] = listBoxAccountInfo.ItemsSource;
                }
                else
                {
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Add("AccountInfo", listBoxAccountInfo.ItemsSource);
                }
                // Persists immediately so the edit survives even if the app is closed without a
                // normal exit.
                System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Save();
            };
            Button cancelButton = new Button()
            {
                Content = "取消",
                Margin = new Thickness(20, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // Closes the prompt without writing the text back.
            cancelButton.Click += (o, ex) =>
            {
                Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok });
            };


            // Replaces the default buttons with this prompt's OK and Cancel pair.
            Prompt.ActionPopUpButtons.Clear();
            Prompt.ActionPopUpButtons.Add(okButton);
            Prompt.ActionPopUpButtons.Add(cancelButton);
            Prompt.Body = sp;
            Prompt.Show();
        }

        private void MenuItem_Click3(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as Microsoft.Phone.Controls.MenuItem;
            // Same flow as MenuItem_Click, but for ThreeGService items. The edit is saved from
            // listBox3G under the ThreeGService key.
            Expression.Blend.SampleData.ThreeGService.Item item = menuItem.DataContext as Expression.Blend.SampleData.ThreeGService.Item;
            if (item == null)
            {
                return;
            }
            Prompt = new Coding4Fun.Phone.Controls.MessagePrompt();

            Prompt.Background = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            Prompt.Overlay = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            StackPanel sp = new StackPanel();
            sp.HorizontalAlignment = HorizontalAlignment.Stretch;
            sp.Children.Add(new TextBlock()
            {
                Text = "修改短信编码",
                FontSize = 40,
                Margin = new Thickness(0, 0, 0, 10)
            });

            sp.Children.Add(new TextBlock()
            {
                Text = item.Name,
                TextWrapping = TextWrapping.Wrap,
                FontSize = 30,
                Margin = new Thickness(15, 15, 0, 0)
            });

            // Pre-filled with the current code. The item changes only when OK copies the text
            // back.
            sp.Children.Add(new TextBox()
            {
                Text = item.Value //这里关联要修改的值
            });
            Button okButton = new Button()
            {
                Content = "修改",
                Margin = new Thickness(0, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // Writes the edited text to the item, closes the prompt, then saves listBox3G's whole
            // ItemsSource under ThreeGService, the key Loaded reads for this list.
            okButton.Click += (o, ex) =>
            {
                TextBox textBox = sp.Children.FirstOrDefault(n => n is TextBox) as TextBox;
                item.Value = textBox.Text;
                Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok }); 

                //修改值后自动保存本地
                if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("ThreeGService"))
                {
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["ThreeGService"] = listBox3G.ItemsSource;
                }
                else
                {
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Add("ThreeGService", listBox3G.ItemsSource);
                }
                // Flushes the settings to isolated storage right after the change.
                System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Save();
            };
            Button cancelButton = new Button()
            {
                Content = "取消",
                Margin = new Thickness(20, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // Closes the prompt and discards the typed text.
            cancelButton.Click += (o, ex) =>
            {
                Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok });
            };


            // Only the two buttons built above remain on the prompt.
            Prompt.ActionPopUpButtons.Clear();
            Prompt.ActionPopUpButtons.Add(okButton);
            Prompt.ActionPopUpButtons.Add(cancelButton);
            Prompt.Body = sp;
            Prompt.Show();
        }

        private void MenuItem_Click4(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as Microsoft.Phone.Controls.MenuItem;
            // Same flow as MenuItem_Click, but for ValueAddedService items. The edit is saved from
            // listBoxValueAddedService under the ValueAddedService key.
            Expression.Blend.SampleData.ValueAddedService.Item item = menuItem.DataContext as Expression.Blend.SampleData.ValueAddedService.Item;
            if (item == null)
            {
                return;
            }
            Prompt = new Coding4Fun.Phone.Controls.MessagePrompt();

            Prompt.Background = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            Prompt.Overlay = new SolidColorBrush(Color.FromArgb(170, 0, 0, 0));
            StackPanel sp = new StackPanel();
            sp.HorizontalAlignment = HorizontalAlignment.Stretch;
            sp.Children.Add(new TextBlock()
            {
                Text = "修改短信编码",
                FontSize = 40,
                Margin = new Thickness(0, 0, 0, 10)
            });
            sp.Children.Add(new TextBlock()
            {
                Text = item.Name,
                TextWrapping = TextWrapping.Wrap,
                FontSize = 30,
                Margin = new Thickness(15, 15, 0, 0)
            });

            // Pre-filled with the current code and not bound to it.
            sp.Children.Add(new TextBox()
            {
                Text = item.Value //这里关联要修改的值
            });
            Button okButton = new Button()
            {
                Content = "修改",
                Margin = new Thickness(0, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // Copies the text into the item, closes the prompt, then saves
            // listBoxValueAddedService's whole ItemsSource under ValueAddedService so Loaded
            // restores it.
            okButton.Click += (o, ex) =>
            {
                TextBox textBox = sp.Children.FirstOrDefault(n => n is TextBox) as TextBox;
                item.Value = textBox.Text;
                Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok }); 
                //修改值后自动保存本地
                if (System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Contains("ValueAddedService"))
                {
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings["ValueAddedService"] = listBoxValueAddedService.ItemsSource;
                }
                else
                {
                    System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Add("ValueAddedService", listBoxValueAddedService.ItemsSource);
                }
                // Writes the change to isolated storage at once.
                System.IO.IsolatedStorage.IsolatedStorageSettings.ApplicationSettings.Save();
            };
            Button cancelButton = new Button()
            {
                Content = "取消",
                Margin = new Thickness(20, 0, 0, 0),
                BorderBrush = new SolidColorBrush(Colors.White),
                Foreground = new SolidColorBrush(Colors.White),
                Width = 180
            };
            // Closes the prompt without changing the item or storage.
            cancelButton.Click += (o, ex) =>
            {
                Prompt.OnCompleted(new Coding4Fun.Phone.Controls.PopUpEventArgs<string, Coding4Fun.Phone.Controls.PopUpResult>() { PopUpResult = Coding4Fun.Phone.Controls.PopUpResult.Ok });
            };


            // Removes the prompt's default buttons before adding OK and Cancel.
            Prompt.ActionPopUpButtons.Clear();
            Prompt.ActionPopUpButtons.Add(okButton);
            Prompt.ActionPopUpButtons.Add(cancelButton);
            Prompt.Body = sp;
            Prompt.Show();
        }
    }
}
