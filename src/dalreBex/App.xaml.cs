using dalreBex.Converters;
using dalreBex.Services;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;

namespace dalreBex;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The shell receives a SettingsService built on the default preferences store.
    /// </summary>
    protected override Window CreateWindow(IActivationState activationState)
    {
        var window = new Window(new AppShell(new SettingsService(Preferences.Default)));
        // The check is started without being awaited, so the window is returned right away and any
        // redirect to LicensePage happens after the window first appears.
        CheckLicenseStatus(window);
        return window;
    }

    public static bool IsLicenseValid { get; private set; }
    
    private async Task CheckLicenseStatus(Window window)
    {
        try
        {
            // Verificar la licencia
            var licenseService = Application.Current?.Handler?.MauiContext?.Services.GetService<ILicenseService>();
            // When no ILicenseService can be resolved, IsLicenseValid stays false and no redirect
            // is set up.
            if (licenseService == null)
            {
                return;
            }

            var licenseInfo = await licenseService.GetCurrentLicenseAsync();
            // A null license result counts as invalid.
            IsLicenseValid = licenseInfo?.IsValid ?? false;

            // Si no hay licencia válida, enviar al usuario a la página de licencia
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    if (!IsLicenseValid)
                    {
                        // Verificar si estamos en AppShell
                        if (window.Page is AppShell appShell)
                        {
                            // Suscribirse al evento Navigated para manejar navegaciones posteriores
                            appShell.Navigated -= OnShellNavigated;
                            // Removing the handler before adding it keeps a single subscription,
                            // so a repeated license check does not attach OnShellNavigated twice
                            // to the same shell.
                            appShell.Navigated += OnShellNavigated;

                            // Navegar directamente a la página de licencia
                            if (!appShell.CurrentState.Location.OriginalString.Contains("LicensePage"))
                            {
                                await appShell.GoToAsync("//LicensePage");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Capturar excepciones para evitar crashes
                }
            });
        }
        catch (Exception)
        {
            // Capturar excepciones generales
        }
    }
    
    private async void OnShellNavigated(object sender, ShellNavigatedEventArgs e)
    {
        // Solo interceptamos navegación cuando no hay licencia válida
        // Permitimos explícitamente navegar a la página de licencia
        if (e.Current.Location.OriginalString.Contains("LicensePage"))
        {
            return;
        }
        
        if (!IsLicenseValid)
        {
            // Llevar de vuelta a la página de licencia
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // Each navigation away from LicensePage while IsLicenseValid is false is
                // redirected back here; the Contains check above stops this redirect from
                // triggering itself again.
                await ((Shell)sender).GoToAsync("//LicensePage");
                                
                await Toast.Make("Se requiere una licencia válida para acceder a esta función", 
                    CommunityToolkit.Maui.Core.ToastDuration.Long, 14).Show();
            });
        }
        else
        {
            // Si hay una licencia válida, no necesitamos seguir interceptando
            // eliminando el evento para ahorrar recursos
            if (sender is Shell shell)
            {
                // Once the license is valid, the next navigation unsubscribes the handler, so
                // later navigations are no longer checked.
                shell.Navigated -= OnShellNavigated;
            }
        }
    }
}
