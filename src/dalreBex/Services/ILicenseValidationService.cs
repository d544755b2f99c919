/*
 * Declares an asynchronous yes-or-no check of a license key together with a machine id.
 */
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using dalreBex.Services;

namespace dalreBex.Services
{
    public interface ILicenseValidationService
    {
        Task<bool> ValidateLicenseAsync(string licenseKey, string machineId);
    }

}
