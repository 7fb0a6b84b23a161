// Stand-in for Coding4Fun's MessagePrompt: the prompt is shown on the console and answered from its input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Coding4Fun.Phone.Controls
{
    public enum PopUpResult
    {
        Ok,
        Cancelled
    }

    public class PopUpEventArgs<T, TPopUpResult> : EventArgs
    {
        public TPopUpResult PopUpResult { get; set; }
    }

    public class MessagePrompt : Control
    {
        public Brush Overlay { get; set; }

        public object Body { get; set; }

        public List<Button> ActionPopUpButtons { get; } = new List<Button>();

        /// <summary>
        /// Prints the body's texts, reads one line as the text box's new text (an empty line keeps it), then one
        /// line naming the button to press.
        /// </summary>
        public void Show()
        {
            List<UIElement> children = ((StackPanel)Body).Children;
            foreach (UIElement child in children)
            {
                Console.WriteLine((child as TextBlock)?.Text ?? ((TextBox)child).Text);
            }
            string text = Console.ReadLine();
            TextBox textBox = children.OfType<TextBox>().FirstOrDefault();
            if (!string.IsNullOrEmpty(text) && textBox != null)
            {
                textBox.Text = text;
            }
            string pressed = Console.ReadLine()?.Trim();
            ActionPopUpButtons.FirstOrDefault(b => Equals(b.Content, pressed))?.OnClick();
        }

        /// <summary>
        /// The console has no pop-up to close.
        /// </summary>
        public void OnCompleted(PopUpEventArgs<string, PopUpResult> result)
        {
        }
    }
}
