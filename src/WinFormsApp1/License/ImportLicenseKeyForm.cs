/*
 * Shows a prompt that collects a license key and hands it to every handler subscribed to
 * CheckLicenseAsync. The handlers are awaited one after another, and the key counts as valid only
 * if all of them return true. The event starts with a handler that always returns true, so with no
 * other subscribers any non-blank key is accepted. Close ends the whole application, not just this
 * form.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WinFormsApp1.License
{
    public partial class ImportLicenseKeyForm : Form
    {
        public event Func<Form, string, Task<bool>> CheckLicenseAsync = delegate { return Task.FromResult(true); };

        private string SoftwareName = "";
        public ImportLicenseKeyForm()
        {
            InitializeComponent();

        }
        public void SetSoftwareName(string name)
        {
            SoftwareName = name;
            lblDescription.Text = "Please enter a valid license key to use " + name;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private async void btnValidateKey_Click(object sender, EventArgs e)
        {
            // Disabled while the handlers run so a second click cannot start an overlapping check.
            btnValidateKey.Enabled = false;
            if (CheckLicenseAsync != null)
            {
                bool response = await HandleAsyncEvent(txtLicenseKey.Text);
                if (response == true)
                {
                    MessageBox.Show("License validated. Thank you for purchasing " + SoftwareName + ".");
                }
            }
            btnValidateKey.Enabled = true;
        }

        protected virtual async Task<bool> HandleAsyncEvent(string payload)
        {
            bool overallSuccess = true;
            // Every handler runs even after one returns false, because the results are ANDed
            // without short-circuiting.
            foreach (Func<Form, string, Task<bool>> handler in CheckLicenseAsync!.GetInvocationList())
            {
                bool result = await handler(this, payload); // Run each handler and get their results
                overallSuccess &= result; // Combine all results (e.g., all must be true for success)
            }

            return overallSuccess;
        }

        private void txtLicenseKey_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text keeps the button disabled.
            btnValidateKey.Enabled = !string.IsNullOrEmpty(txtLicenseKey.Text.Trim());
        }
    }
}
