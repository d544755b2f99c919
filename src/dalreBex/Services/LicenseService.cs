/*
 * Checks a license key and keeps the result on the device. A key already stored as valid is
 * accepted at once. Otherwise the key and a hashed device identifier go to the injected validation
 * service, and a passing result is saved as JSON. Both reads and writes prefer SecureStorage and
 * fall back to Preferences under the same key, and ClearLicenseAsync removes both copies. Failures
 * are written to the console and reported as false, or as a LicenseInfo whose IsValid is false,
 * rather than thrown.
 */
using dalreBex.Services;

namespace dalreBex.Services;

public class LicenseService : ILicenseService
{
    /// <summary>
    /// Storage key shared by SecureStorage and Preferences, so either store can supply the license
    /// on read.
    /// </summary>
    private const string LicenseKey = "FIRGenerator_License";
    private readonly ILicenseValidationService _validationService;

    public LicenseService(ILicenseValidationService validationService)
    {
        _validationService = validationService;
    }

    public async Task<bool> ValidateLicenseAsync(string licenseKey)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                return false;
            }

            // Check if we already have a valid license
            var existingLicense = await GetCurrentLicenseAsync();
            // Only the key and IsValid are compared, not the stored MachineId, so a saved license
            // is accepted even if GetMachineId now returns a different value.
            if (existingLicense != null &&
                existingLicense.LicenseKey == licenseKey &&
                existingLicense.IsValid)
            {
                return true;
            }

            // Get unique machine ID
            string machineId = GetMachineId();

            // Validate license with the validation service
            if (!await _validationService.ValidateLicenseAsync(licenseKey, machineId))
            {
                Console.WriteLine("Failed to save license");
                return false;
            }

            var licenseInfo = new LicenseInfo
            {
                LicenseKey = licenseKey,
                MachineId = machineId,
                IsValid = true
            };

            if (!await SaveLicenseAsync(licenseInfo))
            {
                Console.WriteLine("Failed to save license");
                return false;
            }
            return true;
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Error validating license: {ex}");
            return false;
        }
    }

    public async Task<LicenseInfo> GetCurrentLicenseAsync()
    {
        try
        {
            string licenseData = null;
            try
            {
                // Try SecureStorage first
                licenseData = await SecureStorage.Default.GetAsync(LicenseKey);
                if (!string.IsNullOrEmpty(licenseData))
                {
                    // A deserialization error here is caught by the inner handler, and reading
                    // then falls through to Preferences.
                    var license = System.Text.Json.JsonSerializer.Deserialize<LicenseInfo>(licenseData);
                    if (license != null)
                        return license;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("SecureStorage read failed: " + ex.Message);
            }
            // Fallback to Preferences
            licenseData = Preferences.Get(LicenseKey, string.Empty);
            if (!string.IsNullOrEmpty(licenseData))
            {
                var license = System.Text.Json.JsonSerializer.Deserialize<LicenseInfo>(licenseData);
                if (license != null)
                    return license;
            }
            // Nothing usable in either store gives a new LicenseInfo with IsValid false rather
            // than null.
            return new LicenseInfo { IsValid = false };
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error retrieving license: " + ex.Message);
            return new LicenseInfo { IsValid = false };
        }
    }

    public async Task ClearLicenseAsync()
    {
        try
        {
            try
            {
                SecureStorage.Default.Remove(LicenseKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine("SecureStorage remove failed: " + ex.Message);
            }
            Preferences.Remove(LicenseKey);
        }
        catch
        {
        }
        // All the work above is synchronous; awaiting a completed task only gives the method its
        // Task signature.
        await Task.CompletedTask;
    }

    public string GetMachineId()
    {
        try
        {
            // Get unique device identifier
            var deviceInfo = DeviceInfo.Current;
            // Including the OS version string means an OS update changes this string and therefore
            // the resulting hash.
            var deviceString = $"{deviceInfo.Manufacturer}_{deviceInfo.Model}_{deviceInfo.Platform}_{deviceInfo.VersionString}";

            // Create SHA256 hash of the device info
            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                var hashBytes = sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(deviceString));
                // SHA-256 gives 32 bytes, which Base64 encodes as a 44-character string.
                return Convert.ToBase64String(hashBytes);
            }
        }
        catch
        {
            // Fallback to a generated GUID if device info is not available
            return Guid.NewGuid().ToString();
        }
    }

    public async Task<bool> SaveLicenseAsync(LicenseInfo licenseInfo)
    {
        try
        {
            string json = System.Text.Json.JsonSerializer.Serialize(licenseInfo);
            try
            {
                // When SecureStorage succeeds, any older Preferences copy is left in place; reads
                // still prefer SecureStorage, so the new value wins.
                await SecureStorage.Default.SetAsync(LicenseKey, json);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("SecureStorage failed, falling back to Preferences: " + ex.Message);
                // The fallback still reports success; false comes only when serialization or
                // Preferences.Set throws.
                Preferences.Set(LicenseKey, json);
                return true;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error saving license: " + ex.Message);
            return false;
        }
    }
}
