/*
 * Resolves a service from the running MAUI app's dependency container, returning null while the
 * application, its handler or its container is not available.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace dalreBex.Utils
{
    public static class ServiceHelper
    {
        public static T GetService<T>() where T : class
        {
            if (Application.Current?.Handler?.MauiContext?.Services == null)
                return default;

            return Application.Current.Handler.MauiContext.Services.GetService<T>();
        }
    }
}
