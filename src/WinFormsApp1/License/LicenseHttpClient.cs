/*
 * Posts a license key and machine ID as JSON to the server's /api/Licenses endpoint and turns the
 * reply into a yes or no answer. The base address comes from the ApiBasePath app setting and is
 * read once, when the class is first used.
 */
using System.Configuration;
using System.Diagnostics;
using System.Text;
using System.Text.Json;

namespace WinFormsApp1.License
{
    internal class LicenseHttpClient
    {
        private static readonly Uri ApiBasePath = new(ConfigurationManager.AppSettings["ApiBasePath"] ?? "");

        public static async Task<bool> ValidateLicense(string licenseKey, string machineId)
        {
            // Send to server
            // Server sends back a response with the validation result
            string requestUri = BuildUriPath("/api/Licenses");
            string json = BuildJsonPayload(licenseKey, machineId);

            Debug.WriteLine($"Requesting:\r\n{requestUri}");

            using HttpClient client = new();
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            using HttpResponseMessage response = await client.PostAsync(requestUri, content);

            Debug.WriteLine($"Response is: {response}");

            // A success status alone is not enough: the body must parse as a boolean, and
            // bool.Parse accepts only true or false, ignoring case and surrounding whitespace. Any
            // other body throws, which the controller's handler turns into false.
            if (response.IsSuccessStatusCode)
            {
                string responseContent = await response.Content.ReadAsStringAsync();

                bool result = bool.Parse(responseContent);
                Debug.WriteLine("Success: " + responseContent);

                return result;
            }
            else
            {
                Debug.WriteLine($"Error: {response.StatusCode} - {response.ReasonPhrase}");

                return false;
            }
        }

        private static string BuildJsonPayload(string licenseKey, string machineId)
        {
            // Serializes to an object such as {"licenseNumber":"ABC","machineId":"XYZ"}.
            var json = new Dictionary<string, string>
            {
                { "licenseNumber", licenseKey },
                { "machineId", machineId }
            };

            return JsonSerializer.Serialize(json);
        }

        private static string BuildUriPath(string path)
        {
            // Because path starts with a slash, it replaces any path already in ApiBasePath,
            // keeping only scheme, host and port.
            return new Uri(ApiBasePath, path).ToString();
        }
    }
}
