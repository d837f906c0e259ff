/*
 * Checks that SDK jobs signal failure with a false result and a text in their Exception property,
 * against the in-process server shared by the server collection: a login refused for a wrong
 * password, a token the server never issued, and an unknown competition id.
 */
using SDKComDALNERIA;
using Xunit;

namespace SDKComDALNERIA.Tests
{
	/// <summary>
	/// I percorsi d'errore su cui poggiano i lavori: login mancato, token non valido, competizione sconosciuta.
	/// </summary>
	[Collection("server")]
	public class ErroriTests
	{
		/// <summary>
		/// xUnit injects the collection fixture here, so every class in the collection shares one
		/// running server, while each test builds its own SDK.
		/// </summary>
		readonly ServerStandIn server;

		public ErroriTests(ServerStandIn server)
		{
			this.server = server;
		}

		[Fact]
		public void LoginFallito_IlLavoroNonParteELoDice()
		{
			SDK sdk = server.NuovoSdk();
			// No token is set, so GetStagioni must log in first; with this password the login
			// fails and the job reports the text naming the stagione request.
			sdk.Password = "sbagliata";

			Assert.False(sdk.GetStagioni());
			Assert.Equal("JWT Token not set, unable to proceed with request stagione", sdk.ExceptionStagioni);
			Assert.NotEqual("", sdk.ExceptionStagioniDateTime);

			// La verifica registrazione riporta l'errore del login
			Assert.False(sdk.VerificaRegistrazioneUtente("giulia.bianchi", "Pista#7"));
			Assert.Equal(sdk.ExceptionLogin, sdk.ExceptionVerificaRegistrazioneUtente);
			Assert.Contains("401", sdk.ExceptionVerificaRegistrazioneUtente);
		}

		[Fact]
		public void TokenNonValido_OgniLavoroRestituisceFalseConIlSuoTesto()
		{
			SDK sdk = server.NuovoSdk();
			// The server's middleware accepts only tokens it issued at login, so each request
			// below is answered with 401.
			sdk.JwtToken = "scaduto";

			Assert.False(sdk.CheckVersioneSciPlus("4.2.10"));
			Assert.Contains("401", sdk.ExceptionCheckVersioneSciPlus);
			Assert.Null(sdk.EsitoVersioneSciPlus);

			// Set again so the following calls also start from the rejected token, whatever the
			// first call left in JwtToken.
			sdk.JwtToken = "scaduto";
			Assert.False(sdk.VerificaRegistrazioneUtente("mario.rossi", "Neve2025"));
			Assert.Contains("401", sdk.ExceptionVerificaRegistrazioneUtente);
			Assert.False(sdk.GetDiscipline());
			Assert.Contains("401", sdk.ExceptionDiscipline);
			Assert.False(sdk.GetCompetizioni(2025));
			Assert.Contains("401", sdk.ExceptionCompetizioni);
			Assert.Equal(0, sdk.CompetizioniCount);
			Assert.False(sdk.GetCategorie());
			Assert.Contains("401", sdk.ExceptionCategorie);
			Assert.False(sdk.GetCategorieStagione(2025));
			Assert.Contains("401", sdk.ExceptionCategorieStagione);
			Assert.False(sdk.ExecSciPlus(2025, 103));
			Assert.Contains("401", sdk.ExceptionSciPlus);
			Assert.False(sdk.ExecCaricaMatrix(103, "riga"));
			Assert.Contains("401", sdk.ExceptionCaricaMatrix);
			Assert.Equal("", sdk.ResultCaricaMatrix);
		}

		[Fact]
		public void CaricaMatrix_CompetizioneSconosciuta()
		{
			SDK sdk = server.NuovoSdk();

			// 999 is not among the archive's competitions, so the server answers 404 before it
			// looks for the file part.
			Assert.False(sdk.ExecCaricaMatrix(999, "riga"));
			Assert.Contains("404", sdk.ExceptionCaricaMatrix);
			Assert.NotEqual("", sdk.ExceptionCaricaMatrixDateTime);
		}
	}
}
