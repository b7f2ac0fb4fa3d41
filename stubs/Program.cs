// Stand-in for the phone: the host starts the app, prints its current page as plain text and
// reads taps and the back button from the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OrangeBoxes.Host
{
    /// <summary>
    /// Runs the app in the console.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts the app and loops until the end of the input: a number taps that button, back
        /// presses the back button.
        /// </summary>
        public static void Main()
        {
            StandInPlatform.Init();
            DependencyService.Register<IDeserializer, PropertiesDeserializer>();
            DependencyService.Register<IAdInterstitial, AdInterstitial>();
            var app = new App();

            while (true)
            {
                Page page = ((NavigationPage)app.MainPage).CurrentPage;
                Console.WriteLine($"== {page.GetType().Name} ==");
                var buttons = new List<Button>();
                foreach (View view in StandInPlatform.VisibleViews(page))
                {
                    if (view is Label label)
                    {
                        Console.WriteLine(label.Text);
                        continue;
                    }
                    var button = (Button)view;
                    buttons.Add(button);
                    string text = string.IsNullOrEmpty(button.Text)
                        ? $"box at row {Grid.GetRow(button)}, column {Grid.GetColumn(button)}: {ColorName(button.BackgroundColor)}"
                        : button.Text;
                    Console.WriteLine($"[{buttons.Count}] {text}{(button.IsEnabled ? "" : " (disabled)")}");
                }

                Console.Write("> ");
                string line = Console.ReadLine();
                if (line == null)
                    return;
                if (line.Trim() == "back")
                    app.MainPage.SendBackButtonPressed();
                else if (int.TryParse(line, out int number) && number >= 1 && number <= buttons.Count)
                    buttons[number - 1].SendClicked();
                else
                    Console.WriteLine("Type a button's number or back.");
            }
        }

        static string ColorName(Color color)
        {
            return typeof(Color).GetFields(BindingFlags.Public | BindingFlags.Static)
                .First(field => field.FieldType == typeof(Color) && (Color)field.GetValue(null) == color).Name;
        }
    }
}
