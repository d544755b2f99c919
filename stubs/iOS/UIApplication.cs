// Stand-in for the iOS device that runs the phone app. It is no iOS: it does the device's part
// and no more. UIApplication.Main runs the app's main thread as a run loop, creates the app
// delegate, which builds the MauiApp and creates the App's window as iOS would, and supplies what
// MAUI Essentials takes from the platform: preferences kept in a file, alerts printed (a
// confirmation, a picked file read from standard input), the launcher printing the address.
using System.Collections.Concurrent;
using Microsoft.Maui.Dispatching;

namespace UIKit
{
    public class UIApplication
    {
        /// <summary>Starts the app on the calling thread, which becomes its main thread; it never returns.</summary>
        public static void Main(string[]? args, string? principalClassName, Type delegateType)
        {
            var loop = new RunLoop();
            DeviceEssentials.Install(loop);
            var appDelegate = (Microsoft.Maui.MauiUIApplicationDelegate)Activator.CreateInstance(delegateType)!;
            loop.Dispatch(appDelegate.FinishedLaunching);
            loop.Run();
        }
    }

    /// <summary>The main thread's run loop: work posted to it runs there, one piece at a time.</summary>
    sealed class RunLoop : SynchronizationContext, IDispatcher, IDispatcherProvider
    {
        readonly BlockingCollection<Action> work = new();
        Thread? thread;

        public void Run()
        {
            thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            foreach (var next in work.GetConsumingEnumerable())
            {
                try { next(); }
                catch (Exception e) { Console.Error.WriteLine($"[device] unhandled: {e}"); }
            }
        }

        public bool IsDispatchRequired => Thread.CurrentThread != thread;

        public bool Dispatch(Action action)
        {
            work.Add(action);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new LoopTimer(this);

        public IDispatcher? GetForCurrentThread() => this;

        public override void Post(SendOrPostCallback callback, object? state) => Dispatch(() => callback(state));

        public override void Send(SendOrPostCallback callback, object? state)
        {
            if (!IsDispatchRequired) { callback(state); return; }
            using var done = new ManualResetEventSlim();
            Dispatch(() => { try { callback(state); } finally { done.Set(); } });
            done.Wait();
        }

        sealed class LoopTimer(RunLoop loop) : IDispatcherTimer
        {
            Timer? timer;

            public TimeSpan Interval { get; set; }
            public bool IsRepeating { get; set; } = true;
            public bool IsRunning => timer != null;
            public event EventHandler? Tick;

            public void Start()
            {
                Stop();
                timer = new Timer(_ => loop.Dispatch(() =>
                {
                    if (!IsRunning) return;
                    if (!IsRepeating) Stop();
                    Tick?.Invoke(this, EventArgs.Empty);
                }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
            }

            public void Stop()
            {
                timer?.Dispose();
                timer = null;
            }
        }
    }
}
