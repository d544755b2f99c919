/*
 * Plain data holder for one licence: key, machine id, email, expiry date and a validity flag, all
 * settable, with strings starting empty rather than null and nothing checked here.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using dalreBex.Configuration;

namespace dalreBex.Services
{
    /// <summary>
    /// Información de la licencia actual
    /// </summary>
    public class LicenseInfo
    {
        public string LicenseKey { get; set; } = string.Empty;
        public string MachineId { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public DateTime ExpirationDate { get; set; }
        public bool IsValid { get; set; }
    }
}
