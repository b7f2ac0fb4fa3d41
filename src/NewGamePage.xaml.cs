/*
 * Builds a level-selection page. The constructor loads the game codes from a GameCreator and then
 * adds one button per code to Lyt_Buttons, colouring and enabling each one by comparing its level
 * number with the stored last active level. Each clickable button carries a tuple in its
 * BindingContext, which the click handler unpacks to open a GamePage. The menu button and the
 * Android back button both push a new MainPage.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using OrangeBoxes.Helpers;
using Xamarin.Forms.Xaml;
using OrangeBoxes.Localization;

namespace OrangeBoxes
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewGamePage : ContentPage
	{
        /// <summary>
        /// Game codes in level order, so the code at index i belongs to level i + 1.
        /// </summary>
        List<string> GameLevels;

        GameCreator gameCreator = new GameCreator();

		/// <summary>
		/// Initializes a new instance of the <see cref="NewGamePage"/> class.
		/// </summary>
		public NewGamePage ()
		{
			InitializeComponent ();

            // This has to run before the buttons are built, because the loop in
            // Init_Game_Size_Buttons iterates this list.
            GameLevels = gameCreator.GetGameCodes();

            Init_Game_Size_Buttons();	
		}

        // Initializes game size buttons and creates BindingContext (Item1 = completed level, Item2 = levelNumber, Item3 = game code)
        void Init_Game_Size_Buttons()
        {
            int lastActiveLevel = Settings.LastActiveLevel;
            // Levels are numbered from 1. For example, with lastActiveLevel 3 and five codes,
            // levels 1–2 are completed, 3 is active, and 4–5 are locked.
            int levelCounter = 1;

            Button gameLevelButton_active = null;
            List<Button> gameLevelButtons_before = new List<Button>();
            List<Button> gameLevelButtons_after = new List<Button>();

            foreach (string level in GameLevels)
            {
                // This is read for every level, but it is only shown on completed ones.
                int numberOfMoves = Settings.GetNumberOfMoves(levelCounter);

                Button button = new Button
                {
                    Text = $"{TextTranslation.Translate("LblLevel")} {levelCounter}",
                    TextColor = Color.White,
                    FontSize = 16,
                    WidthRequest = 180,
                    HeightRequest = 40,
                    Margin = 0,                  
                    HorizontalOptions = LayoutOptions.Center                   
                };

                // Button before active level
                if (levelCounter < lastActiveLevel)
                {
                    button.BindingContext = Tuple.Create(true, levelCounter, level);

                    button.BackgroundColor = Color.Orange;
                    button.Clicked += Btn_StartGame_Clicked;

                    gameLevelButtons_before.Add(button);

                    // A stored value of -1 leaves the label without a move count.
                    if(numberOfMoves != -1)
                        button.Text += $" | {TextTranslation.Translate("LblMove")} {numberOfMoves}";
                }
                // Last active level
                else if (levelCounter == lastActiveLevel)
                {
                    button.BindingContext = Tuple.Create(false, levelCounter, level);
                    button.BackgroundColor = Color.DarkOrange;
                    button.Clicked += Btn_StartGame_Clicked;
                    gameLevelButton_active = button;
                }
                // Button after active level (disabled)
                else
                {
                    button.BindingContext = Tuple.Create(false, levelCounter, level);
                    button.BackgroundColor = Color.DarkSlateGray;
                    // Locked buttons are disabled and get no Clicked handler, so they cannot start
                    // a game.
                    button.IsEnabled = false;
                    gameLevelButtons_after.Add(button);
                }
                levelCounter++;
            }
            // Add these buttons in correct ordering (1. active level, 2. locked levels, 3. completed levels)
            if(gameLevelButton_active != null)
                Lyt_Buttons.Children.Add(gameLevelButton_active);

            foreach (Button button in gameLevelButtons_after)
                Lyt_Buttons.Children.Add(button);

            foreach (Button button in gameLevelButtons_before)
                Lyt_Buttons.Children.Add(button);
        }

        // Start a saved game or create a new one
        void Btn_StartGame_Clicked(object sender, EventArgs e)
        {
            // The cast works because every button wired to this handler above was given a
            // Tuple<bool, int, string>.
            Tuple<bool, int, string> selectedLevel = (sender as Button).BindingContext as Tuple<bool, int, string>;

            Navigation.PushAsync(new GamePage(selectedLevel.Item1, selectedLevel.Item2, selectedLevel.Item3, false));
        }

        void Btn_Menu_Clicked(object sender, EventArgs e)
		{
			Navigation.PushAsync(new MainPage());
		}

		// Android back button
		protected override bool OnBackButtonPressed()
		{
            Navigation.PushAsync(new MainPage());
            // Returning true marks the back press as handled, so the default pop does not happen.
            // MainPage is pushed on top of the stack instead.
            return true;
		}
	}
}
