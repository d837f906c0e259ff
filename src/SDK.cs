/*
 * Exposes to COM clients a client for a remote sports API. It logs in for a JWT token, calls the
 * API endpoints and keeps the last results and errors in fields that callers read back through
 * properties. Each request method follows the same path: it resets its cached result, calls
 * Login() if jwtToken is empty, sends the token with the request, deserializes the JSON with
 * Newtonsoft.Json and returns true only when the whole call succeeds. Request methods catch their
 * exceptions and store the message, with a dd/MM/yyyy HH:mm:ss:fff timestamp, in a pair of fields
 * kept per area; a later success clears the pair. One instance shares a single token, base URL and
 * timeout across all calls, so it behaves as one session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SDKComDALNERIA
{
	#region Structs

	/// <summary>
	/// The structs below are plain value types with auto-properties and no behaviour of their own,
	/// so assigning or returning one copies all its fields.
	/// </summary>
	public struct Sport
	{
		public int ID { get; set; }
		public int IDDalneria { get; set; }
		public string Desc { get; set; }
	}

	public struct Evento
	{
		public int IDDalneria { get; set; }
		public string Code { get; set; }
		public string Desc { get; set; }
	}

	public struct Tempo
	{
		public int minuti { get; set; }
		public int centesimi { get; set; }
		public int millesimi { get; set; }
	}

	public struct Punteggio
	{
		public int ID { get; set; }
		public string Desc { get; set; }
		public string Codice { get; set; }
		public double Valore { get; set; }
	}

	public struct Bandiera
	{
		public int ID { get; set; }
		public string Desc { get; set; }
		public string Cod_3L { get; set; }
		public string Immagine { get; set; }
	}

	public struct Sesso
	{
		public int ID { get; set; }
		public string Desc { get; set; }
		public string Cod_1L { get; set; }
	}

	public struct Genere
	{
		public int ID { get; set; }
		public string Desc { get; set; }
		public string Cod_3L { get; set; }
	}

	public struct Quota
	{
		public int ID { get; set; }
		public string Desc { get; set; }
	}

	public struct CategoriaSDK
	{
		public int ID { get; set; }
		public string Codice { get; set; }
		public string Desc { get; set; }
		public int IDEta { get; set; }
		public string EtaDa { get; set; }
		public string EtaA { get; set; }
		public int IDDisciplina { get; set; }
		public string SiglaDisciplina { get; set; }
		public string DescDisciplina { get; set; }
	}

	public struct PubKeyEsitoVerificaRegistrazioneUtente
	{
		public string ins { get; set; }
	}

	#endregion

	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach this class only through ISDK. The DispId on
	/// each member fixes its dispatch number for late-bound callers, so changing or reusing a
	/// number breaks compiled clients.
	/// </summary>
	[ComVisible(true)]
	[Guid("7884998B-0504-4CBE-9FF9-6BBAA9776188")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("SDKComDALNERIA.SDK")]
	public class SDK : ISDK
	{
		/// <summary>
		/// Outcome of the last CheckVersioneSciPlus call, set to null at the start of each call and
		/// left null when the call fails.
		/// </summary>
		EsitoVersione esitoVersioneSciPlus;
		/// <summary>
		/// Outcome of the last VerificaRegistrazioneUtente call, nulled at the start of each call
		/// like the field above.
		/// </summary>
		EsitoVerificaRegistrazioneUtente esitoVerificaRegistrazioneUtente;

		/// <summary>
		/// Results of the last successful list fetch in each area. Each fetch first replaces its
		/// list with a new empty one, so after a failure the matching Count reads 0 rather than the
		/// old data. Before any fetch the list is null, and the Count and index getters guard
		/// against that.
		/// </summary>
		List<Stagione> listaStagioni;
		List<Disciplina> listaDiscipline;
		List<Competizione> listaCompetizioni;
		List<Categoria> listaCategorie;
		List<CategoriaStagione> listaCategorieStagione;

		public SDK()
		{

		}

		#region Configurazione comune

		/// <summary>
		/// Base address that each endpoint path, such as "/api/login", is appended to, so a
		/// trailing slash here would produce a double slash in every URL.
		/// </summary>
		string rootURL = "https://online.sportsapi.example";
		[DispId(1)]
		public string RootURL
		{
			get { return rootURL; }
			set { rootURL = value; }
		}

		/// <summary>
		/// Timeout in seconds for every API request, multiplied by 1000 where it is set on an
		/// HttpWebRequest and passed as is to SDKWebClient.
		/// </summary>
		int apiRequestTimeoutInSeconds = 30;
		[DispId(172)]
		public int APIRequestTimeoutInSeconds
		{
			get { return apiRequestTimeoutInSeconds; }
			set { apiRequestTimeoutInSeconds = value; }
		}

		#endregion

		#region Gestione versione DLL Windows (non dello SDK...)

		/// <summary>
		/// Version of this DLL as read from its assembly metadata, in four-part
		/// "Major.Minor.Build.Revision" form.
		/// </summary>
		[DispId(176)]
		public string VersioneDLL
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		[DispId(196)]
		public int VersioneDLL_Major
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.Major;
			}
		}

		/// <summary>
		/// System.Version derives MajorRevision from the high 16 bits of Revision and MinorRevision
		/// from the low 16 bits; neither reads the Build part.
		/// </summary>
		[DispId(197)]
		public int VersioneDLL_MajorRevision
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.MajorRevision;
			}
		}

		[DispId(198)]
		public int VersioneDLL_Minor
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.Minor;
			}
		}

		[DispId(199)]
		public int VersioneDLL_MinorRevision
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.MinorRevision;
			}
		}

		[DispId(200)]
		public bool CheckVersioneDLL(int Major, int MajorRevision, int Minor, int MinorRevision)
		{
			Version v = Assembly.GetExecutingAssembly().GetName().Version;
			bool check = true;

			if (Major > v.Major)
			{
				check = false;
			}
			else if (Major == v.Major && MajorRevision > v.MajorRevision)
			{
				check = false;
			}
			else if (Major == v.Major && MajorRevision == v.MajorRevision && Minor > v.Minor)
			{
				check = false;
			}
			else if (Major == v.Major && MajorRevision == v.MajorRevision && Minor == v.Minor && MinorRevision > v.MinorRevision)
			{
				check = false;
			}

			return check;
		}

		[DispId(201)]
		public bool CheckVersioneDLL(string Version)
		{
			try
			{
				string[] split = Version.Split('.');
				int Major = Convert.ToInt32(split[0]);
				int Minor = Convert.ToInt32(split[1]);
				int Build = Convert.ToInt32(split[2]);
				int Revision = Convert.ToInt32(split[3]);

				return new Version(Major, Minor, Build, Revision) <= Assembly.GetExecutingAssembly().GetName().Version;
			}
			catch
			{
			}

			return false;
		}

		#endregion

		#region Check di connessione

		/// <summary>
		/// Outcome of the last CheckConnection call: empty after a call in which every ping
		/// succeeded, otherwise a description or exception message.
		/// </summary>
		string exceptionCheckConnection = "";
		[DispId(173)]
		public string ExceptionCheckConnection
		{
			get { return exceptionCheckConnection; }

		}

		string exceptionCheckConnectionDateTime = "";
		[DispId(174)]
		public string ExceptionCheckConnectionDateTime
		{
			get { return exceptionCheckConnectionDateTime; }
		}

		/// <summary>
		/// Host pinged first by CheckConnection to decide whether any network is reachable before
		/// the caller's own host is tried.
		/// </summary>
		string indirizzoCheckInternet = "google.com";
		[DispId(235)]
		public string IndirizzoCheckInternet
		{
			get { return indirizzoCheckInternet; }
			set { indirizzoCheckInternet = value; }
		}

		/// <summary>
		/// Pings IndirizzoCheckInternet, then Host if one is given, each with a 3000 ms timeout.
		/// The return value is true whenever the pings ran without throwing, even when a ping
		/// failed, so the result of the check must be read from ExceptionCheckConnection. Only an
		/// exception, such as an unresolvable name, makes it return false.
		/// </summary>
		[DispId(175)]
		public bool CheckConnection(string Host)
		{
			bool ret = false;

			try
			{
				// Controllo connessione di base
				Ping networkCheckInternet = new Ping();
				// If this first ping fails, Host is never tried and the error reports no internet
				// connection.
				PingReply replyCheckInternet = networkCheckInternet.Send(indirizzoCheckInternet, 3000);
				if (replyCheckInternet.Status == IPStatus.Success)
				{
					// Controllo host	
					if (Host != null && Host != "")
					{
						Ping networkCheckHost = new Ping();
						PingReply replyCheckHost = networkCheckHost.Send(Host, 3000);
						if (replyCheckHost.Status == IPStatus.Success)
						{
							ret = true;
							exceptionCheckConnection = "";
							exceptionCheckConnectionDateTime = "";
						}
						else
						{
							exceptionCheckConnection = "Unable to check connection with " + Host;
							exceptionCheckConnectionDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
							ret = true;
						}
					}
					else
					{
						ret = true;
						exceptionCheckConnection = "";
						exceptionCheckConnectionDateTime = "";
					}
				}
				else
				{
					exceptionCheckConnection = "Internet connection unavailable";
					exceptionCheckConnectionDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
					ret = true;
				}
			}
			catch (Exception ex)
			{
				exceptionCheckConnection = ex.Message;
				exceptionCheckConnectionDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region CheckVersioneSciPlus

		/// <summary>
		/// The caller's version string is appended to this path unescaped, as a single path
		/// segment.
		/// </summary>
		string checkVersioneSciPlusURL = "/api/version_sciplus";

		string exceptionCheckVersioneSciPlus = "";
		[DispId(192)]
		public string ExceptionCheckVersioneSciPlus
		{
			get { return exceptionCheckVersioneSciPlus; }
		}

		string exceptionCheckVersioneSciPlusDateTime = "";
		[DispId(193)]
		public string ExceptionCheckVersioneSciPlusDateTime
		{
			get { return exceptionCheckVersioneSciPlusDateTime; }
		}

		[DispId(195)]
		public EsitoVersione EsitoVersioneSciPlus
		{
			get { return esitoVersioneSciPlus; }
		}

		/// <summary>
		/// Asks the API whether the given SciPlus version is accepted and stores the first
		/// element's response in EsitoVersioneSciPlus.
		/// </summary>
		[DispId(194)]
		public bool CheckVersioneSciPlus(string VersioneSciPlus)
		{
			bool ret = false;

			try
			{

				esitoVersioneSciPlus = null;

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					SDKWebClient wc = new SDKWebClient(apiRequestTimeoutInSeconds);
					wc.QueryString.Add("jwt", jwtToken);
					string getResponse = wc.DownloadString(rootURL + checkVersioneSciPlusURL + "/" + VersioneSciPlus);

					// Deserializzazione Json
					esitoVersioneSciPlus = JsonConvert.DeserializeObject<List<RispostaEsitoVersione>>(getResponse)[0].response;

					exceptionCheckVersioneSciPlus = "";
					exceptionCheckVersioneSciPlusDateTime = "";

					ret = true;

				}
				else
				{
					exceptionCheckVersioneSciPlus = "JWT Token not set, unable to proceed with request sciplus";
					exceptionCheckVersioneSciPlusDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				// Any failure in this method also clears the token, so the next request performs a
				// fresh login.
				jwtToken = "";
				exceptionCheckVersioneSciPlus = ex.Message;
				exceptionCheckVersioneSciPlusDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region VerificaRegistrazioneUtente

		string verificaRegistrazioneUtenteURL = "/api/verificaRegistrazioneUtente";

		string exceptionVerificaRegistrazioneUtente = "";
		[DispId(210)]
		public string ExceptionVerificaRegistrazioneUtente
		{
			get { return exceptionVerificaRegistrazioneUtente; }
		}

		string exceptionVerificaRegistrazioneUtenteDateTime = "";
		[DispId(211)]
		public string ExceptionVerificaRegistrazioneUtenteDateTime
		{
			get { return exceptionVerificaRegistrazioneUtenteDateTime; }
		}

		[DispId(212)]
		public EsitoVerificaRegistrazioneUtente EsitoVerificaRegistrazioneUtente
		{
			get { return esitoVerificaRegistrazioneUtente; }
		}

		/// <summary>
		/// Sends the username and password to be checked as escaped query parameters of a POST with
		/// an empty body; null values are sent as empty strings. Unlike CheckVersioneSciPlus, a
		/// failure here leaves jwtToken as it is.
		/// </summary>
		[DispId(213)]
		public bool VerificaRegistrazioneUtente(string VerificaUsername, string VerificaPassword)
		{
			bool ret = false;

			try
			{

				esitoVerificaRegistrazioneUtente = null;

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(rootURL + verificaRegistrazioneUtenteURL + "?jwt=" + jwtToken + "&username=" + Uri.EscapeDataString(VerificaUsername ?? "") + "&password=" + Uri.EscapeDataString(VerificaPassword ?? ""));
					request.Method = "POST";
					request.Timeout = apiRequestTimeoutInSeconds * 1000;
					// ContentLength must be set to 0 explicitly for a POST that writes no body;
					// otherwise GetResponse expects a request stream to be written.
					request.ContentLength = 0;

					// Attendo la risposta
					HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
					StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
					string getResponse = streamReader.ReadToEnd();
					httpResponse.Close();

					// Deserializzazione Json
					esitoVerificaRegistrazioneUtente = JsonConvert.DeserializeObject<List<RispostaEsitoVerificaRegistrazioneUtente>>(getResponse)[0].response;

					exceptionVerificaRegistrazioneUtente = "";
					exceptionVerificaRegistrazioneUtenteDateTime = "";

					ret = true;

				}
				else
				{
					// When the automatic login has just failed, its own error and timestamp are
					// copied here, so the caller sees why there is no token.
					if (exceptionLogin != "")
					{
						exceptionVerificaRegistrazioneUtente = exceptionLogin;
						exceptionVerificaRegistrazioneUtenteDateTime = exceptionLoginDateTime;
					}
					else
					{
						exceptionVerificaRegistrazioneUtente = "JWT Token not set, unable to proceed with request sciplus";
						exceptionVerificaRegistrazioneUtenteDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
					}
				}

			}
			catch (Exception ex)
			{
				exceptionVerificaRegistrazioneUtente = ex.Message;
				exceptionVerificaRegistrazioneUtenteDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region Login

		string loginURL = "/api/login";

		/// <summary>
		/// Credentials used by Login(); Login(string, string) overwrites them before logging in.
		/// </summary>
		string username = "YOUR_API_USERNAME";
		[DispId(2)]
		public string Username
		{
			get { return username; }
			set { username = value; }
		}
		string password = "YOUR_API_PASSWORD";
		[DispId(3)]
		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		/// <summary>
		/// Empty string means "not logged in", and every request method tests for exactly "".
		/// Setting a token here makes the next request use it without calling the login endpoint.
		/// </summary>
		string jwtToken = "";
		[DispId(4)]
		public string JwtToken
		{
			get
			{
				return jwtToken;
			}
			set
			{
				jwtToken = value;
			}
		}

		string exceptionLogin = "";
		[DispId(5)]
		public string ExceptionLogin
		{
			get { return exceptionLogin; }
		}

		string exceptionLoginDateTime = "";
		[DispId(6)]
		public string ExceptionLoginDateTime
		{
			get { return exceptionLoginDateTime; }
		}

		/// <summary>
		/// Stores the new credentials and then logs in. Because Login() skips the request while a
		/// token is already held, the new credentials take effect only after Logout() or after a
		/// failure has cleared the token.
		/// </summary>
		[DispId(7)]
		public bool Login(string Username, string Password)
		{
			username = Username;
			password = Password;

			return Login();
		}

		/// <summary>
		/// Returns true at once when a token is already held, without checking it with the server.
		/// Otherwise it posts the form-encoded credentials and keeps the "token" field of the JSON
		/// reply. A reply without that field throws, which clears the token and records the error.
		/// </summary>
		[DispId(8)]
		public bool Login()
		{
			bool ret = false;

			try
			{
				// Adds TLS 1.2 to the process-wide protocol set and removes SSL 3. A value of 0 is
				// left untouched, because turning it into an explicit set would replace the
				// system's default choice. Since ServicePointManager is global, this affects every
				// HttpWebRequest in the process.
				SecurityProtocolType protocolli = ServicePointManager.SecurityProtocol;
				if (protocolli != 0)
				{
					ServicePointManager.SecurityProtocol = (protocolli | SecurityProtocolType.Tls12) & ~SecurityProtocolType.Ssl3;
				}

				if (jwtToken == "")
				{

					// EscapeDataString turns every non-ASCII character into percent-escapes, so
					// the ASCII encoding here cannot lose characters.
					byte[] data = Encoding.ASCII.GetBytes("username=" + Uri.EscapeDataString(username ?? "") + "&password=" + Uri.EscapeDataString(password ?? ""));

					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(rootURL + loginURL);
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					request.ContentLength = data.Length;

					request.Timeout = apiRequestTimeoutInSeconds * 1000;

					using (var stream = request.GetRequestStream())
					{
						stream.Write(data, 0, data.Length);
					}

					HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
					StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
					string getResponse = streamReader.ReadToEnd();
					httpResponse.Close();
					JObject json = JObject.Parse(getResponse);

					jwtToken = json["token"].ToString();

				}

				exceptionLogin = "";
				exceptionLoginDateTime = "";

				ret = true;
			}
			catch (Exception ex)
			{
				jwtToken = "";
				exceptionLogin = ex.Message;
				exceptionLoginDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		/// <summary>
		/// Only forgets the token locally, so the next request logs in again with the stored
		/// credentials.
		/// </summary>
		[DispId(9)]
		public void Logout()
		{
			jwtToken = "";
		}

		#endregion

		#region ExecSciPlus

		string sciplusURL = "/api/sciplus";
		string gareURL = "/api/gare";

		/// <summary>
		/// The same SciPlus instance is always returned by the property below; ExecSciPlus empties
		/// and refills it, so references held by callers see the new content.
		/// </summary>
		SciPlus competizioniSciPlus = new SciPlus();
		[DispId(10)]
		public SciPlus SciPlus
		{
			get { return competizioniSciPlus; }
		}

		string exceptionSciPlus = "";
		[DispId(11)]
		public string ExceptionSciPlus
		{
			get { return exceptionSciPlus; }
		}

		string exceptionSciPlusDateTime = "";
		[DispId(12)]
		public string ExceptionSciPlusDateTime
		{
			get { return exceptionSciPlusDateTime; }
		}

		/// <summary>
		/// Rebuilds the SciPlus data for one competition in three steps: load the competition
		/// records tagged with Stagione, attach the race details fetched for that season, then
		/// sort. Competitions are cleared before the login check, so a failed call leaves SciPlus
		/// empty.
		/// </summary>
		[DispId(13)]
		public bool ExecSciPlus(int Stagione, int IDCompetizione)
		{
			bool ret = false;

			try
			{

				// Elimino le competizioni precedenti
				competizioniSciPlus.ClearAllCompetizioni();

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					SDKWebClient wc = new SDKWebClient(apiRequestTimeoutInSeconds);
					wc.QueryString.Add("jwt", jwtToken);
					string getResponse = wc.DownloadString(rootURL + sciplusURL + "/" + IDCompetizione.ToString());

					// Deserializzazione Json
					List<CompetizioneSciPlus> competizioni = JsonConvert.DeserializeObject<List<CompetizioneSciPlus>>(getResponse);

					// Carico le competizioni
					for (int i = 0; i < competizioni.Count; i++)
					{
						competizioniSciPlus.AddCompetizione(competizioni[i], Stagione);
					}

					// Leggo le gare collegate e inserisco i dettagli nelle gare già presenti
					wc.QueryString.Add("idCompetizione", IDCompetizione.ToString());
					wc.QueryString.Add("limit", "100");
					wc.QueryString.Add("page", "1");

					List<Gara> gare = new List<Gara>();
					int pagina = 1;
					bool estraiAncora = true;
					// Pages of 100 are requested until one comes back with fewer than 100 items.
					// For 230 races that means pages 1, 2 and 3 (30 items). For exactly 200 it
					// takes a third request that returns 0 items. A response that deserializes to
					// null throws on temp.Count and ends in the catch.
					while (estraiAncora)
					{

						// The indexer overwrites the "page" value added above instead of adding a
						// duplicate key.
						wc.QueryString["page"] = pagina.ToString();
						getResponse = wc.DownloadString(rootURL + gareURL + "/" + Stagione.ToString());
						List<Gara> temp = JsonConvert.DeserializeObject<List<Gara>>(getResponse);

						if (temp.Count < 100)
						{
							estraiAncora = false;
						}

						gare.AddRange(temp);

						pagina++;
					}

					// Ordino le gare
					gare.Sort();

					// Carico le informazioni sulle gare delle competizioni
					for (int i = 0; i < gare.Count; i++)
					{
						competizioniSciPlus.SetGaraDetails(gare[i].idStagione, gare[i].idCompetizione, gare[i].eventoID, gare[i].idGara, gare[i].progressivo);
					}

					// Ordino le competizioni
					competizioniSciPlus.Sort();

					exceptionSciPlus = "";
					exceptionSciPlusDateTime = "";

					ret = true;

				}
				else
				{
					exceptionSciPlus = "JWT Token not set, unable to proceed with request sciplus";
					exceptionSciPlusDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionSciPlus = ex.Message;
				exceptionSciPlusDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region Carica_Matrix

		string caricaMatrixURL = "/api/carica_matrix";

		string exceptionCaricaMatrix = "";
		[DispId(113)]
		public string ExceptionCaricaMatrix
		{
			get { return exceptionCaricaMatrix; }
		}

		string exceptionCaricaMatrixDateTime = "";
		[DispId(114)]
		public string ExceptionCaricaMatrixDateTime
		{
			get { return exceptionCaricaMatrixDateTime; }
		}

		string resultCaricaMatrix = "";
		[DispId(115)]
		public string ResultCaricaMatrix
		{
			get { return resultCaricaMatrix; }
		}

		/// <summary>
		/// Reads the whole file into memory and returns the byte[] overload's result directly. A
		/// missing file is reported without any request being sent.
		/// </summary>
		[DispId(116)]
		public bool ExecCaricaMatrixDaFile(int IDCompetizione, string FullFileName)
		{
			bool ret = false;

			try
			{
				if (System.IO.File.Exists(FullFileName))
				{
					byte[] file = System.IO.File.ReadAllBytes(FullFileName);

					return ExecCaricaMatrix(IDCompetizione, file);
				}
				else
				{
					exceptionCaricaMatrix = "File '" + FullFileName + "' not exist.";
					exceptionCaricaMatrixDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionCaricaMatrix = ex.Message;
				exceptionCaricaMatrixDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		/// <summary>
		/// Sends the text as UTF-8 bytes through the byte[] overload; a null string throws here and
		/// is recorded as the error.
		/// </summary>
		[DispId(202)]
		public bool ExecCaricaMatrix(int IDCompetizione, string matrix)
		{
			bool ret = false;

			try
			{

				byte[] matrixBinaria = Encoding.UTF8.GetBytes(matrix);

				return ExecCaricaMatrix(IDCompetizione, matrixBinaria);

			}
			catch (Exception ex)
			{
				exceptionCaricaMatrix = ex.Message;
				exceptionCaricaMatrixDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		/// <summary>
		/// Uploads the bytes as the single "file" part of a multipart/form-data POST built by hand.
		/// ResultCaricaMatrix holds the response body only after a 200 reply. The three result
		/// fields are cleared first, so stale values from an earlier upload never remain.
		/// </summary>
		[DispId(203)]
		public bool ExecCaricaMatrix(int IDCompetizione, byte[] matrix)
		{
			bool ret = false;

			try
			{

				resultCaricaMatrix = "";
				exceptionCaricaMatrix = "";
				exceptionCaricaMatrixDateTime = "";

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					string url = rootURL + caricaMatrixURL + "/" + IDCompetizione.ToString() + "?jwt=" + jwtToken;

					// solve problems related to max_post_size - https://stackoverflow.com/questions/580692/maximum-bytes-or-data-qsize-that-unity-can-sent-to-server
					string boundary = "---------------------------" + System.DateTime.Now.Ticks.ToString("x");
					// The leading CRLF before the first boundary counts as multipart preamble and
					// is ignored by the server's parser.
					byte[] boundarybytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

					var wr = (HttpWebRequest)WebRequest.Create(url);
					wr.ContentType = "multipart/form-data; boundary=" + boundary;
					wr.Method = "POST";
					wr.KeepAlive = true;
					wr.Credentials = System.Net.CredentialCache.DefaultCredentials;
					wr.Timeout = apiRequestTimeoutInSeconds * 1000;

					Stream rs = wr.GetRequestStream();

					rs.Write(boundarybytes, 0, boundarybytes.Length);

					// The filename carries a millisecond timestamp, and the part has no
					// Content-Type header of its own.
					string headerTemplate = "Content-Disposition: form-data; name=\"file\"; filename=\"Matrix_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "\"\r\n\r\n";
					byte[] headerbytes = Encoding.UTF8.GetBytes(headerTemplate);
					rs.Write(headerbytes, 0, headerbytes.Length);

					rs.Write(matrix, 0, matrix.Length);

					// The closing boundary ends in "--", which marks the end of the multipart
					// body.
					byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
					rs.Write(trailer, 0, trailer.Length);
					rs.Close();

					HttpWebResponse wresp = null;
					// HttpWebRequest.GetResponse throws a WebException for error status codes, so
					// those end in the catch below. The else branch only sees replies that do not
					// throw but are not 200.
					try
					{
						wresp = (HttpWebResponse)wr.GetResponse();
						StreamReader streamReader = new StreamReader(wresp.GetResponseStream());

						string getResponse = streamReader.ReadToEnd();

						if (wresp.StatusCode == System.Net.HttpStatusCode.OK)
						{

							ret = true;

							resultCaricaMatrix = getResponse;

						}
						else
						{

							// The error text joins the numeric status, the status description and
							// the body, so whatever the server explains is kept.
							exceptionCaricaMatrix = "carica_matrix error code " + ((int)wresp.StatusCode).ToString() + ": " + wresp.StatusDescription + " - " + getResponse;
							exceptionCaricaMatrixDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
						}
					}
					catch (Exception ex)
					{

						exceptionCaricaMatrix = ex.Message;
						exceptionCaricaMatrixDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");

						if (wresp != null)
						{
							wresp.Close();
							wresp = null;
						}
					}
					finally
					{
						if (wresp != null)
						{
							wresp.Close();
						}
						wr = null;
					}

				}
				else
				{
					exceptionCaricaMatrix = "JWT Token not set, unable to proceed with request carica_matrix";
					exceptionCaricaMatrixDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionCaricaMatrix = ex.Message;
				exceptionCaricaMatrixDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}



		#endregion

		#region Stagione

		/// <summary>
		/// Each list area below has the same shape: an endpoint path, an error/timestamp pair, a
		/// Count that reads 0 before the first fetch, an index getter that returns null outside
		/// 0..Count-1, and a fetch method.
		/// </summary>
		string stagioniURL = "/api/stagione";

		string exceptionStagioni = "";
		[DispId(117)]
		public string ExceptionStagioni
		{
			get { return exceptionStagioni; }
		}

		string exceptionStagioniDateTime = "";
		[DispId(118)]
		public string ExceptionStagioniDateTime
		{
			get { return exceptionStagioniDateTime; }
		}

		[DispId(119)]
		public int StagioniCount
		{
			get
			{
				if (listaStagioni != null)
				{
					return listaStagioni.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		[DispId(120)]
		public Stagione GetStagione(int Index)
		{
			if (listaStagioni != null && Index > -1 && Index < listaStagioni.Count)
			{
				return listaStagioni[Index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Fetches every season in one request with no paging and sorts them with Stagione's own
		/// comparison. A null JSON reply makes Sort throw, which is recorded as the error.
		/// </summary>
		[DispId(121)]
		public bool GetStagioni()
		{
			bool ret = false;

			try
			{
				listaStagioni = new List<Stagione>();

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					SDKWebClient wc = new SDKWebClient(apiRequestTimeoutInSeconds);
					wc.QueryString.Add("jwt", jwtToken);
					string getResponse = wc.DownloadString(rootURL + stagioniURL);

					// Deserializzazione Json
					listaStagioni = JsonConvert.DeserializeObject<List<Stagione>>(getResponse);

					// Ordino la lista
					listaStagioni.Sort();

					exceptionStagioni = "";
					exceptionStagioniDateTime = "";

					ret = true;

				}
				else
				{
					exceptionStagioni = "JWT Token not set, unable to proceed with request stagione";
					exceptionStagioniDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionStagioni = ex.Message;
				exceptionStagioniDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region Discipline

		string disciplineURL = "/api/discipline";

		string exceptionDiscipline = "";
		[DispId(159)]
		public string ExceptionDiscipline
		{
			get { return exceptionDiscipline; }
		}

		string exceptionDisciplineDateTime = "";
		[DispId(160)]
		public string ExceptionDisciplineDateTime
		{
			get { return exceptionDisciplineDateTime; }
		}

		[DispId(161)]
		public int DisciplineCount
		{
			get
			{
				if (listaDiscipline != null)
				{
					return listaDiscipline.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		[DispId(162)]
		public Disciplina GetDisciplina(int Index)
		{
			if (listaDiscipline != null && Index > -1 && Index < listaDiscipline.Count)
			{
				return listaDiscipline[Index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Same flow as GetStagioni: one unpaged request, then a sort with Disciplina's own
		/// comparison.
		/// </summary>
		[DispId(163)]
		public bool GetDiscipline()
		{
			bool ret = false;

			try
			{
				listaDiscipline = new List<Disciplina>();

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					SDKWebClient wc = new SDKWebClient(apiRequestTimeoutInSeconds);
					wc.QueryString.Add("jwt", jwtToken);
					string getResponse = wc.DownloadString(rootURL + disciplineURL);

					// Deserializzazione Json
					listaDiscipline = JsonConvert.DeserializeObject<List<Disciplina>>(getResponse);

					// Ordino la lista
					listaDiscipline.Sort();

					exceptionDiscipline = "";
					exceptionDisciplineDateTime = "";

					ret = true;

				}
				else
				{
					exceptionDiscipline = "JWT Token not set, unable to proceed with request discipline";
					exceptionDisciplineDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionDiscipline = ex.Message;
				exceptionDisciplineDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region Competizioni

		string competizioniURL = "/api/competizioni";

		string exceptionCompetizioni = "";
		[DispId(124)]
		public string ExceptionCompetizioni
		{
			get { return exceptionCompetizioni; }
		}

		string exceptionCompetizioniDateTime = "";
		[DispId(125)]
		public string ExceptionCompetizioniDateTime
		{
			get { return exceptionCompetizioniDateTime; }
		}

		[DispId(126)]
		public int CompetizioniCount
		{
			get
			{
				if (listaCompetizioni != null)
				{
					return listaCompetizioni.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		[DispId(127)]
		public Competizione GetCompetizione(int Index)
		{
			if (listaCompetizioni != null && Index > -1 && Index < listaCompetizioni.Count)
			{
				return listaCompetizioni[Index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The shorter overloads fill the missing filters with values that the full overload skips:
		/// int.MinValue for the discipline and "" for both dates.
		/// </summary>
		[DispId(164)]
		public bool GetCompetizioni(int Stagione)
		{
			return GetCompetizioni(Stagione, int.MinValue, "", "");
		}

		[DispId(165)]
		public bool GetCompetizioni(int Stagione, int Disciplina)
		{
			return GetCompetizioni(Stagione, Disciplina, "", "");
		}

		[DispId(166)]
		public bool GetCompetizioni(int Stagione, int Disciplina, string DataDa)
		{
			return GetCompetizioni(Stagione, Disciplina, DataDa, "");
		}

		/// <summary>
		/// Fetches the competitions of a season, paging 100 at a time like ExecSciPlus, and sorts
		/// them once all pages are in. The discipline filter is sent only when it is above 0.
		/// </summary>
		[DispId(128)]
		public bool GetCompetizioni(int Stagione, int Disciplina, string DataDa, string DataA)
		{
			bool ret = false;

			try
			{

				listaCompetizioni = new List<Competizione>();

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					SDKWebClient wc = new SDKWebClient(apiRequestTimeoutInSeconds);
					wc.QueryString.Add("jwt", jwtToken);
					if (Disciplina > 0)
					{
						wc.QueryString.Add("idDisciplina", Disciplina.ToString());
					}

					// A date is forwarded only when it parses exactly as dd/MM/yyyy; any other
					// value is dropped without notice. Example: "31/12/2023" is sent, "2023-12-31"
					// is not.
					if (DataDa != "" && DateTime.TryParseExact(DataDa, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
					{
						wc.QueryString.Add("dataDa", DataDa);
					}

					if (DataA != "" && DateTime.TryParseExact(DataA, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
					{
						wc.QueryString.Add("dataA", DataA);
					}

					wc.QueryString.Add("limit", "100");
					wc.QueryString.Add("page", "1");

					int pagina = 1;
					bool estraiAncora = true;
					while (estraiAncora)
					{

						wc.QueryString["page"] = pagina.ToString();
						string getResponse = wc.DownloadString(rootURL + competizioniURL + "/" + Stagione.ToString());

						// Deserializzazione Json
						List<Competizione> temp = JsonConvert.DeserializeObject<List<Competizione>>(getResponse);

						if (temp.Count < 100)
						{
							estraiAncora = false;
						}

						listaCompetizioni.AddRange(temp);

						pagina++;
					}

					// Ordino la lista
					listaCompetizioni.Sort();

					exceptionCompetizioni = "";
					exceptionCompetizioniDateTime = "";

					ret = true;

				}
				else
				{
					exceptionCompetizioni = "JWT Token not set, unable to proceed with request competizioni";
					exceptionCompetizioniDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionCompetizioni = ex.Message;
				exceptionCompetizioniDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region Categorie

		string categorieURL = "/api/categorie";

		string exceptionCategorie = "";
		[DispId(177)]
		public string ExceptionCategorie
		{
			get { return exceptionCategorie; }
		}

		string exceptionCategorieDateTime = "";
		[DispId(178)]
		public string ExceptionCategorieDateTime
		{
			get { return exceptionCategorieDateTime; }
		}

		[DispId(179)]
		public int CategorieCount
		{
			get
			{
				if (listaCategorie != null)
				{
					return listaCategorie.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		[DispId(180)]
		public Categoria GetCategoria(int Index)
		{
			if (listaCategorie != null && Index > -1 && Index < listaCategorie.Count)
			{
				return listaCategorie[Index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 0 means "no competition filter", so this fetches categories without idCompetizione.
		/// </summary>
		[DispId(191)]
		public bool GetCategorie()
		{
			return GetCategorie(0);
		}

		/// <summary>
		/// Unlike the season, discipline and competition lists, this list is kept in the order the
		/// server returns it and is not sorted.
		/// </summary>
		[DispId(181)]
		public bool GetCategorie(int IDCompetizione)
		{
			bool ret = false;

			try
			{

				listaCategorie = new List<Categoria>();

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					SDKWebClient wc = new SDKWebClient(apiRequestTimeoutInSeconds);
					wc.QueryString.Add("jwt", jwtToken);

					// Solo se specificato il parametro
					if (IDCompetizione > 0)
					{
						wc.QueryString.Add("idCompetizione", IDCompetizione.ToString());
					}

					string getResponse = wc.DownloadString(rootURL + categorieURL);

					// Deserializzazione Json
					listaCategorie = JsonConvert.DeserializeObject<List<Categoria>>(getResponse);

					exceptionCategorie = "";
					exceptionCategorieDateTime = "";

					ret = true;

				}
				else
				{
					exceptionCategorie = "JWT Token not set, unable to proceed with request categorie";
					exceptionCategorieDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionCategorie = ex.Message;
				exceptionCategorieDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

		#region Categorie Stagione

		string categorieStagioneURL = "/api/categorie_stagione";

		string exceptionCategorieStagione = "";
		[DispId(214)]
		public string ExceptionCategorieStagione
		{
			get { return exceptionCategorieStagione; }
		}

		string exceptionCategorieStagioneDateTime = "";
		[DispId(215)]
		public string ExceptionCategorieStagioneDateTime
		{
			get { return exceptionCategorieStagioneDateTime; }
		}

		[DispId(216)]
		public int CategorieStagioneCount
		{
			get
			{
				if (listaCategorieStagione != null)
				{
					return listaCategorieStagione.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		[DispId(217)]
		public CategoriaStagione GetCategoriaStagione(int Index)
		{
			if (listaCategorieStagione != null && Index > -1 && Index < listaCategorieStagione.Count)
			{
				return listaCategorieStagione[Index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Defaults the season to the current calendar year of the local clock.
		/// </summary>
		[DispId(218)]
		public bool GetCategorieStagione()
		{
			return GetCategorieStagione(System.DateTime.Now.Year);
		}

		[DispId(219)]
		public bool GetCategorieStagione(int IDStagione)
		{
			return GetCategorieStagione(IDStagione, "");
		}

		/// <summary>
		/// Fetches season categories in one request. A season id of 0 or less, or a blank
		/// SiglaSettore, leaves that filter out. A null SiglaSettore throws on Trim and is recorded
		/// as the error. The list keeps server order.
		/// </summary>
		[DispId(220)]
		public bool GetCategorieStagione(int IDStagione, string SiglaSettore)
		{
			bool ret = false;

			try
			{

				listaCategorieStagione = new List<CategoriaStagione>();

				// Controllo se ho il jwt token, altrimenti effettuo il login
				if (jwtToken == "")
				{
					Login();
				}

				if (jwtToken != "")
				{

					// Preparo la richiesta HTTPS
					SDKWebClient wc = new SDKWebClient(apiRequestTimeoutInSeconds);
					wc.QueryString.Add("jwt", jwtToken);

					// Solo se specificato il parametro
					if (IDStagione > 0)
					{
						wc.QueryString.Add("idStagione", IDStagione.ToString());
					}

					// Solo se specificato il parametro
					if (SiglaSettore.Trim() != "")
					{
						wc.QueryString.Add("siglaSettore", SiglaSettore.Trim());
					}

					string getResponse = wc.DownloadString(rootURL + categorieStagioneURL);

					// Deserializzazione Json
					listaCategorieStagione = JsonConvert.DeserializeObject<List<CategoriaStagione>>(getResponse);

					exceptionCategorieStagione = "";
					exceptionCategorieStagioneDateTime = "";

					ret = true;

				}
				else
				{
					exceptionCategorieStagione = "JWT Token not set, unable to proceed with request categorie";
					exceptionCategorieStagioneDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
				}

			}
			catch (Exception ex)
			{
				exceptionCategorieStagione = ex.Message;
				exceptionCategorieStagioneDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff");
			}

			return ret;
		}

		#endregion

	}

}
