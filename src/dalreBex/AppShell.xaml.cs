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

        // The stored theme is the app's theme; System follows the device.
        Application.Current!.UserAppTheme = settingsService.Theme switch
        {
            Services.AppTheme.Light => Microsoft.Maui.ApplicationModel.AppTheme.Light,
            Services.AppTheme.Dark => Microsoft.Maui.ApplicationModel.AppTheme.Dark,
            _ => Microsoft.Maui.ApplicationModel.AppTheme.Unspecified
        };
    }
}
