using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SDKComDALNERIA;
using Xunit;

namespace SDKComDALNERIA.Tests
{
	/// <summary>
	/// Un test per lavoro (shared/JOBS.md), attraverso l'SDK come lo usa un chiamante, contro i dati di data.json.
	/// </summary>
	[Collection("server")]
	public class JobsTests
	{
		readonly ServerStandIn server;

		public JobsTests(ServerStandIn server)
		{
			this.server = server;
		}

		[Fact]
		public void Login_DaUnToken_LogoutLoCancella_PasswordErrataFallisce()
		{
			// Built without NuovoSdk, so no Username or Password is preset and Login takes the
			// credentials as arguments.
			SDK sdk = new SDK { RootURL = server.Url };

			Assert.True(sdk.Login(ServerStandIn.Utente, ServerStandIn.Password));
			Assert.NotEqual("", sdk.JwtToken);
			Assert.Equal("", sdk.ExceptionLogin);

			sdk.Logout();
			Assert.Equal("", sdk.JwtToken);

			// A refused login must leave JwtToken empty and put the server's 401 into
			// ExceptionLogin with its time.
			Assert.False(sdk.Login(ServerStandIn.Utente, "sbagliata"));
			Assert.Equal("", sdk.JwtToken);
			Assert.Contains("401", sdk.ExceptionLogin);
			Assert.NotEqual("", sdk.ExceptionLoginDateTime);
		}

		[Fact]
		public void CheckVersioneDLL_PropriaVersione_PiuNuova_Malformata()
		{
			SDK sdk = new SDK();

			Assert.True(sdk.CheckVersioneDLL(sdk.VersioneDLL));
			Assert.True(sdk.CheckVersioneDLL(sdk.VersioneDLL_Major, sdk.VersioneDLL_MajorRevision, sdk.VersioneDLL_Minor, sdk.VersioneDLL_MinorRevision));
			Assert.True(sdk.CheckVersioneDLL((sdk.VersioneDLL_Major - 1) + ".9.9.9"));
			Assert.False(sdk.CheckVersioneDLL((sdk.VersioneDLL_Major + 1) + ".0.0.0"));
			Version v = new Version(sdk.VersioneDLL);
			Assert.False(sdk.CheckVersioneDLL(v.Major + "." + v.Minor + "." + (v.Build + 1) + ".0"));
			Assert.False(sdk.CheckVersioneDLL("1.0"));
		}

		[Fact]
		public void CheckConnection_SondaEHostLocali_HostIrrisolvibile()
		{
			SDK sdk = new SDK { RootURL = server.Url, IndirizzoCheckInternet = "127.0.0.1" };

			Assert.True(sdk.CheckConnection("localhost"));
			Assert.Equal("", sdk.ExceptionCheckConnection);
			Assert.Equal("", sdk.ExceptionCheckConnectionDateTime);

			// Oltre 255 caratteri: il nome non si risolve, e nessun DNS viene interrogato
			Assert.True(sdk.Login(ServerStandIn.Utente, ServerStandIn.Password));
			string token = sdk.JwtToken;
			// The failed check must not touch the token from the login just before, as the last
			// assertion shows.
			Assert.False(sdk.CheckConnection(new string('x', 300) + ".invalid"));
			Assert.NotEqual("", sdk.ExceptionCheckConnection);
			Assert.NotEqual("", sdk.ExceptionCheckConnectionDateTime);
			// Il login resta valido
			Assert.Equal(token, sdk.JwtToken);
		}

		[Fact]
		public void CheckVersioneSciPlus_UltimaEPrecedente()
		{
			SDK sdk = server.NuovoSdk();

			// The stub compares versions part by part as numbers, so "4.2.9" against "4.2.10"
			// compares 9 with 10 and is older, whereas a plain string compare would rank it newer.
			// The job still returns true: the call worked and the answer is in
			// EsitoVersioneSciPlus.
			Assert.True(sdk.CheckVersioneSciPlus("4.2.10"));
			Assert.True(sdk.EsitoVersioneSciPlus.esito);
			Assert.Equal("4.2.10", sdk.EsitoVersioneSciPlus.versione_input);

			Assert.True(sdk.CheckVersioneSciPlus("4.2.9"));
			Assert.False(sdk.EsitoVersioneSciPlus.esito);
			Assert.Equal("4.2.10", sdk.EsitoVersioneSciPlus.versione_corretta);
			Assert.Equal("", sdk.ExceptionCheckVersioneSciPlus);
		}

