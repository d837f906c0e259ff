using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using SDKComDALNERIA;
using SportsApi;
using Xunit;

namespace SDKComDALNERIA.Tests
{
	/// <summary>
	/// Avvia in-process il server stand-in di stubs/SportsApi su 127.0.0.1, porta libera.
	/// </summary>
	public sealed class ServerStandIn : IDisposable
	{
		public const string Utente = "sdk_demo";
		public const string Password = "Demo2026!";

		readonly WebApplication app;

		public string Url { get; }

		public ServerStandIn() : this(Path.Combine(AppContext.BaseDirectory, "data.json"))
		{
		}

		/// <summary>
		/// Un secondo server con un archivio scritto dal test: l'utente API più gli elenchi dati, come "\"gare\": [...]".
		/// </summary>
		internal static ServerStandIn ConDati(string elenchi)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "{\"utentiApi\": [{\"username\": \"" + Utente + "\", \"password\": \"" + Password + "\"}], " + elenchi + "}");
			ServerStandIn server = new ServerStandIn(file);
			File.Delete(file);
			return server;
		}

		ServerStandIn(string fileDati)
		{
			app = SportsApiServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--data", fileDati });
			app.StartAsync().GetAwaiter().GetResult();
			Url = app.Urls.First();
		}

		/// <summary>
		/// Un SDK come lo prepara un chiamante: RootURL e credenziali, senza token.
		/// </summary>
		public SDK NuovoSdk()
		{
			return new SDK { RootURL = Url, Username = Utente, Password = Password };
		}

		public void Dispose()
		{
			app.StopAsync().GetAwaiter().GetResult();
		}
	}

	[CollectionDefinition("server")]
	public class ServerCollection : ICollectionFixture<ServerStandIn>
	{
	}
}
