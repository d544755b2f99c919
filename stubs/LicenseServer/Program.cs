// Stand-in for the licence server that both programs ask (POST /api/Licenses). The real server
// cannot be had here; this one listens on this machine only, prints each request it gets and
// refuses every key: it always answers "false". It makes no keys and knows none.
// Usage: dotnet run --project stubs/LicenseServer [prefix], prefix defaulting to http://127.0.0.1:5080/
using System.Net;
using System.Text;

string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
using var listener = new HttpListener();
listener.Prefixes.Add(prefix);
listener.Start();
Console.WriteLine($"Licence-server stand-in listening on {prefix}");

while (true)
{
    var context = await listener.GetContextAsync();
    using var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8);
    string body = await reader.ReadToEndAsync();
    Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url?.AbsolutePath} {body}");

    bool known = context.Request.HttpMethod == "POST" && context.Request.Url?.AbsolutePath == "/api/Licenses";
    context.Response.StatusCode = known ? 200 : 404;
    byte[] answer = Encoding.UTF8.GetBytes(known ? "false" : "");
    context.Response.ContentType = "text/plain";
    await context.Response.OutputStream.WriteAsync(answer);
    context.Response.Close();
}