		[Fact]
		public void VerificaRegistrazioneUtente_CoppiaRegistrata_PasswordErrata()
		{
			SDK sdk = server.NuovoSdk();

			// La password con '#' arriva intera solo se l'SDK la codifica nella query
			Assert.True(sdk.VerificaRegistrazioneUtente("giulia.bianchi", "Pista#7"));
			Assert.Equal("true", sdk.EsitoVerificaRegistrazioneUtente.esito);
			Assert.Equal("Utente registrato", sdk.EsitoVerificaRegistrazioneUtente.info);

			// A wrong password is still a successful call: esito comes back as the string "false"
			// and info gives the reason.
			Assert.True(sdk.VerificaRegistrazioneUtente("giulia.bianchi", "Pista"));
			Assert.Equal("false", sdk.EsitoVerificaRegistrazioneUtente.esito);
			Assert.Equal("Password errata", sdk.EsitoVerificaRegistrazioneUtente.info);
		}

		[Fact]
		public void GetStagioni_SenzaToken_FaIlLoginEOrdina()
		{
			SDK sdk = server.NuovoSdk();

			// NuovoSdk sets no token, so GetStagioni must log in on its own before reading; an
			// index past the end gives null rather than throwing.
			Assert.True(sdk.GetStagioni());
			Assert.NotEqual("", sdk.JwtToken);
			Assert.Equal(2, sdk.StagioniCount);
			Assert.Equal("2024/2025", sdk.GetStagione(0).stagione);
			Assert.Equal(2025, sdk.GetStagione(0).id);
			Assert.Equal("2025/2026", sdk.GetStagione(1).stagione);
			Assert.Null(sdk.GetStagione(2));
		}

		[Fact]
		public void GetDiscipline_OrdinatePerNome()
		{
			SDK sdk = server.NuovoSdk();

			Assert.True(sdk.GetDiscipline());
			// Disciplines are expected in alphabetical order whatever order the server sends, and
			// the first one, Biathlon, carries id 2.
			Assert.Equal(new[] { "Biathlon", "Sci Alpino", "Sci di Fondo" }, Enumerable.Range(0, sdk.DisciplineCount).Select(i => sdk.GetDisciplina(i).disciplina));
			Assert.Equal(2, sdk.GetDisciplina(0).idDisciplina);
		}

		/// <summary>
		/// Collects competition ids in the order the SDK keeps them, so the assertions check order
		/// as well as content.
		/// </summary>
		static int[] IdCompetizioni(SDK sdk)
		{
			return Enumerable.Range(0, sdk.CompetizioniCount).Select(i => sdk.GetCompetizione(i).idCompetizione).ToArray();
		}

		[Fact]
		public void GetCompetizioni_FiltriEOrdinePerDataPoiId()
		{
			SDK sdk = server.NuovoSdk();

			// 102 e 103 partono lo stesso giorno: decide l'id
			Assert.True(sdk.GetCompetizioni(2025));
			Assert.Equal(new[] { 101, 102, 103, 104, 105 }, IdCompetizioni(sdk));
			Assert.Equal("Gran Premio Giovani", sdk.GetCompetizione(2).nome);

			// The second argument filters by discipline; at 467 and 474 a 0 is expected to mean
			// every discipline.
			Assert.True(sdk.GetCompetizioni(2025, 1));
			Assert.Equal(new[] { 103, 104 }, IdCompetizioni(sdk));

			// The stub keeps competitions whose dataInizio falls between the two dates with both
			// ends included, so January gives 102 and 103.
			Assert.True(sdk.GetCompetizioni(2025, 0, "01/01/2025", "31/01/2025"));
			Assert.Equal(new[] { 102, 103 }, IdCompetizioni(sdk));

			// Only the start date is given here, so everything from 1 February onward for
			// discipline 3 is kept.
			Assert.True(sdk.GetCompetizioni(2025, 3, "01/02/2025"));
			Assert.Equal(new[] { 105 }, IdCompetizioni(sdk));

			// Una data in altro formato non è inviata, e il filtro cade
			Assert.True(sdk.GetCompetizioni(2025, 0, "2025-01-01"));
			Assert.Equal(5, sdk.CompetizioniCount);
		}

