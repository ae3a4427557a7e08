// Stand-in for the ad server at http://ads.example/AdsServletMain: listens on 127.0.0.1 and serves the image files of a folder in turn.
// The game reaches it as the real one through the setting http_proxy=http://127.0.0.1:PORT.
// Usage: AdsServer [PORT [FOLDER]]   (defaults: 5080, the ads/ folder beside it: placeholder art)
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class AdsServer {

	public static WebApplication Start (string[] args) {
		string port = args.Length > 0 ? args[0] : "5080";
		string folder = args.Length > 1 ? args[1] : Path.Combine (AppContext.BaseDirectory, "ads");
		WebApplicationBuilder builder = WebApplication.CreateBuilder ();
		builder.Logging.ClearProviders ();
		WebApplication app = builder.Build ();
		app.Urls.Add ("http://127.0.0.1:" + port);
		int served = 0;
		app.Use (async (context, next) => {
			Console.WriteLine ("AdsServer " + context.Request.Method + " " + context.Request.Host + context.Request.Path + context.Request.QueryString);
			await next ();
		});
		app.MapGet ("/AdsServletMain", (HttpContext context) => {
			string[] files = Directory.GetFiles (folder);
			Array.Sort (files, StringComparer.Ordinal);
			if (files.Length == 0) {
				return Results.Text ("{\"ResconseStatus\":\"NoAds\"}", "application/json");
			}
			string file = Path.GetFileName (files[served++ % files.Length]);
			string host = "http://" + context.Request.Host;
			return Results.Text ("{\"ResconseStatus\":\"OK\",\"AdsImage\":\"" + host + "/ads/" + file + "\",\"ClickURL\":\"" + host + "/click/" + file
				+ "\",\"beacons\":[\"" + host + "/beacon/" + file + "\"]}", "application/json");
		});
		app.MapGet ("/ads/{file}", (string file) => Results.Bytes (File.ReadAllBytes (Path.Combine (folder, Path.GetFileName (file))), "application/octet-stream"));
		app.MapGet ("/beacon/{file}", () => Results.Ok ());
		app.MapGet ("/click/{file}", () => Results.Ok ());
		app.Start ();
		Console.WriteLine ("AdsServer listening on 127.0.0.1:" + port + ", serving " + folder);
		return app;
	}

	public static void Main (string[] args) {
		Start (args).WaitForShutdown ();
	}
}
