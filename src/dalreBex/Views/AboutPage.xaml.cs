/*
 * Page code-behind that only builds its XAML-declared content.
 */
using Microsoft.Maui.Graphics;

namespace dalreBex.Views;

public partial class AboutPage : ContentPage
{
    public AboutPage()
    {
        // Creates the controls declared in the page's XAML.
        InitializeComponent();
    }
}