		[Fact]
		public void GetCompetizioni_OltreCentoLeggeTutteLePagine()
		{
			// Competition i starts i days before 31/12/2025, so id 1 is on 30/12/2025 and id 250
			// on 25/04/2025. Sorting by date therefore gives ids 250 down to 1, hence the reversed
			// range, and all 250 must come back.
			StringBuilder json = new StringBuilder("\"competizioni\": [");
			for (int i = 1; i <= 250; i++)
			{
				DateTime data = new DateTime(2025, 12, 31).AddDays(-i);
				json.Append((i > 1 ? "," : "") + "{\"idStagione\": 2025, \"idCompetizione\": " + i + ", \"dataInizio\": \"" + data.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\"}");
			}
			using (ServerStandIn grande = ServerStandIn.ConDati(json.Append("]").ToString()))
			{
				SDK sdk = grande.NuovoSdk();

				Assert.True(sdk.GetCompetizioni(2025));
				Assert.Equal(Enumerable.Range(1, 250).Reverse(), IdCompetizioni(sdk));
			}
		}

		[Fact]
		public void GetCategorie_TutteEDiUnaCompetizione()
		{
			SDK sdk = server.NuovoSdk();

			Assert.True(sdk.GetCategorie());
			Assert.Equal(4, sdk.CategorieCount);

			Assert.True(sdk.GetCategorie(103));
			// For competition 103 the stub keeps the categories listed in its idCategorie, in
			// archive order; the second one, Allievi, is checked for its age and year fields.
			Assert.Equal(new[] { "Ragazzi", "Allievi" }, Enumerable.Range(0, sdk.CategorieCount).Select(i => sdk.GetCategoria(i).categoria));
			Assert.Equal(14, sdk.GetCategoria(1).EtaMin);
			Assert.Equal(2010, sdk.GetCategoria(1).AnnoInizio);
		}

		[Fact]
		public void GetCategorieStagione_PerStagioneEPerSettore()
		{
			SDK sdk = server.NuovoSdk();

			Assert.True(sdk.GetCategorieStagione(2025));
			Assert.Equal(3, sdk.CategorieStagioneCount);
			Assert.Equal("2024/2025", sdk.GetCategoriaStagione(0).Stagione);

			// The stub matches siglaSettore exactly, so the two rows expected here come back only
			// if the padded " FO " reaches it as FO.
			Assert.True(sdk.GetCategorieStagione(2026, " FO "));
			Assert.Equal(new[] { "ALF", "GIM" }, Enumerable.Range(0, sdk.CategorieStagioneCount).Select(i => sdk.GetCategoriaStagione(i).CodiceCategoria));
			Assert.Equal(16, sdk.GetCategoriaStagione(1).EtaMin);
		}

		[Fact]
		public void ExecSciPlus_GareCollegateOrdineRighe_RimozioneEPulizia()
		{
			SDK sdk = server.NuovoSdk();

			// SciPlus results are kept per season and competition pair, so 104, not loaded yet,
			// still counts 0.
			Assert.True(sdk.ExecSciPlus(2025, 103));
			Assert.Equal(2, sdk.SciPlus.CompetizioniCount(2025, 103));
			Assert.Equal(0, sdk.SciPlus.CompetizioniCount(2025, 104));

			// In archivio la 5002 viene prima; l'SDK ordina per data di gara
			CompetizioneSciPlus prima = sdk.SciPlus.GetCompetizione(2025, 103, 0);
			CompetizioneSciPlus seconda = sdk.SciPlus.GetCompetizione(2025, 103, 1);
			// ScheduleID comes from the sciplus row, while IDGara and Progressivo come from the
			// linked gare rows.
			Assert.Equal(new[] { 5001, 9001, 1, 2025 }, new[] { prima.ScheduleID, prima.IDGara, prima.Progressivo, prima.IDStagione });
			Assert.Equal(new[] { 5002, 9002, 2 }, new[] { seconda.ScheduleID, seconda.IDGara, seconda.Progressivo });
			Assert.Equal("Dolonne", prima.Località);
			Assert.Equal("Allievi", prima.GetCategoria(0).categoria);
			Assert.Equal("6190002", prima.GetIscritto(0).FisCode);

			string riga = prima.AsString(";");
			Assert.StartsWith("103;5001;2024/2025;Regionale;AL;CRM;", riga);
			Assert.Contains(";12/01/2025 00:00;AL0001;", riga);
			Assert.Contains(";ALM;Allievi / Ragazzi;", riga);
			Assert.EndsWith(";AO01;Sci Club Courmayeur;ASIVA;9001;1;2025", riga);
			Assert.Contains(";RAM|RAF;Ragazzi;", seconda.AsString(";"));
			// Il secondo organizzatore aggiunge tre campi
			Assert.Equal(riga.Split(';').Length + 3, seconda.AsString(";").Split(';').Length);

			string[] iscritti = prima.IscrittiAsString(";").ToArray();
			Assert.Equal(2, iscritti.Length);
			Assert.StartsWith("103;5001;2024/2025;12/01/2025 00:00;AL;IND;ALM;Allievi / Ragazzi;GS;Online;AL0001;CAL-5001;A3456;Marco;Gallo;", iscritti[0]);
			// Il separatore dentro un valore diventa uno spazio, e i campi restano al loro posto
			Assert.Contains(";Sci Club Aosta  Valle;", iscritti[1]);
			Assert.EndsWith(";AOC;;;31.05;A;AO", iscritti[1]);
			// Both rows must have the same number of fields, even though the second one contains
			// the separator inside a value.
			Assert.Equal(iscritti[0].Split(';').Length, iscritti[1].Split(';').Length);

			// Removing one pair clears only that pair; ClearAllCompetizioni at 565 then empties
			// what remains.
			sdk.SciPlus.RemoveCompetizione(2025, 103);
			Assert.Equal(0, sdk.SciPlus.CompetizioniCount(2025, 103));

			Assert.True(sdk.ExecSciPlus(2025, 104));
			Assert.Equal(1, sdk.SciPlus.CompetizioniCount(2025, 104));
			Assert.Equal(9101, sdk.SciPlus.GetCompetizione(2025, 104, 0).IDGara);
			sdk.SciPlus.ClearAllCompetizioni();
			Assert.Equal(0, sdk.SciPlus.CompetizioniCount(2025, 104));
		}

