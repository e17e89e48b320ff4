// Stands in for the MiniGps web API: login, reportoilmonth and lastposition over data.json beside it,
// on the address that --urls gives (loopback only, e.g. http://127.0.0.1:5080).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

await MiniGpsServer.Create(args).RunAsync();

public static class MiniGpsServer
{
    public static WebApplication Create(string[] args)
    {
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
        var tokens = new ConcurrentDictionary<string, string>();
        var app = WebApplication.CreateBuilder(args).Build();
        app.MapPost("/webapi", async (HttpRequest request) =>
        {
            var body = await JsonNode.ParseAsync(request.Body);
            string action = request.Query["action"], token = request.Query["token"];
            if (action == "login")
            {
                var userName = (string)body["username"];
                if (userName != (string)data["username"] || (string)body["password"] != (string)data["password"])
                {
                    return Results.Json(new { status = 1, cause = "wrong user name or password" });
                }
                token = Guid.NewGuid().ToString("N");
                tokens[token] = userName;
                return Results.Json(new { status = 0, username = userName, token });
            }
            if (token == null || !tokens.ContainsKey(token))
            {
                return Results.Json(new { status = 2, cause = "unknown token" });
            }
            if (!(data[action] is JsonArray source))
            {
                return Results.Json(new { status = 3, cause = "unknown action" });
            }
            var asked = body["deviceids"].AsArray().Select(id => (string)id).ToList();
            var records = source.Where(r => asked.Contains((string)r["deviceid"])).Select(r => r.DeepClone());
            return Results.Json(new { status = 0, records = new JsonArray(records.ToArray()) });
        });
        return app;
    }
}
