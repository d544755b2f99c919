using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dalreBex.Tests
{
    /// <summary>
    /// The app, started once through Program.Main as the device starts it. Tests act on its main
    /// thread, give the device's answers (a picked file, a save path, a confirmation) on standard
    /// input and read what the device prints (alerts, toasts, the page it shows).
    /// </summary>
    static class Phone
    {
        static readonly Lines input = new();
        static readonly Printed output = new();

        public static string Folder { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dalrebex-tests-" + Guid.NewGuid())).FullName;

        /// <summary>The first page the device showed.</summary>
        public static string FirstShown { get; }

        static Phone()
        {
            // The app keeps its preferences under the user's application-data folder: the tests keep theirs here.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Console.SetIn(input);
            Console.SetOut(output);
            var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!;
            new Thread(() => main.Invoke(null, [Array.Empty<string>()])) { IsBackground = true }.Start();
            FirstShown = WaitFor("[device] showing");
        }

        public static IServiceProvider Services => Application.Current!.Handler!.MauiContext!.Services;

        public static T Resolve<T>() where T : notnull => OnMain(() => (T)Services.GetService(typeof(T))!);

        /// <summary>Runs the work on the app's main thread (at once when already there).</summary>
        public static T OnMain<T>(Func<T> work) =>
            Application.Current!.Dispatcher.IsDispatchRequired ? Wait(Application.Current.Dispatcher.DispatchAsync(work)) : work();

        public static void OnMain(Action work) => OnMain(() => { work(); return 0; });

        public static T Wait<T>(Task<T> task) => task.WaitAsync(TimeSpan.FromSeconds(60)).GetAwaiter().GetResult();

        public static void Wait(Task task) => task.WaitAsync(TimeSpan.FromSeconds(60)).GetAwaiter().GetResult();

        /// <summary>Queues a line for the device to read on standard input.</summary>
        public static void Answer(string line) => input.Add(line);

        /// <summary>Waits for the next printed line that holds the text, passing over those before it.</summary>
        public static string WaitFor(string text) => output.Next(text);

        /// <summary>The last line printed so far that holds the text.</summary>
        public static string? LastPrinted(string text) => output.Last(text);

        /// <summary>Passes over everything printed so far.</summary>
        public static void Skip() => output.SkipAll();

        public static string File(string name, params string[] lines)
        {
            var path = Path.Combine(Folder, name);
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        sealed class Lines : TextReader
        {
            readonly BlockingCollection<string> lines = new();

            public void Add(string line) => lines.Add(line);

            public override string? ReadLine() => lines.Take();
        }

        sealed class Printed : TextWriter
        {
            readonly List<string> lines = new();
            readonly StringBuilder current = new();
            int read;

            public override Encoding Encoding => Encoding.UTF8;

            public override void Write(char value)
            {
                lock (lines)
                {
                    if (value == '\n') { lines.Add(current.ToString()); current.Clear(); Monitor.PulseAll(lines); }
                    else if (value != '\r') current.Append(value);
                }
            }

            public string Next(string text)
            {
                var until = DateTime.UtcNow.AddSeconds(60);
                lock (lines)
                {
                    while (true)
                    {
                        while (read < lines.Count)
                            if (lines[read++].Contains(text)) return lines[read - 1];
                        if (!Monitor.Wait(lines, until - DateTime.UtcNow))
                            throw new TimeoutException($"Nothing printed with \"{text}\".");
                    }
                }
            }

            public string? Last(string text)
            {
                lock (lines) return lines.LastOrDefault(l => l.Contains(text));
            }

            public void SkipAll()
            {
                lock (lines) read = lines.Count;
            }
        }
    }
}