		[Fact]
		public void ExecSciPlus_OltreCentoGareLeggeTutteLePagine()
		{
			// Race i is dated i days after 01/01/2025 and gets IDGara 1000+i, so date order must
			// give 1001 to 1150 with none missing.
			StringBuilder sciplus = new StringBuilder();
			StringBuilder gare = new StringBuilder();
			for (int i = 1; i <= 150; i++)
			{
				string data = new DateTime(2025, 1, 1).AddDays(i).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
				sciplus.Append((i > 1 ? "," : "") + "{\"MID\": 1, \"ScheduleID\": " + i + ", \"DataGara\": \"" + data + "\"}");
				gare.Append((i > 1 ? "," : "") + "{\"eventoID\": " + i + ", \"idStagione\": 2025, \"idCompetizione\": 1, \"idGara\": " + (1000 + i) + ", \"progressivo\": " + i + ", \"dataGara\": \"" + data + "\"}");
			}
			using (ServerStandIn grande = ServerStandIn.ConDati("\"sciplus\": [" + sciplus + "], \"gare\": [" + gare + "]"))
			{
				SDK sdk = grande.NuovoSdk();

				Assert.True(sdk.ExecSciPlus(2025, 1));
				Assert.Equal(Enumerable.Range(1001, 150), Enumerable.Range(0, 150).Select(i => sdk.SciPlus.GetCompetizione(2025, 1, i).IDGara));
			}
		}

		[Fact]
		public void ExecCaricaMatrix_TestoByteFile_FileMancante()
		{
			SDK sdk = server.NuovoSdk();

			// The text is two 7-byte lines, each ending in a newline: 16 bytes, and 2 lines since
			// the text ends with a newline.
			Assert.True(sdk.ExecCaricaMatrix(103, "riga1;A\nriga2;B\n"));
			Assert.Contains("competizione 103", sdk.ResultCaricaMatrix);
			Assert.Contains("16 byte, 2 righe", sdk.ResultCaricaMatrix);

			Assert.True(sdk.ExecCaricaMatrix(104, new byte[] { 0, 1, 2 }));
			Assert.Contains("3 byte", sdk.ResultCaricaMatrix);

			// The temp file is deleted after the upload, so the same path then exercises the
			// missing-file error and its exact message.
			string file = Path.GetTempFileName();
			// "a;b\nc;d" is 7 bytes with one newline; the last line has no newline, so the stub
			// counts it as a second line.
			File.WriteAllText(file, "a;b\nc;d");
			Assert.True(sdk.ExecCaricaMatrixDaFile(103, file));
			Assert.Contains("7 byte, 2 righe", sdk.ResultCaricaMatrix);
			Assert.Equal("", sdk.ExceptionCaricaMatrix);
			File.Delete(file);

			Assert.False(sdk.ExecCaricaMatrixDaFile(103, file));
			Assert.Equal("File '" + file + "' not exist.", sdk.ExceptionCaricaMatrix);
			Assert.NotEqual("", sdk.ExceptionCaricaMatrixDateTime);
		}
	}
}
