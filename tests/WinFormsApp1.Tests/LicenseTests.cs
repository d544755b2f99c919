/*
 * Checks Form1's startup licence gate with the shared check switched on. Without a stored licence,
 * a key dialog opens over a disabled form, and a typed key goes to the licence server and is
 * refused. Close on the dialog ends the program. A stored file is either read and reported invalid
 * or, if too short, treated as missing.
 */
using System.Text;
using System.Windows.Forms;
using WinFormsApp1.License;
using Xunit;

namespace WinFormsApp1.Tests
{
    /// <summary>The licence check that keeps the main form disabled.</summary>
    public class LicenseTests
    {
        public LicenseTests()
        {
            Config.RevisarLicencia = true;
            // Each test starts without a stored licence file.
            if (File.Exists(Ui.LicenseFile)) File.Delete(Ui.LicenseFile);
        }

        [Fact]
        public void A_typed_key_is_sent_to_the_licence_server_and_refused()
        {
            using var ui = new Ui();
            var form = ui.Do(() => { var f = new Form1(); f.Show(); return f; });
            var dialog = ui.WaitForForm(f => f is ImportLicenseKeyForm);
            var key = ui.Do(() => Ui.Find<TextBox>(dialog, "txtLicenseKey"));
            var enter = ui.Do(() => Ui.Find<Button>(dialog, "btnValidateKey"));

            // The enter button stays disabled while the key is empty or only spaces.
            Assert.False(ui.Do(() => enter.Enabled));
            ui.Do(() => key.Text = "   ");
            Assert.False(ui.Do(() => enter.Enabled));
            ui.Do(() => key.Text = "AAAA-BBBB-CCCC");
            Assert.True(ui.Do(() => enter.Enabled));

            ui.Post(() => enter.PerformClick());

            Assert.StartsWith("Invalid license key.", ui.AnswerMessageBox());
            // A refused key keeps the main form disabled and stores nothing.
            Assert.False(ui.Do(() => form.Enabled));
            Assert.False(File.Exists(Ui.LicenseFile));
        }

        [Fact]
        public void Close_on_the_licence_dialog_ends_the_program()
        {
            using var ui = new Ui();
            ui.Do(() => new Form1().Show());
            var dialog = ui.WaitForForm(f => f is ImportLicenseKeyForm);

            ui.Post(() => Ui.Find<Button>(dialog, "btnClose").PerformClick());

            Assert.True(ui.Ended(10000));
        }

        [Fact]
        public void A_stored_key_is_decrypted_and_reported_invalid()
        {
            // Stores a comma-separated pair, base64-encoded, as the saved licence.
            LicenseKeyStorage.SaveLicense(Convert.ToBase64String(Encoding.UTF8.GetBytes("c2lnbmF0dXJl,payload")));
            using var ui = new Ui();
            Form1 form = null;
            // Posted because the invalid-key message box appears while the form is being created
            // and shown.
            ui.Post(() => { form = new Form1(); form.Show(); });

            Assert.Equal("Your key is invalid.", ui.AnswerMessageBox());
            ui.Settle();
            // After the message, the form stays disabled and no key dialog is opened.
            Assert.False(ui.Do(() => form.Enabled || Application.OpenForms.OfType<ImportLicenseKeyForm>().Any()));
        }

        [Fact]
        public void A_stored_file_too_short_to_decrypt_counts_as_no_licence()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Ui.LicenseFile));
            // Three bytes are too few to decrypt, so the form acts as if no licence existed and
            // opens the key dialog.
            File.WriteAllBytes(Ui.LicenseFile, new byte[] { 1, 2, 3 });
            using var ui = new Ui();
            ui.Do(() => new Form1().Show());

            ui.WaitForForm(f => f is ImportLicenseKeyForm);
        }
    }
}
