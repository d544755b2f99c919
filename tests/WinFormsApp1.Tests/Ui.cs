using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinFormsApp1.Tests
{
    /// <summary>
    /// One STA thread with its own message loop, on which a test builds and drives the program's
    /// forms as a user would, and answers the modal dialogs the program opens (under Mono these are
    /// managed forms in Application.OpenForms).
    /// </summary>
    sealed class Ui : IDisposable
    {
        static Ui()
        {
            // The program keeps its licence file under the user's application-data folder: the
            // tests keep theirs in a folder of their own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "firmate-tests-" + Guid.NewGuid()));
        }

        public static string LicenseFile => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dalreBex Software", "license.dat");

        static Thread thread;
        static Control marshal;

        /// <summary>
        /// Under Mono a second message loop in one process does not end on ExitThread, so the
        /// tests share one loop; a new one starts only when the program itself ended the last.
        /// </summary>
        public Ui()
        {
            if (thread?.IsAlive == true) return;
            using var ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }

        public T Do<T>(Func<T> work) => (T)marshal.Invoke(work);

        public void Do(Action work) => marshal.Invoke(work);

        /// <summary>Starts work that opens a modal dialog, without waiting for it.</summary>
        public void Post(Action work) => marshal.BeginInvoke(work);

        /// <summary>Whether the program ended the message loop within the time.</summary>
        public bool Ended(int milliseconds) => thread.Join(milliseconds);

        /// <summary>Waits for a form of the given kind to open on the UI thread.</summary>
        public Form WaitForForm(Func<Form, bool> match)
        {
            Form form = null;
            Until(() => (form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f))) != null);
            return form;
        }

        /// <summary>Waits for a message box, returns its text and presses its first button.</summary>
        public string AnswerMessageBox()
        {
            var box = WaitForForm(f => f.GetType().Name == "MessageBoxForm");
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Do(() => box.Controls.OfType<Button>().First().PerformClick());
            return text;
        }

        /// <summary>
        /// Waits for an open or save dialog, types the path into its file-name box and presses
        /// its Open or Save button; with no path it presses Cancel.
        /// </summary>
        public void AnswerFileDialog(string path)
        {
            var dialog = WaitForForm(f => f.GetType().Name == "DialogForm");
            Do(() =>
            {
                var buttons = dialog.Controls.OfType<Button>().Where(b => b.Visible).ToList();
                if (path == null)
                {
                    buttons.Single(b => b.Text == "Cancel").PerformClick();
                    return;
                }
                dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                buttons.Single(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        public void Until(Func<bool> condition)
        {
            var until = DateTime.UtcNow.AddSeconds(30);
            while (!Do(condition))
            {
                if (DateTime.UtcNow > until) throw new TimeoutException("The condition did not come true.");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits until the UI thread is out of every modal loop, so the handler that opened a
        /// dialog has finished (a closed dialog leaves OpenForms before its loop returns).
        /// </summary>
        public void Settle() =>
            Until(() => !new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.Name == "ShowDialog"));

        public static T Find<T>(Control parent, string name) where T : Control =>
            (T)parent.Controls.Find(name, true).Single();

        public void Dispose()
        {
            if (thread.IsAlive)
                Do(() =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                });
        }
    }
}
