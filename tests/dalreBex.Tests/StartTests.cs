/*
 * Checks that the app, started once through Program.Main when Phone is first used, shows the
 * licence page inside an AppShell. It also checks that the registered pages and view models
 * resolve from the app's services, and that each page has content. Every lookup runs on the app's
 * main thread through Phone.OnMain.
 */
using dalreBex.ViewModels;
using dalreBex.Views;
using Microsoft.Maui.Controls;
using Xunit;

namespace dalreBex.Tests
{
    public class StartTests
    {
        [Fact]
        public void The_app_starts_through_Program_Main_and_lands_on_the_licence_page()
        {
            // FirstShown holds the whole printed line, so the route must match exactly, leading
            // slashes included.
            Assert.Equal("[device] showing //LicensePage", Phone.FirstShown);
            Assert.IsType<AppShell>(Phone.OnMain(() => Application.Current!.Windows[0].Page));
        }

        [Fact]
        public void Every_registered_page_and_view_model_resolves_and_every_page_inflates()
        {
            foreach (var type in new[] { typeof(MainViewModel), typeof(SettingsViewModel), typeof(LicenseViewModel), typeof(AppShell) })
                Assert.IsType(type, Phone.OnMain(() => Phone.Services.GetService(type)));

            foreach (var type in new[] { typeof(MainPage), typeof(AboutPage), typeof(SettingsPage), typeof(LicensePage) })
            {
                var page = Phone.OnMain(() => (ContentPage)Phone.Services.GetService(type)!);
                Assert.NotNull(page.Content);
            }
        }
    }
}
