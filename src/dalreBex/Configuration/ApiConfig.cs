namespace dalreBex.Configuration
{
    /// <summary>
    /// Where the licence server is. Here it points at the licence-server stand-in on this machine
    /// (stubs/LicenseServer), the same server the desktop program asks.
    /// </summary>
    public static class ApiConfig
    {
        public static string BaseUrl { get; set; } = "http://127.0.0.1:5080";

        public static class Endpoints
        {
            public const string License = "/api/Licenses";
        }

        public static string GetFullUrl(string endpoint) => BaseUrl.TrimEnd('/') + endpoint;
    }
}
