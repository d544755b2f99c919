// Stand-in for MAUI's iOS app delegate and for the native side of the application, its window and
// the page the window shows. On plain net10.0 MAUI's own handlers have no platform and throw, so
// the device gives those three elements handlers of its own; the app's own handlers (its chart)
// are used as registered. Alerts are printed; a confirmation is answered on standard input.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    public abstract class MauiUIApplicationDelegate
    {
        protected abstract MauiApp CreateMauiApp();

        /// <summary>What iOS calls once the app has launched: builds the app and opens its window.</summary>
        internal void FinishedLaunching()
        {
            var mauiApp = CreateMauiApp();
            var context = new MauiContext(new DeviceServices(mauiApp.Services));
            var application = context.Services.GetRequiredService<IApplication>();
            Attach(new DeviceApplicationHandler(), application, context);

            var window = application.CreateWindow(new ActivationState(context));
            if (window.Content is Shell shell)
                shell.Navigated += (_, e) =>
                {
                    // A navigation redirected inside the event is outdated: only the page on screen is shown.
                    if (e.Current.Location == shell.CurrentState.Location) Console.WriteLine($"[device] showing {e.Current.Location}");
                };
            Attach(new DeviceWindowHandler(), window, context);
        }

        static void Attach(IElementHandler handler, IElement element, IMauiContext context)
        {
            handler.SetMauiContext(context);
            handler.SetVirtualView(element);
        }

        sealed class DeviceApplicationHandler : ApplicationHandler
        {
            protected override object CreatePlatformElement() => new object();
        }

        sealed class DeviceWindowHandler : WindowHandler
        {
            static readonly IPropertyMapper<IWindow, IWindowHandler> DeviceMapper =
                new PropertyMapper<IWindow, IWindowHandler>(Mapper) { [nameof(IWindow.Content)] = MapPage };

            public DeviceWindowHandler() : base(DeviceMapper) { }

            protected override object CreatePlatformElement() => new object();

            static void MapPage(IWindowHandler handler, IWindow window) =>
                DevicePageHandler.Show(window.Content, handler.MauiContext!);
        }

        /// <summary>
        /// A page's native view. For a Shell it also does what iOS's shell renderer does: whenever
        /// the Shell's state changes it creates the page of the current content and shows it.
        /// </summary>
        sealed class DevicePageHandler : ViewHandler<IView, object>
        {
            public DevicePageHandler() : base(ViewMapper) { }

            protected override object CreatePlatformView() => new object();

            protected override void ConnectHandler(object platformView)
            {
                base.ConnectHandler(platformView);
                if (VirtualView is not Shell shell)
                    return;
                shell.PropertyChanged += (_, e) =>
                {
                    if (e.PropertyName == nameof(Shell.CurrentState)) ShowCurrentPage(shell);
                };
                ShowCurrentPage(shell);
            }

            void ShowCurrentPage(Shell shell)
            {
                if (shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
                    Show(content.GetOrCreateContent(), MauiContext!);
            }

            /// <summary>Gives a page its native view, unless it has one.</summary>
            public static void Show(IView? page, IMauiContext context)
            {
                if (page is { Handler: null })
                    Attach(new DevicePageHandler(), page, context);
            }
        }

        /// <summary>The app's services, with the device's alert dialog under the key MAUI asks for.</summary>
        sealed class DeviceServices(IServiceProvider services) : IKeyedServiceProvider
        {
            const string AlertKey = "Microsoft.Maui.Controls.DisplayAlert";
            static readonly Func<Page, AlertArguments, Task<bool>> Alert = ShowAlert;

            public object? GetService(Type serviceType) => services.GetService(serviceType);

            public object? GetKeyedService(Type serviceType, object? serviceKey) =>
                AlertKey.Equals(serviceKey) && serviceType == typeof(Func<Page, AlertArguments, Task<bool>>)
                    ? Alert
                    : ((IKeyedServiceProvider)services).GetKeyedService(serviceType, serviceKey);

            public object GetRequiredKeyedService(Type serviceType, object? serviceKey) =>
                GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} under {serviceKey}.");

            static Task<bool> ShowAlert(Page page, AlertArguments alert)
            {
                Console.WriteLine($"[alert] {alert.Title}: {alert.Message}");
                if (alert.Accept == null)
                    return Task.FromResult(false);
                Console.WriteLine($"[alert] type y for \"{alert.Accept}\", anything else for \"{alert.Cancel}\":");
                return Task.FromResult(Console.ReadLine()?.Trim() == "y");
            }
        }
    }
}
