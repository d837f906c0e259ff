/*
 * Declares the COM-facing surface of the SDK. It holds a string helper that blanks out a
 * separator, the EsitoVersione result class with a JSON wrapper around it, and dual interfaces for
 * records and for the SDK entry point. The records are categories, competitions, races, entrants,
 * disciplines and seasons. In ISDK, most operations return a bool, with a matching Exception…
 * string and Exception…DateTime string alongside. Lists of results are read through a Count
 * property plus a Get…(Index) method rather than as arrays, a shape that late-bound COM callers
 * can use directly.
 */
using System;
using System.Runtime.InteropServices;

namespace SDKComDALNERIA
{
    public class Static
    {
        /// <summary>
        /// Replaces every occurrence of Separator in Value with a single space, so the value can be
        /// put into separator-delimited text without adding a field break. For example,
        /// GetValue(";", "a;b") returns "a b". A null Value returns the empty string instead of
        /// throwing. A null or empty Separator makes String.Replace throw.
        /// </summary>
        public static String GetValue(String Separator, String Value)
        {
            if (Value == null)
            {
                return "";
            }
            return Value.Replace(Separator, " ");
        }

        private static int nextDispID = 236;
    }

    [ComVisible(true), Guid("7884998B-0784-7699-9FF9-6BEEE9776190"), ClassInterface(ClassInterfaceType.None), ProgId("SDKComDALNERIA.EsitoVersione")]
    public class EsitoVersione : IEsitoVersione
    {
        #region Implementation of IEsitoVersione
        [DispId(204)]
        public bool esito { get; set; }
        [DispId(205)]
        public string info { get; set; }
        [DispId(206)]
        public string versione_input { get; set; }
        [DispId(207)]
        public string versione_corretta { get; set; }
        #endregion
    }

	// Define data structs to parse the JSON data
	public class RispostaEsitoVersione
	{
		/// <summary>
		/// The property name response is what ties this wrapper to the JSON member that holds the
		/// outcome. Renaming it changes what the deserializer fills in.
		/// </summary>
		public EsitoVersione response { get; set; }
	}

