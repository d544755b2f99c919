/*
 * Main page that binds to an injected view model and opens an external web page from a button.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using dalreBex.ViewModels;

namespace dalreBex
{
    public partial class MainPage : ContentPage
    {
        public MainPage(MainViewModel viewModel)
        {
            // Set before InitializeComponent, so XAML bindings find the view model as they are
            // created.
            BindingContext = viewModel;
            InitializeComponent();
        }

        private void Button_OnClicked(object sender, EventArgs e)
        {
            Launcher.OpenAsync("https://www.agataresearch.example");
        }
    }
}
