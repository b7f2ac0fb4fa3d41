/*
 * Shows the end-of-level screen, green on success and pink on failure, with the page as its own
 * binding context so the markup reads the move count and success flags. The parameterized
 * constructor stores the level's move count through Settings and, on a first win that is not a
 * replay, advances Settings.LastActiveLevel by one. The button handlers push the menu, new-game or
 * game pages, reusing the level number and game code kept from the constructor.
 */
using OrangeBoxes.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace OrangeBoxes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EndPage : ContentPage
    {
        #region Vars

        /// <summary>
        /// These three fields are set only by the parameterized constructor and are read later by
        /// the restart and next-level handlers.
        /// </summary>
        private string GameCode;
        private bool IsReplay;
        private int LevelNumber;


        #endregion
        #region Properties

        private int _numberOfMoves;
        public int NumberOfMoves
        {
            get { return _numberOfMoves; }
            set
            {
                // Change notification fires only when the value actually differs.
                if (value != _numberOfMoves)
                {
                    _numberOfMoves = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _isSuccess;
        public bool Is_Success
        {
            get { return _isSuccess; }
            set
            {
                if (value != _isSuccess)
                {
                    _isSuccess = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _isFail;
        public bool Is_Fail
        {
            get { return _isFail; }
            set
            {
                if (value != _isFail)
                {
                    _isFail = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This is computed and raises no change notification of its own, so the constructor sets
        /// the button's visibility from it directly.
        /// </summary>
        public bool Can_Next => Is_Success;

        #endregion

        private readonly GameCreator gameCreator = new GameCreator();
        public EndPage()
        {
            InitializeComponent();
            BindingContext = this;
        }
        public EndPage(int level, string gameCode, bool isSuccess, int move, bool isReplay)
        {
            InitializeComponent();
            BindingContext = this;
            LevelNumber = level;
            GameCode = gameCode;
            Is_Success = isSuccess;
            Is_Fail = !isSuccess;
            IsReplay = isReplay;
            Btn_NextLevel.IsVisible = Can_Next;
            NumberOfMoves = move;
            BackgroundColor = isSuccess ? Color.LawnGreen : Color.DeepPink;

            // A failed attempt returns early inside SaveScore, so nothing is stored.
            SaveScore(isReplay, isSuccess, level, move);
            if (isSuccess && !isReplay)
            {
                // With LastActiveLevel at 3, a first-time win sets it to 4.
                Settings.LastActiveLevel = Settings.LastActiveLevel + 1;
            }
        }

        private void SaveScore(bool isReplay, bool isSuccess, int level, int move)
        {
            if (!isSuccess)
            {
                return;
            }
            if (isReplay) // replay
            {
                // A value of -1 means no count is stored yet. With 12 stored, a 9-move replay
                // saves 9, while a 15-move replay keeps 12.
                int lastMoveCount = Settings.GetNumberOfMoves(level);
                if (lastMoveCount == -1 || move < lastMoveCount)
                {
                    Settings.SetNumberOfMoves(level, move);
                }
            }
            else // new game
            {
                // A first win overwrites any stored count.
                Settings.SetNumberOfMoves(level, move);
            }
        }

        void Btn_Menu_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new MainPage());
        }

        void Btn_RestartGame_Clicked(object sender, EventArgs e)
        {
            // A restart counts as a replay if this attempt succeeded or the finished game was
            // already a replay.
            var isReplay = Is_Success || IsReplay;
            Navigation.PushAsync(new GamePage(isReplay, LevelNumber, GameCode, false));
        }

        void Btn_NewGame_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new NewGamePage());
        }

        protected override bool OnBackButtonPressed()
        {
            Navigation.PushAsync(new NewGamePage());
            // Returning true consumes the back press, so the page pushes NewGamePage instead of
            // popping.
            return true;
        }

        void Btn_NextLevel_Clicked(object sender, EventArgs e)
        {
            // This button is shown only after a success.
            Navigation.PushAsync(new GamePage(false, LevelNumber, GameCode, true));
        }
    }
}
