// Stand-in for CommunityToolkit.Maui, which the package registry does not serve. It holds only
// what the phone app calls: UseMauiCommunityToolkit, Toast.Make(...).Show() and
// FileSaver.Default.SaveAsync. A toast is printed; the file saver does the real work, writing the
// stream to the path the user gives on standard input in place of the device's save sheet.
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>The toolkit's parts here are static: there is nothing to register.</summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Core
{
    public enum ToastDuration
    {
        Short,
        Long
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    using CommunityToolkit.Maui.Core;

    public sealed class Toast
    {
        readonly string text;

        Toast(string text) => this.text = text;

        public static Toast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14) => new(message);

        public Task Show(CancellationToken token = default)
        {
            Console.WriteLine($"[toast] {text}");
            return Task.CompletedTask;
        }
    }
}

namespace CommunityToolkit.Maui.Storage
{
    public interface IFileSaver
    {
        Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default);
    }

    public sealed record FileSaverResult(string? FilePath, Exception? Exception)
    {
        public bool IsSuccessful => Exception == null;
    }

    public sealed class FileSaver : IFileSaver
    {
        public static IFileSaver Default { get; } = new FileSaver();

        public async Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default)
        {
            Console.WriteLine($"[save] where to save {fileName} (a path; an empty line cancels):");
            var path = Console.ReadLine()?.Trim();
            if (string.IsNullOrEmpty(path))
                return new FileSaverResult(null, new OperationCanceledException("Saving was cancelled."));
            try
            {
                await using var file = File.Create(path);
                await stream.CopyToAsync(file, cancellationToken);
                return new FileSaverResult(path, null);
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
                return new FileSaverResult(null, e);
            }
        }
    }
}
