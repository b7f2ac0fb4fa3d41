/*
 * Main page where the new-game button pushes a NewGamePage onto the navigation stack, and the
 * hardware back button is ignored.
 */
using OrangeBoxes.Localization;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OrangeBoxes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void Btn_NewGame_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new NewGamePage());
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so it never pops or closes this
            // page.
            return true;
        }
    }
}