    /// <summary>
    /// Dual interfaces can be called both through the vtable and through IDispatch. Member order
    /// fixes the vtable layout, so inserting or reordering members breaks early-bound clients built
    /// against the registered Guid.
    /// </summary>
    [ComVisible(true), Guid("67A6AA4C-A9A5-4682-98AA-15BDA4446A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICategoria
    {
        #region Implementation of ICategoria
        /// <summary>
        /// Stagione is an int here but a string in ICategoriaStagione, so the two category shapes
        /// cannot share a season field.
        /// </summary>
        int Stagione { get; set; }
        int IDSettore { get; set; }
        int IDCategoria { get; set; }
        string categoria { get; set; }
        string codiceCategoria { get; set; }
        int EtaMin { get; set; }
        int EtaMax { get; set; }
        int AnnoInizio { get; set; }
        int AnnoFine { get; set; }
        #endregion
    }

    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98F9-15BDF2246A78"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICategoriaSciPlus
    {
        #region Implementation of ICategoriaSciPlus
        string categoria {get;set;}
        #endregion
    }

    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98F9-15BDF2246A77"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICategoriaSqSciPlus
    {
        #region Implementation of ICategoriaSqSciPlus
        string categoriaSq {get;set;}
        #endregion
    }

    /// <summary>
    /// A season-level category view that adds the sector code and name and the category's sex to
    /// the age and birth-year bounds that ICategoria also carries.
    /// </summary>
    [ComVisible(true), Guid("67A6AA4C-A9A5-4682-98AA-15BDA4566A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICategoriaStagione
    {
        #region Implementation of ICategoriaStagione
        string Stagione { get; set; }
        string SiglaSettore { get; set; }
        string Settore { get; set; }
        int IDCategoria { get; set; }
        string Categoria { get; set; }
        string CodiceCategoria { get; set; }
        string SessoCategoria { get; set; }
        int EtaMin { get; set; }
        int EtaMax { get; set; }
        int AnnoInizio { get; set; }
        int AnnoFine { get; set; }
        #endregion
    }

    /// <summary>
    /// All dates and most coded values are plain strings, so any format check or parsing happens
    /// wherever they are produced or consumed, not in this interface.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98AA-15BDF5646A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICompetizione
    {
        #region Implementation of ICompetizione
        int idStagione { get; set; }
        int idCompetizione { get; set; }
        int idSettore {get; set;}
        string settore {get; set;}
        string disciplina { get; set; }
        string formato { get; set; }
        string nome { get; set; }
        string sottotitolo { get; set; }
        int idLivello { get; set; }
        string livello { get; set; }
        string organizzatore { get; set; }
        string nazione { get; set; }
        string regione { get; set; }
        string provincia { get; set; }
        string comune { get; set; }
        string localita { get; set; }
        string tipoGestore { get; set; }
        string dataInizio { get; set; }
        string dataFine { get; set; }
        string dataInizioIscrizione { get; set; }
        string dataFineIscrizione { get; set; }
        string iscrizioni { get; set; }
        string status { get; set; }
        string gestore { get; set; }
        string comitatoRegionale { get; set; }
        string comitatoProvinciale { get; set; }
        string gareStessoGiorno { get; set; }
        #endregion
    }

    /// <summary>
    /// A SciPlus competition record that flattens up to five organizers into numbered triples
    /// (Cod_Org_n, Den_Org_n, Cr_Org_n). It carries its validity flags as ints rather than bools.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98F9-15BDF2246A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICompetizioneSciPlus
    {
        #region Implementation of ICompetizioneSciPlus
        int MID {get;set;}
        int ScheduleID {get;set;}
        string Stagione {get;set;}
        string Livello {get;set;}
        string Settore {get;set;}
        string Impianto {get;set;}
        string ImpiantoNome {get;set;}
        string Nazione {get;set;}
        string Provincia {get;set;}
        string Comune {get;set;}
        string Località {get;set;}
        string Formato {get;set;}
        string FormatoDesc {get;set;}
        string NomeCompetizione {get;set;}
        int Numero {get;set;}
        string DataGara {get;set;}
        string Codex {get;set;}
        string CalendarNumber {get;set;}
        int GSG {get;set;}
        string Evento {get;set;}
        string InformazioniGara {get;set;}
        string TipoTurno {get;set;}
        string TipoIscrizione {get;set;}
        string Note {get;set;}
        string Cod_Org_1 {get;set;}
        string Den_Org_1 {get;set;}
        string Cr_Org_1 {get;set;}
        string Cod_Org_2 {get;set;}
        string Den_Org_2 {get;set;}
        string Cr_Org_2 {get;set;}
        string Cod_Org_3 {get;set;}
        string Den_Org_3 {get;set;}
        string Cr_Org_3 {get;set;}
        string Cod_Org_4 {get;set;}
        string Den_Org_4 {get;set;}
        string Cr_Org_4 {get;set;}
        string Cod_Org_5 {get;set;}
        string Den_Org_5 {get;set;}
        string Cr_Org_5 {get;set;}
        int validoPuntiDalneria {get;set;}
        int validoPerGraduatoria {get;set;}
        int validoPerOrganizzatore {get;set;}
        int assegnaTitoli {get;set;}
        int NumeroLista {get;set;}
        /// <summary>
        /// The nested categories, squad categories and entrants are exposed as read-only counts
        /// paired with index getters. A caller loops from zero to the count and calls the matching
        /// Get method.
        /// </summary>
        int CategorieSqCount {get;}
        CategoriaSqSciPlus GetCategoriaSq(int Index);
        int CategorieCount {get;}
        CategoriaSciPlus GetCategoria(int Index);
        int IscrittiCount {get;}
        IscrittoSciPlus GetIscritto(int Index);
        int IDStagione { get; set; }
        int IDGara { get; set; }
        int Progressivo { get; set; }
        /// <summary>
        /// Takes the separator from the caller, which decides how the flattened fields are
        /// delimited.
        /// </summary>
        string AsString(string Separator);
        #endregion
    }

    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98AA-15BDA5246A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDisciplina
    {
        #region Implementation of IDisciplina
        int idDisciplina { get; set; }
        string disciplina { get; set; }
        #endregion
    }

    /// <summary>
    /// esito is a string here, whereas IEsitoVersione declares it as a bool.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9F5-4534-98AA-15BDA5246A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEsitoVerificaRegistrazioneUtente
    {
        #region Implementation of IEsitoVerificaRegistrazioneUtente
        string esito { get; set; }
        string info { get; set; }
        #endregion
    }

    /// <summary>
    /// Implemented by EsitoVersione above; that class is also what ISDK.EsitoVersioneSciPlus
    /// returns.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9A5-4534-98AA-15BDA5246A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEsitoVersione
    {
        #region Implementation of IEsitoVersione
        bool esito {get;set;}
        string info {get;set;}
        string versione_input {get;set;}
        string versione_corretta {get;set;}
        #endregion
    }

    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98F9-17BDF2246A79"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGara
    {
        #region Implementation of IGara
        int eventoID { get; set; }
        int idStagione { get; set; }
        int idCompetizione { get; set; }
        int idGara { get; set; }
        int progressivo { get; set; }
        string status_gara { get; set; }
        string formato {get; set;}
        string codex { get; set; }
        string punteggi { get; set; }
        string assegnaTitolo {get; set;}
        string disciplina { get; set; }
        string sesso { get; set; }
        string specialita { get; set; }
        string formatGara { get; set; }
        string TipoGara { get; set; }
        string categorie { get; set; }
        string dataGara { get; set; }
        string tipoIscrizioni { get; set; }
        string termineIscrizioni { get; set; }
        int atletiClassificati { get; set; }
        string validita {get;set;}
        /// <summary>
        /// Nullable, so a race with no penalty set can be told apart from a penalty of 0.
        /// </summary>
        float? penalitaGara { get; set; }
        int atletiIscritti {get;set;}
        #endregion
    }

    /// <summary>
    /// Points (PuntiFIS, PuntiDALNERIA) and dates are strings. riserva and straniero are ints
    /// rather than bools.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98F9-15BDF2246A79"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIscritto
    {
        #region Implementation of IIscritto
        string CategoriaSq { get; set; }
        string GruppoCategoria { get; set; }
        string Tessera { get; set; }
        string Nome { get; set; }
        string Cognome { get; set; }
        string DataNascita { get; set; }
        string Sesso { get; set; }
        string Nazione { get; set; }
        string ClubID { get; set; }
        string ClubName { get; set; }
        string ClubShortName { get; set; }
        string ClubAcronym { get; set; }
        string Regione { get; set; }
        string Provincia { get; set; }
        string Comitato { get; set; }
        string ComitatoExtID { get; set; }
        string ComitatoProvinciale { get; set; }
        string Note { get; set; }
        string GruppoMerito { get; set; }
        string FisCode { get; set; }
        string PuntiFIS { get; set; }
        string PuntiDALNERIA { get; set; }
        int riserva { get; set; }
        int straniero { get; set; }
        #endregion
    }

    /// <summary>
    /// The SDK entry point. Configuration (timeout, RootURL, credentials, token) sits beside
    /// operations that report success as a bool and keep the failure text and its time in paired
    /// Exception… and Exception…DateTime properties.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98F9-15BDF2246A74"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISDK
    {
        #region Implementation of ISDK
        int APIRequestTimeoutInSeconds { get; set; }
        string RootURL { get; set; }

        string VersioneDLL { get; }

        int VersioneDLL_Major { get; }

        int VersioneDLL_MajorRevision { get; }

        int VersioneDLL_Minor { get; }

        int VersioneDLL_MinorRevision { get; }

        /// <summary>
        /// COM interop exports overloads after the first under decorated names (such as a _2
        /// suffix). Late-bound clients therefore depend on the declaration order of these and the
        /// other overload groups below.
        /// </summary>
        bool CheckVersioneDLL(int Major, int MajorRevision, int Minor, int MinorRevision);
        bool CheckVersioneDLL(string Version);

        string ExceptionCheckConnection { get; }

        string ExceptionCheckConnectionDateTime { get; }

        bool CheckConnection(string Host);

        string ExceptionCheckVersioneSciPlus { get; }

        string ExceptionCheckVersioneSciPlusDateTime { get; }

        bool CheckVersioneSciPlus(string VersioneSciPlus);

        /// <summary>
        /// Returns the concrete EsitoVersione class rather than IEsitoVersione.
        /// </summary>
        EsitoVersione EsitoVersioneSciPlus { get; }
        
        string ExceptionVerificaRegistrazioneUtente { get; }

        string ExceptionVerificaRegistrazioneUtenteDateTime { get; }

        bool VerificaRegistrazioneUtente(string VerificaUsername, string VerificaPassword);

        EsitoVerificaRegistrazioneUtente EsitoVerificaRegistrazioneUtente { get; }

        string Username { get; set; }

        string Password { get; set; }

        /// <summary>
        /// The token is settable, next to a Login overload that takes credentials and one that
        /// takes none.
        /// </summary>
        string JwtToken { get; set; }

        bool Login(string Username, string Password);
        /// <summary>
        /// Takes no arguments, unlike the overload above, which receives the credentials directly.
        /// </summary>
        bool Login();
        void Logout();
        string ExceptionLogin { get; }

        string ExceptionLoginDateTime { get; }

        SciPlus SciPlus { get; }

        string ExceptionSciPlus { get; }

        string ExceptionSciPlusDateTime { get; }

        /// <summary>
        /// Takes a season and a competition id. The SciPlus property above exposes the SciPlus
        /// object, and ExceptionSciPlus and its DateTime hold the failure details.
        /// </summary>
        bool ExecSciPlus(int Stagione, int IDCompetizione);

        string ResultCaricaMatrix { get; }

        string ExceptionCaricaMatrix { get; }

        string ExceptionCaricaMatrixDateTime { get; }

        /// <summary>
        /// Three ways to send a matrix for a competition: from a file path, as a string or as raw
        /// bytes. ResultCaricaMatrix is a separate read-only string next to the exception pair.
        /// </summary>
        bool ExecCaricaMatrixDaFile(int IDCompetizione, string FullFileName);
        bool ExecCaricaMatrix(int IDCompetizione, string matrix);
        bool ExecCaricaMatrix(int IDCompetizione, byte[] matrix);

        string ExceptionStagioni { get; }

        string ExceptionStagioniDateTime { get; }

        /// <summary>
        /// StagioniCount and GetStagione(Index) form the same count-and-index pair used by the
        /// other lists, while GetStagioni returns only a bool.
        /// </summary>
        int StagioniCount { get; }

        Stagione GetStagione(int Index);

        bool GetStagioni();
        
        string ExceptionDiscipline { get; }

        string ExceptionDisciplineDateTime { get; }

        int DisciplineCount { get; }

        Disciplina GetDisciplina(int Index);
        
        bool GetDiscipline();

        string ExceptionCompetizioni { get; }

        string ExceptionCompetizioniDateTime { get; }

        int CompetizioniCount { get; }

        Competizione GetCompetizione(int Index);

        /// <summary>
        /// The overloads add filters in a fixed order: season, then discipline, then a start date
        /// and an end date, both passed as strings.
        /// </summary>
        bool GetCompetizioni(int Stagione);
        bool GetCompetizioni(int Stagione, int Disciplina);
        bool GetCompetizioni(int Stagione, int Disciplina, string DataDa);
        bool GetCompetizioni(int Stagione, int Disciplina, string DataDa, string DataA);

        string ExceptionCategorie { get; }

        string ExceptionCategorieDateTime { get; }

        int CategorieCount { get; }

        Categoria GetCategoria(int Index);

        /// <summary>
        /// One overload takes no arguments and the other takes a competition id.
        /// </summary>
        bool GetCategorie();
        bool GetCategorie(int IDCompetizione);

        string ExceptionCategorieStagione { get; }

        string ExceptionCategorieStagioneDateTime { get; }

        int CategorieStagioneCount { get; }

        CategoriaStagione GetCategoriaStagione(int Index);

        /// <summary>
        /// The overloads narrow progressively: none, a season id, then a season id plus a sector
        /// code.
        /// </summary>
        bool GetCategorieStagione();
        bool GetCategorieStagione(int IDStagione);
        bool GetCategorieStagione(int IDStagione, string SiglaSettore);

        #endregion
    }


    /// <summary>
    /// Competitions are addressed by season and MID, and an index is taken within that pair.
    /// Removal instead uses season and competition id, and ClearAllCompetizioni drops every entry.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98F9-15BDF2246A75"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISciPlus
    {
        #region Implementation of ISciPlus
        int CompetizioniCount(int Stagione, int MID);

        CompetizioneSciPlus GetCompetizione(int Stagione, int MID, int Index);
        void RemoveCompetizione(int Stagione, int IdCompetizione);

        void ClearAllCompetizioni();
        #endregion
    }

    /// <summary>
    /// Pairs a numeric season id with its string label; elsewhere a season appears as either an int
    /// or a string.
    /// </summary>
    [ComVisible(true), Guid("67F6AA4C-A9A5-4682-98AA-15BDF2246A76"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStagione
    {
        #region Implementation of IStagione
        int id { get; set; }
        string stagione { get; set; }
        #endregion
    }
}
