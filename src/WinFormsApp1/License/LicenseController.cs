/*
 * Decides at startup whether the app holds a license and raises LicenseValidated when it does.
 * Initialize first reads a stored key through LicenseKeyStorage and checks its signature offline
 * with LicenseKeyVerifier. With no stored key it opens ImportLicenseKeyForm instead, whose
 * CheckLicenseAsync handler sends the typed key and this machine's ID to the server. A key the
 * server approves is saved, ValidLicense is set, subscribers are notified and the form closes, so
 * the next start takes the offline path.
 */
using System.Diagnostics;

namespace WinFormsApp1.License
{
    public class LicenseController
    {
        public event EventHandler LicenseValidated;
        private static readonly string SoftwareName = "dalreBex Software";

        public bool ValidLicense = false;
        private bool isRequesting = false;

        public LicenseController()
        {

        }

        /// <summary>
        /// Every path returns false, so callers learn of success only through LicenseValidated,
        /// which fires before return on the offline path or later when the user submits the form.
        /// </summary>
        public async Task<bool> Initialize()
        {
            // Try loading license key
            string storedLicenseKey = LicenseKeyStorage.LoadLicense();
            if (!string.IsNullOrEmpty(storedLicenseKey))
            {
                string userLicenseKey = storedLicenseKey.Trim();
                string machineId = MachineIdGenerator.GetMachineId();

                bool offlineValidation = LicenseKeyVerifier.ValidateKey(userLicenseKey);

                if (offlineValidation)
                {
                    NotifyValidLicense();
                }
                else
                {
                    MessageBox.Show("Your key is invalid.");
                }

                return false;
            }

            // No license key stored, show form to ask the user for it
            ImportLicenseKeyForm form = new();

            // Any exception from the server check, such as a failed HTTP request, becomes false,
            // so the form just sees a rejected key.
            form.CheckLicenseAsync += async (sender, payload) =>
            {
                try
                {
                    return await Form_CheckLicense(sender, payload);
                }
                catch
                {
                    return false;
                }
            };

            form.SetSoftwareName(SoftwareName);
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            form.Show();

            return false;
        }

        private async Task<bool> Form_CheckLicense(Form sender, string text)
        {
            string userLicenseKey = text.Trim();
            string machineId = MachineIdGenerator.GetMachineId();

            return await RequestServerLicenseValidation(userLicenseKey, machineId, sender);
        }

        private async Task<bool> RequestServerLicenseValidation(string licenseKey, string machineId, Form parent)
        {
            // A second submit while a request is pending returns false at once; finally clears the
            // flag even when the HTTP call throws, so later submits are not blocked.
            if (isRequesting) return false;
            isRequesting = true;
            bool isValid;
            try
            {
                isValid = await LicenseHttpClient.ValidateLicense(licenseKey, machineId);
            }
            finally
            {
                isRequesting = false;
            }

            if (!isValid)
            {
                MessageBox.Show("Invalid license key. Please make sure you copied the license key correctly and try again.");
                return false;
            }

            // The key is on disk before subscribers run, and the next Initialize finds it.
            LicenseKeyStorage.SaveLicense(licenseKey);
            Debug.WriteLine("Storing license key.");

            ValidLicense = true;
            NotifyValidLicense();
            parent?.Close();

            return true;
        }

        private void NotifyValidLicense()
        {
            LicenseValidated?.Invoke(this, EventArgs.Empty);
        }
    }
}
