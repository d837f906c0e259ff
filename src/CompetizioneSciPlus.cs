/*
 * Holds one competition's data as a COM object and turns it into separator-delimited text. Callers
 * fill the scalar properties and assign the three lists of CategoriaSqSciPlus, CategoriaSciPlus
 * and IscrittoSciPlus items. The count properties and indexed getters then let COM clients walk
 * those lists by position. AsString writes one row for the whole competition, and IscrittiAsString
 * writes one row per IscrittoSciPlus; both join the category lists the same way. CompareTo orders
 * competitions by the DataGara date and then by Codex, so a list of them can be sorted.
 */
namespace SDKComDALNERIA
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed Guid and ProgId identify the class to COM. ClassInterfaceType.None stops an
    /// automatic class interface from being generated, so COM clients reach the members through
    /// ICompetizioneSciPlus.
    /// </summary>
    [ComVisible(true), Guid("7884998B-0504-4CBE-9FF9-6BBAA9776190"), ClassInterface(ClassInterfaceType.None), ProgId("SDKComDALNERIA.CompetizioneSciPlus")]
    public class CompetizioneSciPlus : ICompetizioneSciPlus, IComparable
    {
        /// <summary>
        /// Sorts by the calendar date in DataGara and then by Codex. Any argument that is not a
        /// CompetizioneSciPlus raises ArgumentException, and so does null, because the as cast
        /// yields null.
        /// </summary>
        public int CompareTo(object obj)
        {
            CompetizioneSciPlus competizione = obj as CompetizioneSciPlus;
            if (competizione != null)
            {
                // Both DataGara values must match dd/MM/yyyy exactly, or ParseExact throws.
                // Parsing is what makes the order correct: compared as text, "05/03/2023" sorts
                // before "12/01/2023", but as dates 5 March comes after 12 January, so the result
                // here is positive.
                DateTime dataGara = DateTime.ParseExact(this.DataGara, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime dataGaraAltra = DateTime.ParseExact(competizione.DataGara, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                int risultato = dataGara.CompareTo(dataGaraAltra);
                if (risultato == 0)
                {
                    // A null Codex is treated as an empty string, so two competitions on the same
                    // date can still be compared when either one has no Codex.
                    string codex = "";
                    string codexAltra = "";
                    if (this.Codex != null)
                    {
                        codex = this.Codex;
                    }
                    if (competizione.Codex != null)
                    {
                        codexAltra = competizione.Codex;
                    }
                    // string.CompareTo uses the current culture's comparison rules, so the order
                    // of tied dates can depend on the culture settings of the process.
                    risultato = codex.CompareTo(codexAltra);
                }
                return risultato;
            }
            throw new ArgumentException("Object is not a Competizione");
        }

        [DispId(17)]
        public int MID { get; set; }

        [DispId(18)]
        public int ScheduleID { get; set; }

        [DispId(19)]
        public string Stagione { get; set; }

        [DispId(20)]
        public string Livello { get; set; }

        [DispId(21)]
        public string Settore { get; set; }

        [DispId(22)]
        public string Impianto { get; set; }

        [DispId(23)]
        public string ImpiantoNome { get; set; }

        [DispId(24)]
        public string Nazione { get; set; }

        [DispId(25)]
        public string Provincia { get; set; }

        [DispId(26)]
        public string Comune { get; set; }

        [DispId(27)]
        public string Località { get; set; }

        [DispId(28)]
        public string Formato { get; set; }

        [DispId(29)]
        public string FormatoDesc { get; set; }

        [DispId(30)]
        public string NomeCompetizione { get; set; }

        [DispId(31)]
        public int Numero { get; set; }

        [DispId(32)]
        public string DataGara { get; set; }

        [DispId(33)]
        public string Codex { get; set; }

        [DispId(34)]
        public string CalendarNumber { get; set; }

        [DispId(35)]
        public int GSG { get; set; }

        [DispId(36)]
        public string Evento { get; set; }

        [DispId(37)]
        public string InformazioniGara { get; set; }

        [DispId(38)]
        public string TipoTurno { get; set; }

        [DispId(39)]
        public string TipoIscrizione { get; set; }

        [DispId(40)]
        public string Note { get; set; }

        [DispId(41)]
        public string Cod_Org_1 { get; set; }

        [DispId(42)]
        public string Den_Org_1 { get; set; }

        [DispId(43)]
        public string Cr_Org_1 { get; set; }

        [DispId(44)]
        public string Cod_Org_2 { get; set; }

        [DispId(45)]
        public string Den_Org_2 { get; set; }

        [DispId(46)]
        public string Cr_Org_2 { get; set; }

        [DispId(47)]
        public string Cod_Org_3 { get; set; }

        [DispId(48)]
        public string Den_Org_3 { get; set; }

        [DispId(49)]
        public string Cr_Org_3 { get; set; }

        [DispId(50)]
        public string Cod_Org_4 { get; set; }

        [DispId(51)]
        public string Den_Org_4 { get; set; }

        [DispId(52)]
        public string Cr_Org_4 { get; set; }

        [DispId(53)]
        public string Cod_Org_5 { get; set; }

        [DispId(54)]
        public string Den_Org_5 { get; set; }

        [DispId(55)]
        public string Cr_Org_5 { get; set; }

        [DispId(56)]
        public int IDStagione { get; set; }

        [DispId(57)]
        public int IDGara { get; set; }

        [DispId(58)]
        public int Progressivo { get; set; }

        [DispId(167)]
        public int validoPuntiDalneria { get; set; }

        [DispId(168)]
        public int validoPerGraduatoria { get; set; }

        [DispId(169)]
        public int validoPerOrganizzatore { get; set; }

        [DispId(170)]
        public int assegnaTitoli { get; set; }

        [DispId(171)]
        public int NumeroLista { get; set; }

        /// <summary>
        /// The three counts read the lists directly. This class never creates the lists, so they
        /// must be assigned before these counts, the Get methods, AsString or IscrittiAsString are
        /// called.
        /// </summary>
        [DispId(59)]
        public int CategorieSqCount
        {
            get
            {
                return this.ListaCategorieSq.Count;
            }
        }

        [DispId(60)]
        public int CategorieCount
        {
            get
            {
                return this.ListaCategorie.Count;
            }
        }

        [DispId(61)]
        public int IscrittiCount
        {
            get
            {
                return this.ListaIscritti.Count;
            }
        }

        /// <summary>
        /// These lists have no DispId. The counts above and the Get methods below give index-based
        /// access to their contents.
        /// </summary>
        public List<CategoriaSqSciPlus> ListaCategorieSq { get; set; }

        public List<CategoriaSciPlus> ListaCategorie { get; set; }

        public List<IscrittoSciPlus> ListaIscritti { get; set; }

        /// <summary>
        /// Index must be between 0 and Count-1. Any other value returns null instead of throwing:
        /// -1, or 3 on a three-item list, both give null. GetCategoriaSq and GetIscritto follow the
        /// same rule.
        /// </summary>
        [DispId(62)]
        public CategoriaSciPlus GetCategoria(int Index)
        {
            if ((Index > -1) && (Index < this.ListaCategorie.Count))
            {
                return this.ListaCategorie[Index];
            }
            return null;
        }

        [DispId(63)]
        public CategoriaSqSciPlus GetCategoriaSq(int Index)
        {
            if ((Index > -1) && (Index < this.ListaCategorieSq.Count))
            {
                return this.ListaCategorieSq[Index];
            }
            return null;
        }

        [DispId(64)]
        public IscrittoSciPlus GetIscritto(int Index)
        {
            if ((Index > -1) && (Index < this.ListaIscritti.Count))
            {
                return this.ListaIscritti[Index];
            }
            return null;
        }

        /// <summary>
        /// Builds one delimited row. It starts with 29 fixed fields, adds three more for each of
        /// organizers 2 to 5 whose code is not null, and ends with IDGara, Progressivo and
        /// IDStagione, so a row holds 32 to 44 fields. Each extra block depends only on its own
        /// Cod_Org_n. As a result, a set Cod_Org_3 with a null Cod_Org_2 lands in the columns where
        /// block 2 would otherwise sit.
        /// </summary>
        [DispId(112)]
        public string AsString(string Separator)
        {
            // categoriaSq values are joined with "|": A and B give "A|B", and an empty list gives
            // an empty field. The joiner goes in only when the text built so far is non-empty, so
            // an empty first value gets no joiner: "" followed by B gives "B".
            string categorieSq = "";
            for (int i = 0; i < this.ListaCategorieSq.Count; i++)
            {
                if (categorieSq != "")
                {
                    categorieSq = categorieSq + "|";
                }
                categorieSq = categorieSq + this.ListaCategorieSq[i].categoriaSq;
            }
            // categoria values are joined with " / " instead, so X and Y give "X / Y".
            string categorie = "";
            for (int j = 0; j < this.ListaCategorie.Count; j++)
            {
                if (categorie != "")
                {
                    categorie = categorie + " / ";
                }
                categorie = categorie + this.ListaCategorie[j].categoria;
            }
            // String fields pass through Static.GetValue together with the separator, while
            // integer fields use ToString. DataGara has " 00:00" appended, so 05/03/2023 is
            // written as "05/03/2023 00:00".
            string riga = this.MID.ToString() + Separator + this.ScheduleID.ToString() + Separator + Static.GetValue(Separator, this.Stagione) + Separator + Static.GetValue(Separator, this.Livello) + Separator + Static.GetValue(Separator, this.Settore) + Separator + Static.GetValue(Separator, this.Impianto) + Separator + Static.GetValue(Separator, this.ImpiantoNome) + Separator + Static.GetValue(Separator, this.Nazione) + Separator + Static.GetValue(Separator, this.Provincia) + Separator + Static.GetValue(Separator, this.Comune) + Separator + Static.GetValue(Separator, this.Località) + Separator + Static.GetValue(Separator, this.Formato) + Separator + Static.GetValue(Separator, this.FormatoDesc) + Separator + Static.GetValue(Separator, this.NomeCompetizione) + Separator + this.Numero.ToString() + Separator + Static.GetValue(Separator, this.DataGara) + " 00:00" + Separator + Static.GetValue(Separator, this.Codex) + Separator + Static.GetValue(Separator, this.CalendarNumber) + Separator + this.GSG.ToString() + Separator + Static.GetValue(Separator, this.Evento) + Separator + Static.GetValue(Separator, this.InformazioniGara) + Separator + Static.GetValue(Separator, this.TipoTurno) + Separator + categorieSq + Separator + categorie + Separator + Static.GetValue(Separator, this.TipoIscrizione) + Separator + Static.GetValue(Separator, this.Note) + Separator + Static.GetValue(Separator, this.Cod_Org_1) + Separator + Static.GetValue(Separator, this.Den_Org_1) + Separator + Static.GetValue(Separator, this.Cr_Org_1);
            // Organizer 1 is always written. Each of organizers 2 to 5 is written only when its
            // Cod_Org_n is non-null, even if Den_Org_n or Cr_Org_n hold values.
            if (this.Cod_Org_2 != null)
            {
                riga = riga + Separator + Static.GetValue(Separator, this.Cod_Org_2) + Separator + Static.GetValue(Separator, this.Den_Org_2) + Separator + Static.GetValue(Separator, this.Cr_Org_2);
            }
            if (this.Cod_Org_3 != null)
            {
                riga = riga + Separator + Static.GetValue(Separator, this.Cod_Org_3) + Separator + Static.GetValue(Separator, this.Den_Org_3) + Separator + Static.GetValue(Separator, this.Cr_Org_3);
            }
            if (this.Cod_Org_4 != null)
            {
                riga = riga + Separator + Static.GetValue(Separator, this.Cod_Org_4) + Separator + Static.GetValue(Separator, this.Den_Org_4) + Separator + Static.GetValue(Separator, this.Cr_Org_4);
            }
            if (this.Cod_Org_5 != null)
            {
                riga = riga + Separator + Static.GetValue(Separator, this.Cod_Org_5) + Separator + Static.GetValue(Separator, this.Den_Org_5) + Separator + Static.GetValue(Separator, this.Cr_Org_5);
            }
            // The three identifiers always close the row, after whatever organizer blocks were
            // added.
            return riga + Separator + this.IDGara.ToString() + Separator + this.Progressivo.ToString() + Separator + this.IDStagione.ToString();
        }

        /// <summary>
        /// Returns one row per IscrittoSciPlus, in list order, and an empty list when ListaIscritti
        /// is empty. Each row is a 12-field competition prefix followed by 20 fields from the
        /// IscrittoSciPlus, 32 columns in all.
        /// </summary>
        public List<string> IscrittiAsString(string Separator)
        {
            // The category text is built exactly as in AsString, so both outputs show the same
            // joined categories.
            string categorieSq = "";
            for (int i = 0; i < this.ListaCategorieSq.Count; i++)
            {
                if (categorieSq != "")
                {
                    categorieSq = categorieSq + "|";
                }
                categorieSq = categorieSq + this.ListaCategorieSq[i].categoriaSq;
            }
            string categorie = "";
            for (int j = 0; j < this.ListaCategorie.Count; j++)
            {
                if (categorie != "")
                {
                    categorie = categorie + " / ";
                }
                categorie = categorie + this.ListaCategorie[j].categoria;
            }
            List<string> righe = new List<string>();
            // The prefix is built once, before the loop, and ends with the separator, so each
            // row's IscrittoSciPlus fields follow it directly. It uses the same DataGara " 00:00"
            // form as AsString.
            string prefisso = this.MID.ToString() + Separator + this.ScheduleID.ToString() + Separator + Static.GetValue(Separator, this.Stagione) + Separator + Static.GetValue(Separator, this.DataGara) + " 00:00" + Separator + Static.GetValue(Separator, this.Settore) + Separator + Static.GetValue(Separator, this.Formato) + Separator + categorieSq + Separator + categorie + Separator + Static.GetValue(Separator, this.Evento) + Separator + Static.GetValue(Separator, this.TipoIscrizione) + Separator + Static.GetValue(Separator, this.Codex) + Separator + Static.GetValue(Separator, this.CalendarNumber) + Separator;
            for (int k = 0; k < this.ListaIscritti.Count; k++)
            {
                // The doubled separator after ComitatoExtID leaves one empty column before Note.
                // The FisCode column goes through the FisCode getter, so it holds codice_FIS when
                // that is non-empty and otherwise the value stored through FisCode.
                righe.Add(prefisso + this.ListaIscritti[k].Tessera.ToString() + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Nome) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Cognome) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].DataNascita) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Sesso) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Nazione) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].FisCode) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].ClubID) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].ClubName) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].ClubShortName) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].ClubAcronym) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Regione) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Provincia) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Comitato) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].ComitatoExtID) + Separator + Separator + Static.GetValue(Separator, this.ListaIscritti[k].Note) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].PuntiDALNERIA) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].GruppoMerito) + Separator + Static.GetValue(Separator, this.ListaIscritti[k].ComitatoProvinciale));
            }
            return righe;
        }
    }
}
