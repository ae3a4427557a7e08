using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Runs the example's levels as the program does, from a fresh start: the game's statics as at load, an empty world.
static class Game {

	public static StringWriter Log;

	static Dictionary<FieldInfo, object> initial;

	public static void Load (string level) {
		if (initial == null) {
			initial = typeof(GestureSwip).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where (f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.IsGenericTypeDefinition).ToDictionary (f => f, f => f.GetValue (null));
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial) {
			field.Key.SetValue (null, field.Value);
		}
		UnityEngine.Random.seed = 7;
		Log = new StringWriter ();
		Console.SetOut (Log);
		Host.Load (level);
	}

	public static void Frames (int count) { Host.Run (count.ToString ()); }

	public static void Play () {
		Frames (2);
		Host.Run ("play");
	}

	public static Transform Player { get { return GameObject.Find ("player1").transform; } }

	public static string Clip { get { return Player.GetComponent<Animation> ().playingClip; } }

	public static GameObject Find (string name) { return GameObject.Find (name); }

	public static float Advance (int frames) {
		float z = Player.position.z;
		Frames (frames);
		return (Player.position.z - z) / (frames * Host.Step);
	}
}

// The ad server stand-in on this machine, serving the files given, reached through http_proxy as the game does.
sealed class AdServer : IDisposable {

	static readonly int port = FreePort ();
	public static readonly string Placeholders = Path.Combine (AppContext.BaseDirectory, "ads");
	readonly WebApplication app;
	readonly string folder;

	[ModuleInitializer]
	internal static void PointProxy () {
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + port);
	}

	static int FreePort () {
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		int free = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop ();
		return free;
	}

	// Each file is a placeholder's name, or "NAME=TEXT" for a file of that text.
	public AdServer (params string[] files) {
		folder = Directory.CreateTempSubdirectory ().FullName;
		foreach (string file in files) {
			string[] parts = file.Split ('=');
			if (parts.Length > 1) {
				File.WriteAllText (Path.Combine (folder, parts[0]), parts[1]);
			} else {
				File.Copy (Path.Combine (Placeholders, file), Path.Combine (folder, file));
			}
		}
		app = AdsServer.Start (new[] { port.ToString (), folder });
	}

	// A server on the same place that answers the ad request with this text alone.
	public AdServer (string answer, bool _) {
		WebApplicationBuilder builder = WebApplication.CreateBuilder ();
		builder.Logging.ClearProviders ();
		app = builder.Build ();
		app.Urls.Add ("http://127.0.0.1:" + port);
		app.Use ((context, next) => {
			Console.WriteLine ("fake GET " + context.Request.Path);
			return next (context);
		});
		app.MapGet ("/AdsServletMain", () => answer);
		app.MapGet ("/ads/{file}", (string file) => Results.Bytes (File.ReadAllBytes (Path.Combine (Placeholders, file))));
		app.Start ();
	}

	public void Dispose () {
		app.StopAsync ().Wait ();
		if (folder != null) {
			Directory.Delete (folder, true);
		}
	}
}
