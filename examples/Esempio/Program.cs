// Esempio d'uso dello SDK contro il server stand-in di stubs/SportsApi.
// Argomenti: RootURL username password (predefiniti: il server stand-in e il suo utente API).
using System;
using SDKComDALNERIA;

namespace Esempio
{
	class Program
	{
		static int Main(string[] args)
		{
			SDK sdk = new SDK();
			sdk.RootURL = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";

			// Each job returns false on failure and leaves its reason in its Exception property,
			// so every check prints that text and exits with code 1.
			if (!sdk.Login(args.Length > 1 ? args[1] : "sdk_demo", args.Length > 2 ? args[2] : "Demo2026!"))
			{
				Console.WriteLine("Login fallito: " + sdk.ExceptionLogin);
				return 1;
			}

			if (!sdk.GetStagioni())
			{
				Console.WriteLine("Stagioni non lette: " + sdk.ExceptionStagioni);
				return 1;
			}
			Console.WriteLine("Stagioni:");
			for (int i = 0; i < sdk.StagioniCount; i++)
			{
				Console.WriteLine("  " + sdk.GetStagione(i).id + " " + sdk.GetStagione(i).stagione);
			}

			int stagione = sdk.GetStagione(0).id;
			if (!sdk.GetCompetizioni(stagione))
			{
				Console.WriteLine("Competizioni non lette: " + sdk.ExceptionCompetizioni);
				return 1;
			}
			Console.WriteLine("Competizioni della stagione " + stagione + ":");
			for (int i = 0; i < sdk.CompetizioniCount; i++)
			{
				Competizione competizione = sdk.GetCompetizione(i);
				Console.WriteLine("  " + competizione.idCompetizione + " " + competizione.dataInizio + " " + competizione.disciplina + " - " + competizione.nome);
			}

			// SciPlus della prima competizione che ne ha
			for (int i = 0; i < sdk.CompetizioniCount; i++)
			{
				int idCompetizione = sdk.GetCompetizione(i).idCompetizione;
				// ExecSciPlus runs competition by competition until one yields rows; a failure on
				// any of them ends the program, even if a later competition has data.
				if (!sdk.ExecSciPlus(stagione, idCompetizione))
				{
					Console.WriteLine("SciPlus non letto: " + sdk.ExceptionSciPlus);
					return 1;
				}
				if (sdk.SciPlus.CompetizioniCount(stagione, idCompetizione) > 0)
				{
					Console.WriteLine("SciPlus della competizione " + idCompetizione + ":");
					for (int j = 0; j < sdk.SciPlus.CompetizioniCount(stagione, idCompetizione); j++)
					{
						CompetizioneSciPlus gara = sdk.SciPlus.GetCompetizione(stagione, idCompetizione, j);
						Console.WriteLine(gara.AsString(";"));
						foreach (string iscritto in gara.IscrittiAsString(";"))
						{
							Console.WriteLine("  " + iscritto);
						}
					}
					// Only the first competition that has SciPlus rows is printed.
					break;
				}
			}

			// Logout is reached only on the success path; the early returns exit without calling
			// it.
			sdk.Logout();
			return 0;
		}
	}
}
