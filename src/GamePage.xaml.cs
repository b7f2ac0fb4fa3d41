/*
 * Hosts a tile-toggling puzzle on a Row by Column grid of buttons, built from a decoded game code
 * whose listed cells become disabled gray boxes. Each click on an enabled tile flips the colour of
 * that tile and its orthogonal neighbours, and counts one move. The puzzle is solved when every
 * enabled tile is orange, which leads to the end page. The button list, the grid size and the move
 * counter are shared state that every click reads, so Init_Game must build them before any click.
 */
using OrangeBoxes.Helpers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace OrangeBoxes
{
    public partial class GamePage : ContentPage
    {
        GameCreator gameCreator = new GameCreator();
        IAdInterstitial adInterstitial = DependencyService.Get<IAdInterstitial>();

        List<Button> Buttons { get; set; }
        /// <summary>
        /// Each pair is (row, column) of a cell that is shown disabled and is never toggled.
        /// </summary>
        List<KeyValuePair<int,int>> EmptyBoxes = new List<KeyValuePair<int, int>>();
        string GameCode { get; set; }
        int LevelNumber { get; set; }
        int Row = 3;
        int Column = 3;
        private int _numberOfMoves;
        Grid _grid;

        bool IsReplay;

        public GamePage()
        {
            InitializeComponent();
            BindingContext = this;
            Init_Game();
        }
        /// <summary>
        /// With openNext set, the code is advanced to the next level before decoding. A null code
        /// means there is no level to show, and the page pushes the new-game page instead of
        /// building a board.
        /// </summary>
        public GamePage(bool isReplay, int level, string gameCode, bool openNext = false)
        {
            InitializeComponent();
            if(openNext)
            {
                gameCode = gameCreator.GetNextLevel(gameCode);
                level++;
            }
            if (gameCode == null)
                Navigation.PushAsync(new NewGamePage());
            else
            {
                // The decoded tuple supplies the row count, the column count and the empty cells,
                // in that order.
                var model = gameCreator.Decode(gameCode);

                LevelNumber = level;
                GameCode = gameCode;
                Row = model.Item1;
                Column = model.Item2;
                // A level reached through openNext counts as a replay only when its number is
                // below Settings.LastActiveLevel. Otherwise the caller's flag is kept.
                IsReplay = openNext ? level < Settings.LastActiveLevel : isReplay;
                EmptyBoxes.AddRange(model.Item3);
                BindingContext = this;
                Init_Game();
            }
        }
        public int NumberOfMoves
        {
            get => _numberOfMoves; set
            {
                if (value != _numberOfMoves)
                {
                    _numberOfMoves = value;
                    OnPropertyChanged("NumberOfMoves");
                }
            }
        }
        public int NumberOfLevel
        {
            get => LevelNumber; set
            {
                if (value != LevelNumber)
                {
                    LevelNumber = value;
                    OnPropertyChanged("NumberOfLevel");
                }
            }
        }
        /// <summary>
        /// Rebuilds the board from scratch and resets the move count, so Buttons ends up in
        /// row-major order, index = row * Column + column. The click handler depends on that order.
        /// </summary>
        void Init_Game()
        {
            Buttons = new List<Button>();
            Lyt_Game.Children.Clear();
            if (_grid != null)
                _grid.Children.Clear();

            NumberOfMoves = 0;
            _grid = new Grid();

            for (int i = 0; i < Row; i++)
                _grid.RowDefinitions.Add(new RowDefinition());

            for (int i = 0; i < Column; i++)
                _grid.ColumnDefinitions.Add(new ColumnDefinition());

            for (int i = 0; i < Row; i++)
            {
                for (int j = 0; j < Column; j++)
                {
                    var btn = new Button();

                    if(EmptyBoxes.Contains(new KeyValuePair<int, int>(i,j)))
                    {
                        btn.IsEnabled = false;
                        btn.BackgroundColor = Color.DarkGray;
                    }
                    else
                    {
                        btn.BackgroundColor = Color.DeepSkyBlue;
                        // Stores "column,row", so x comes first. Disabled cells get no context and
                        // no handler.
                        btn.BindingContext = $"{j},{i}";
                        btn.Clicked += Btn_Box_Clicked;
                    }
                    // Binding height to width keeps each tile square at any width.
                    btn.SetBinding(HeightRequestProperty, new Binding()
                    {
                        Source = btn,
                        Path = "Width"
                    });
                    Buttons.Add(btn);
                    _grid.Children.Add(btn, j, i);
                }
            }
            Lyt_Game.Children.Add(_grid);
        }
        /// <summary>
        /// Disabled tiles are ignored, so neighbour flips never recolour the gray boxes.
        /// </summary>
        void Change_Background(Button _btn)
        {
            if (!_btn.IsEnabled)
                return;
            _btn.BackgroundColor = _btn.BackgroundColor == Color.DeepSkyBlue ? Color.DarkOrange : Color.DeepSkyBlue;
        }
        /// <summary>
        /// Disabled boxes are skipped, so only playable tiles must be orange for the puzzle to be
        /// solved.
        /// </summary>
        bool Is_Game_Finished()
        {
            Color desiredColor = Color.DarkOrange;
            foreach (var item in Buttons)
                if (item.IsEnabled && item.BackgroundColor != desiredColor)
                    return false;
            return true;
        }
        void Check_Game_Finished()
        {
            if (Is_Game_Finished())
            {
                adInterstitial.ShowAd();

                Navigation.PushAsync(new EndPage(LevelNumber, GameCode, true, NumberOfMoves, IsReplay));
            }
        }

        /// <summary>
        /// On a 3x3 board, a tile at row 1, column 2 has the context "2,1", giving i = 1*3+2 = 5.
        /// Because x is the right border, only the left tile 4 flips horizontally. Because y is a
        /// middle row, tiles 8 below and 2 above also flip.
        /// </summary>
        void Btn_Box_Clicked(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (!btn.IsEnabled)
                return;
            NumberOfMoves++;
            string[] xyContext = (btn.BindingContext as string).Split(',');
            int x = int.Parse(xyContext[0]);
            int y = int.Parse(xyContext[1]);
            Change_Background(btn);
            int i = y * Column + x;
            if (x == 0) // left border
            {
                var rightIndex = i + 1;
                // This check is the same as rightIndex < Buttons.Count.
                if (rightIndex + 1 <= Buttons.Count)
                {
                    Change_Background(Buttons[rightIndex]);
                }
            }
            else if (x == Column - 1) // right border
            {
                var leftIndex = i - 1;
                if (leftIndex >= 0)
                {
                    Change_Background(Buttons[leftIndex]);
                }
            }
            else
            {
                var rightIndex = i + 1;
                if (rightIndex + 1 <= Buttons.Count)
                {
                    Change_Background(Buttons[rightIndex]);
                }
                var leftIndex = i - 1;
                if (leftIndex >= 0)
                {
                    Change_Background(Buttons[leftIndex]);
                }
            }

            // The vertical neighbours are chosen the same way, stepping by Column instead of 1.
            if (y == 0) // top
            {
                var bottomIndex = i + Column;
                if (bottomIndex + 1 <= Buttons.Count)
                {
                    Change_Background(Buttons[bottomIndex]);
                }
            }
            else if (y == Row - 1) // bottom
            {
                var topIndex = i - Column;
                if (topIndex >= 0)
                {
                    Change_Background(Buttons[topIndex]);
                }
            }
            else
            {
                var bottomIndex = i + Column;
                if (bottomIndex + 1 <= Buttons.Count)
                {
                    Change_Background(Buttons[bottomIndex]);
                }
                var topIndex = i - Column;
                if (topIndex >= 0)
                {
                    Change_Background(Buttons[topIndex]);
                }
            }
            // The win check runs only after all flips for this move are done.
            Check_Game_Finished();
        }
        /// <summary>
        /// Quitting opens the end page with the unsolved flag (false) and the current move count.
        /// </summary>
        void Btn_EndGame_Clicked(object sender, EventArgs e)
        {
            adInterstitial.ShowAd();

            Navigation.PushAsync(new EndPage(LevelNumber, GameCode, false, NumberOfMoves, IsReplay));
        }

        protected override bool OnBackButtonPressed()
        {
            adInterstitial.ShowAd();

            Navigation.PushAsync(new NewGamePage());
            // Returning true stops the default back navigation. The new-game page is pushed in its
            // place.
            return true;
        }
    }
}
