using dalreBex.Services;
using Microsoft.Extensions.DependencyInjection;
using Foundation;
using UIKit;
using dalreBex.Controls;
using CoreGraphics;
using SkiaSharp;
using ObjCRuntime;
using System;

using dalreBex.Models;
using SkiaSharp.Views.iOS;
using Microsoft.Maui.Handlers;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.LifecycleEvents;
using CommunityToolkit.Maui;


namespace dalreBex;

static public class MauiProgram 
{
    
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();

        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .ConfigureMauiHandlers(handlers => {
                // Without this mapping the chart view has no native surface on this platform.
                handlers.AddHandler<FrequencyResponseView, FrequencyResponseViewHandler>();
            })
            .ConfigureLifecycleEvents(events => { })
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-SemiBold.ttf", "OpenSansSemiBold");
                fonts.AddFont("OpenSans-Bold.ttf", "OpenSansBold");

                fonts.AddFont("MaterialIcons-Regular.ttf", "MaterialIcons");

            });
        
        // Registra Preferences
                builder.Services.AddSingleton<Microsoft.Maui.Storage.IPreferences>(_ =>
                                   Microsoft.Maui.Storage.Preferences.Default);
        
        // Registra servicios
        builder.Services.AddSingleton<SettingsService>();
        builder.Services.AddSingleton<ISettingService>(services => services.GetRequiredService<SettingsService>());
        builder.Services.AddSingleton<IFirProcessingService, FirProcessingService>();
        builder.Services.AddSingleton<ILicenseValidationService, LicenseValidationService>();
        builder.Services.AddSingleton<ILicenseService, LicenseService>();


        // Registra ViewModels
        
        builder.Services.AddTransient<dalreBex.ViewModels.MainViewModel>();
        builder.Services.AddTransient<dalreBex.ViewModels.SettingsViewModel>();
        builder.Services.AddTransient<dalreBex.ViewModels.LicenseViewModel>();
        
        // Registra Pages
        builder.Services.AddTransient<MainPage>();
        builder.Services.AddTransient<dalreBex.Views.AboutPage>();
        builder.Services.AddTransient<dalreBex.Views.SettingsPage>();
        builder.Services.AddTransient<dalreBex.Views.LicensePage>();
        
        
        builder.Services.AddSingleton<dalreBex.Converters.BooleanToColorConverter>();
        builder.Services.AddSingleton<dalreBex.Converters.BooleanToTextConverter>();
        builder.Services.AddSingleton<dalreBex.Converters.InverseBooleanConverter>();
        builder.Services.AddSingleton<AppShell>();
        builder.Services.AddSingleton<dalreBex.Converters.EnumToFriendlyNameConverter>();
        builder.Services.AddSingleton<dalreBex.Converters.EnumToBoolConverter>();


        return builder.Build();
    }
}

[Register("AppDelegate")]
public class AppDelegate : MauiUIApplicationDelegate
{
    protected override MauiApp CreateMauiApp() => dalreBex.MauiProgram.CreateMauiApp();
}

public class FrequencyResponseViewHandler : ViewHandler<FrequencyResponseView, SKCanvasView>
{
    /// <summary>
    /// The static mapper is passed to the base so property changes reach the handlers below.
    /// </summary>
    public FrequencyResponseViewHandler() : base(PropertyMapper)
    {
    }

    protected override SKCanvasView CreatePlatformView()
    {
        // A clear, non-opaque canvas lets the page background show through areas the chart leaves
        // unpainted.
        var canvasView = new SKCanvasView(CGRect.Empty) 
        {
            BackgroundColor = UIColor.Clear,
            Opaque = false
        };

        canvasView.PaintSurface += OnPaintSurface;
        return canvasView;
    }

    protected override void ConnectHandler(SKCanvasView platformView)
    {
        base.ConnectHandler(platformView);

        // The first paint is queued on the main thread once the native view is attached, and a
        // second one follows 100 ms later; the timer callback returns false so it fires only once.
        Device.BeginInvokeOnMainThread(() =>
        {
            platformView.SetNeedsDisplay();
            // Forzar un segundo repintado después de un delay breve
            Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
            {
                platformView.SetNeedsDisplay();
                return false;
            });
        });
    }

    private void OnPaintSurface(object? sender, SKPaintSurfaceEventArgs e)
    {
        // Paint events can arrive after the virtual view is detached; there is then nothing to
        // draw.
        if (VirtualView == null) return;

        // Creamos los argumentos en lugar de usar los recibidos
        
        var surface = e.Surface;
        var info = e.Info;

        // The platform event args are rewrapped as the MAUI SkiaSharp type because the view's
        // paint method takes that type; the constructor is reached by reflection and the null
        // third argument fills its remaining parameter.
        var mauiArgs = Activator.CreateInstance(
            typeof(SkiaSharp.Views.Maui.SKPaintSurfaceEventArgs),
            surface, info, null) as SkiaSharp.Views.Maui.SKPaintSurfaceEventArgs;

        // Exceptions from the view's drawing code are logged and swallowed so a failed paint does
        // not propagate out of the native paint callback.
        try
        {
            VirtualView.OnPaintSurface(sender, mauiArgs);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Error en OnPaintSurface: {ex}");
        }
    }

    private static void OnDataPointsChanged(FrequencyResponseViewHandler handler, FrequencyResponseView view)
    {
        // The mapper can run before a native view exists, in which case there is nothing to
        // redraw.
        if (handler.PlatformView != null)
        {
            Console.WriteLine($"DataPoints changed. Count: {view.DataPoints?.Count ?? 0}");

            // Forzar un repintado cuando los datos cambien
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    handler.PlatformView.SetNeedsDisplay();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Error al actualizar la vista: {ex}");
                }
            });
        }
    }

    private static void OnPropertyChanged(FrequencyResponseViewHandler handler, FrequencyResponseView view)
    {
        handler.PlatformView?.SetNeedsDisplay();
    }

    protected override void DisconnectHandler(SKCanvasView platformView)
    {
        // Unsubscribing here releases the handler from the native view so a disconnected handler
        // stops receiving paint events.
        platformView.PaintSurface -= OnPaintSurface;
        base.DisconnectHandler(platformView);
    }

    /// <summary>
    /// Each listed property only requests a redraw; any new bindable property that affects drawing
    /// must be added here or the chart will not refresh when it changes. The base ViewMapper is
    /// chained so standard view properties still map.
    /// </summary>
    public static IPropertyMapper<FrequencyResponseView, FrequencyResponseViewHandler> PropertyMapper =
            new PropertyMapper<FrequencyResponseView, FrequencyResponseViewHandler>(ViewHandler.ViewMapper)
            {
                [nameof(FrequencyResponseView.DataPoints)] = OnDataPointsChanged,
                [nameof(FrequencyResponseView.MinFrequency)] = OnPropertyChanged,
                [nameof(FrequencyResponseView.MaxFrequency)] = OnPropertyChanged,
                [nameof(FrequencyResponseView.MinMagnitude)] = OnPropertyChanged,
                [nameof(FrequencyResponseView.MaxMagnitude)] = OnPropertyChanged,
                [nameof(FrequencyResponseView.CurveColor)] = OnPropertyChanged,
                [nameof(FrequencyResponseView.GridColor)] = OnPropertyChanged,
                [nameof(FrequencyResponseView.AxisColor)] = OnPropertyChanged,
                [nameof(FrequencyResponseView.TextColor)] = OnPropertyChanged
            };
}
