// STAND-IN: sostituto locale dell'API REST remota della federazione (SDK.RootURL), che qui non si può
// raggiungere. Serve solo gli endpoint che SDK.cs chiama, calcolando ogni risposta dal proprio archivio
// JSON (data.json o il file di --data) e dalla richiesta. Non è il server reale.
//
// Avvio: dotnet run --project stubs/SportsApi -- --urls http://127.0.0.1:5080 [--data FILE]
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace SportsApi
{
	public static class SportsApiServer
	{
		public static void Main(string[] args)
		{
			Build(args).Run();
		}

		/// <summary>
		/// Costruisce il server dagli argomenti (--urls, --data); i test lo avviano in-process.
		/// </summary>
		public static WebApplication Build(string[] args)
		{
			WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
			string fileDati = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
			JsonElement dati = JsonDocument.Parse(File.ReadAllText(fileDati)).RootElement;
			ConcurrentDictionary<string, string> token = new ConcurrentDictionary<string, string>();

			IEnumerable<JsonElement> Lista(string nome) => dati.GetProperty(nome).EnumerateArray();

			WebApplication app = builder.Build();

			// Ogni endpoint tranne il login vuole un token valido nel parametro jwt
			app.Use(async (context, next) =>
			{
				if (context.Request.Path != "/api/login" && !token.ContainsKey(context.Request.Query["jwt"].ToString()))
				{
					context.Response.StatusCode = StatusCodes.Status401Unauthorized;
					return;
				}
				await next();
			});

			app.MapPost("/api/login", async (HttpRequest request) =>
			{
				IFormCollection form = await request.ReadFormAsync();
				string username = form["username"].ToString();
				if (!Lista("utentiApi").Any(u => Testo(u, "username") == username && Testo(u, "password") == form["password"].ToString()))
				{
					return Results.Unauthorized();
				}
				string nuovo = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
				token[nuovo] = username;
				return Results.Json(new { token = nuovo });
			});

			app.MapGet("/api/version_sciplus/{versione}", (string versione) =>
			{
				string ultima = dati.GetProperty("versioneSciPlus").GetString()!;
				bool esito = ConfrontaVersioni(versione, ultima) >= 0;
				string info = esito ? "Versione aggiornata" : "Versione non aggiornata: installare la " + ultima;
				return Results.Json(new[] { new { response = new { esito, info, versione_input = versione, versione_corretta = ultima }, status = 200 } });
			});

			app.MapPost("/api/verificaRegistrazioneUtente", (string? username, string? password) =>
			{
				JsonElement[] utente = Lista("utentiRegistrati").Where(u => Testo(u, "username") == username).ToArray();
				bool esito = utente.Length > 0 && Testo(utente[0], "password") == password;
				string info = utente.Length == 0 ? "Utente non registrato" : esito ? "Utente registrato" : "Password errata";
				return Results.Json(new[] { new { response = new { esito = esito ? "true" : "false", info } } });
			});

			app.MapGet("/api/stagione", () => Lista("stagioni"));

			app.MapGet("/api/discipline", () => Lista("discipline"));

			app.MapGet("/api/competizioni/{idStagione:int}", (int idStagione, int? idDisciplina, string? dataDa, string? dataA, int? limit, int? page) =>
			{
				IEnumerable<JsonElement> competizioni = Lista("competizioni").Where(c => Intero(c, "idStagione") == idStagione
					&& (idDisciplina == null || Intero(c, "idDisciplina") == idDisciplina)
					&& (dataDa == null || Data(Testo(c, "dataInizio")) >= Data(dataDa))
					&& (dataA == null || Data(Testo(c, "dataInizio")) <= Data(dataA)));
				return Pagina(competizioni, limit, page);
			});

			app.MapGet("/api/categorie", (int? idCompetizione) =>
			{
				if (idCompetizione == null)
				{
					return Lista("categorie");
				}
				List<int> idCategorie = Lista("competizioni").Where(c => Intero(c, "idCompetizione") == idCompetizione)
					.SelectMany(c => c.GetProperty("idCategorie").EnumerateArray().Select(id => id.GetInt32())).ToList();
				return Lista("categorie").Where(c => idCategorie.Contains(Intero(c, "idCategoria")));
			});

			app.MapGet("/api/categorie_stagione", (int? idStagione, string? siglaSettore) =>
				Lista("categorieStagione").Where(c => (idStagione == null || Intero(c, "idStagione") == idStagione)
					&& (siglaSettore == null || Testo(c, "siglaSettore") == siglaSettore)));

			app.MapGet("/api/sciplus/{idCompetizione:int}", (int idCompetizione) =>
				Lista("sciplus").Where(s => Intero(s, "MID") == idCompetizione));

			app.MapGet("/api/gare/{idStagione:int}", (int idStagione, int? idCompetizione, int? limit, int? page) =>
			{
				IEnumerable<JsonElement> gare = Lista("gare").Where(g => Intero(g, "idStagione") == idStagione
					&& (idCompetizione == null || Intero(g, "idCompetizione") == idCompetizione));
				return Pagina(gare, limit, page);
			});

			app.MapPost("/api/carica_matrix/{idCompetizione:int}", async (int idCompetizione, HttpRequest request) =>
			{
				if (!Lista("competizioni").Any(c => Intero(c, "idCompetizione") == idCompetizione))
				{
					return Results.NotFound("Competizione " + idCompetizione + " non trovata");
				}
				IFormFile? file = (await request.ReadFormAsync()).Files["file"];
				if (file == null)
				{
					return Results.BadRequest("Parte 'file' mancante");
				}
				MemoryStream contenuto = new MemoryStream();
				await file.CopyToAsync(contenuto);
				byte[] matrix = contenuto.ToArray();

				// Conservo il file ricevuto in una cartella sotto la temp di sistema
				string cartella = Path.Combine(Path.GetTempPath(), "SportsApiMatrix");
				Directory.CreateDirectory(cartella);
				await File.WriteAllBytesAsync(Path.Combine(cartella, idCompetizione + "_" + Path.GetFileName(file.FileName)), matrix);

				string testo = Encoding.UTF8.GetString(matrix);
				int righe = testo.Count(c => c == '\n') + (testo.Length > 0 && !testo.EndsWith('\n') ? 1 : 0);
				return Results.Text("Matrix competizione " + idCompetizione + ": file " + file.FileName + ", " + matrix.Length + " byte, " + righe + " righe");
			});

			return app;
		}

		static string? Testo(JsonElement elemento, string campo) => elemento.GetProperty(campo).GetString();

		// Con limit, la pagina page (da 1) di limit elementi; senza, l'elenco intero
		static IEnumerable<JsonElement> Pagina(IEnumerable<JsonElement> elenco, int? limit, int? page) =>
			limit is int righe ? elenco.Skip(((page ?? 1) - 1) * righe).Take(righe) : elenco;

		static int Intero(JsonElement elemento, string campo) => elemento.GetProperty(campo).GetInt32();

		static DateTime Data(string? data) => DateTime.ParseExact(data!, "dd/MM/yyyy", CultureInfo.InvariantCulture);

		// Confronto numerico parte per parte: "3.10" è più recente di "3.9"; una parte non numerica vale 0
		static int ConfrontaVersioni(string a, string b)
		{
			string[] pa = a.Split('.');
			string[] pb = b.Split('.');
			for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
			{
				int x = i < pa.Length && int.TryParse(pa[i], out int va) ? va : 0;
				int y = i < pb.Length && int.TryParse(pb[i], out int vb) ? vb : 0;
				if (x != y)
				{
					return x.CompareTo(y);
				}
			}
			return 0;
		}
	}
}
