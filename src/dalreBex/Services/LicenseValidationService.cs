/*
 * Checks a license key and machine identifier against a remote endpoint and reduces the outcome to
 * a single bool. ValidateLicenseAsync builds a JSON body through BuildJsonPayload, posts it to the
 * URL that ApiConfig resolves for the license endpoint, and then interprets the reply text. Every
 * failure path ends as false rather than propagating, whether it is a non-success status or any
 * thrown exception.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using dalreBex.Services;
using dalreBex.Configuration;

namespace dalreBex.Services
{
    public class LicenseValidationService : ILicenseValidationService
    {
        public async Task<bool> ValidateLicenseAsync(string licenseKey, string machineId)
        {
            try
            {
                var url = ApiConfig.GetFullUrl(ApiConfig.Endpoints.License);
                
                // Preparar el payload JSON
                var jsonPayload = BuildJsonPayload(licenseKey, machineId);

                // A new client is created for each call and disposed when this block ends.
                using (var client = new HttpClient())
                {
                    // Applies to the whole request. A timeout surfaces as an exception and so ends
                    // in the catch block, returning false.
                    client.Timeout = TimeSpan.FromSeconds(30); // Timeout de 30 segundos
                    
                    // Crear contenido de la petición
                    using (var content = new StringContent(jsonPayload, Encoding.UTF8, "application/json"))
                    {
                        // Hacer la petición POST
                        using (var response = await client.PostAsync(url, content))
                        {
                            // Only success statuses reach the parsing below. Any other status is
                            // logged with its body and treated as invalid.
                            if (response.IsSuccessStatusCode)
                            {
                                // Leer la respuesta
                                var responseContent = await response.Content.ReadAsStringAsync();
                                
                                // Parsear la respuesta (esperamos un boolean simple)
                                if (bool.TryParse(responseContent, out bool result))
                                {
                                    // A bare true or false body decides the result directly, in
                                    // any casing since bool.TryParse ignores case. A literal false
                                    // therefore returns false without reaching the fallbacks
                                    // below.
                                    return result;
                                }
                                
                                // Si la respuesta viene entre comillas
                                if (responseContent.Trim('"').ToLower() == "true")
                                {
                                    // Covers a JSON string body whose quote characters make
                                    // bool.TryParse reject it. Anything else falls through to a
                                    // case-insensitive search for the word success.
                                    return true;
                                }
                                
                                // Si la respuesta contiene indicadores de éxito
                                return responseContent.Contains("success", StringComparison.OrdinalIgnoreCase);
                            }
                            else
                            {
                                // Log del error para debugging
                                var errorContent = await response.Content.ReadAsStringAsync();
                                System.Diagnostics.Debug.WriteLine($"License validation failed: {response.StatusCode} - {errorContent}");
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Log del error para debugging
                System.Diagnostics.Debug.WriteLine($"License validation error: {ex.Message}");
                // Network errors, timeouts and every other exception end here after a debug trace,
                // so callers see the same false as for a rejected key.
                return false;
            }
        }

        /// <summary>
        /// Serializes an anonymous object, so the body carries exactly three fields: licenseKey,
        /// machineId and a UTC timestamp in round-trip format. The timestamp is taken at call time,
        /// so two requests for the same key and machine still differ.
        /// </summary>
        private static string BuildJsonPayload(string licenseKey, string machineId)
        {
            var payload = new
            {
                licenseKey = licenseKey,
                machineId = machineId, 
                timestamp = DateTime.UtcNow.ToString("o") // ISO 8601 format
            };

            // The property names are already camel case, so the policy leaves them as written.
            // Unindented output keeps the body on one line.
            var options = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                WriteIndented = false
            };

            return JsonSerializer.Serialize(payload, options);
        }
    }
}
