/*
 * Declares license key validation, lookup and clearing of the current license, and a machine
 * identifier.
 */
using System.Threading.Tasks;

namespace dalreBex.Services
{
    public interface ILicenseService
    {
        Task<bool> ValidateLicenseAsync(string licenseKey);
        Task<LicenseInfo> GetCurrentLicenseAsync();
        Task ClearLicenseAsync();
        string GetMachineId();
    }
}
