using dalreBex.Services;
using dalreBex.Utils;
using dalreBex.Views;

namespace dalreBex;

public partial class AppShell : Shell
{
    public AppShell(SettingsService settingsService)
    {
        InitializeComponent();

        // Pages come from the app's services, as MauiProgram registers them.
        MainPageContent.ContentTemplate = new DataTemplate(() => ServiceHelper.GetService<MainPage>());
        SettingsPageContent.ContentTemplate = new DataTemplate(() => ServiceHelper.GetService<SettingsPage>());
        AboutPageContent.ContentTemplate = new DataTemplate(() => ServiceHelper.GetService<AboutPage>());
        LicensePageContent.ContentTemplate = new DataTemplate(() => ServiceHelper.GetService<LicensePage>());
    }
}
