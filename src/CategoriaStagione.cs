/*
 * Holds one category-in-season record. String fields carry the season, sector and category labels,
 * and nullable int fields carry the id, the age range and the start and end years. Each field can
 * be reached through a lower-case property whose setter replaces null with an empty string or 0.
 * It can also be reached through a DispId-marked upper-case property that stores the value as
 * given. The upper-case string getters just return the field, so they can return null. The
 * upper-case int getters cast the nullable field and throw if it was never set. Here the season is
 * a string, not a number as in Categoria.
 */
using System.Runtime.InteropServices;

namespace SDKComDALNERIA
{
    [GuidAttribute("78D4998B-0784-4CBE-9FF9-6B6659776190"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.CategoriaStagione"), ComVisible(true)]

    public class CategoriaStagione : ICategoriaStagione
    {
        #region Campi
        /// <summary>
        /// All fields start null, and only the lower-case setters guarantee a non-null value.
        /// </summary>
        private string privateStagione;
        private string privateSiglaSettore;
        private string privateSettore;
        private int? privateIDCategoria;
        private string privateCategoria;
        private string privateCodiceCategoria;
        private string privateSessoCategoria;
        private int? privateEtaMin;
        private int? privateEtaMax;
        private int? privateAnnoInizio;
        private int? privateAnnoFine;
        #endregion
        #region Proprietà

        public string stagione
        {
            get { return privateStagione; }
            // Turning null into an empty string means a caller who sets through this property
            // never reads back null. The Stagione setter below stores null unchanged.
            set { if (value == null) privateStagione = ""; else privateStagione = value; }
        }

        [DispId(221)]
        public string Stagione
        {
            get { return privateStagione; }
            // There is no null check here: assigning null leaves the field null, and the next read
            // through either property returns null.
            set { privateStagione = value; }
        }

        public string siglaSettore
        {
            get { return privateSiglaSettore; }
            set { if (value == null) privateSiglaSettore = ""; else privateSiglaSettore = value; }
        }

        [DispId(222)]
        public string SiglaSettore
        {
            get { return privateSiglaSettore; }
            set { privateSiglaSettore = value; }
        }

        public string settore
        {

            get { return privateSettore; }
            set { if (value == null) privateSettore = ""; else privateSettore = value; }
        }

        [DispId(223)]
        public string Settore
        {

            get { return privateSettore; }
            set { privateSettore = value; }
        }

        public int? idCategoria
        {
            get { return privateIDCategoria; }
            // The HasValue test repeats the null test, because a null int? has no value. Either
            // way the field becomes 0; for example, idCategoria = null makes IDCategoria return 0.
            set { if ((value == null) || (!value.HasValue)) privateIDCategoria = 0; else privateIDCategoria = value; }

        }

        [DispId(224)]
        public int IDCategoria
        {
            // Casting throws InvalidOperationException when the field is still null. IDCategoria,
            // EtaMin, EtaMax, AnnoInizio and AnnoFine each need one of their setters called before
            // they are read.
            get { return (int)privateIDCategoria; }
            set { privateIDCategoria = value; }

        }

        public string categoria
        {
            get { return privateCategoria; }
            set { if (value == null) privateCategoria = ""; else privateCategoria = value; }
        }

        [DispId(225)]
        public string Categoria
        {
            get { return privateCategoria; }
            set { privateCategoria = value; }
        }

        public string codiceCategoria
        {

            get { return privateCodiceCategoria; }
            set { if (value == null) privateCodiceCategoria = ""; else privateCodiceCategoria = value; }

        }

        [DispId(226)]
        public string CodiceCategoria
        {

            get { return privateCodiceCategoria; }
            set { privateCodiceCategoria = value; }

        }

        public string sessoCategoria
        {

            get { return privateSessoCategoria; }
            // This follows the same null-to-empty rule as the other string fields.
            set { if (value == null) privateSessoCategoria = ""; else privateSessoCategoria = value; }

        }

        [DispId(227)]
        public string SessoCategoria
        {

            get { return privateSessoCategoria; }
            set { privateSessoCategoria = value; }

        }

        public int? etaMin
        {
            get { return privateEtaMin; }
            set { if ((value == null) || (!value.HasValue)) privateEtaMin = 0; else privateEtaMin = value; }

        }

        [DispId(228)]
        public int EtaMin
        {
            get { return (int)privateEtaMin; }
            set { privateEtaMin = value; }

        }

        public int? etaMax
        {
            get { return privateEtaMax; }
            set { if ((value == null) || (!value.HasValue)) privateEtaMax = 0; else privateEtaMax = value; }

        }

        [DispId(229)]
        public int EtaMax
        {
            get { return (int)privateEtaMax; }
            set { privateEtaMax = value; }

        }

        public int? annoInizio
        {
            get { return privateAnnoInizio; }
            set { if ((value == null) || (!value.HasValue)) privateAnnoInizio = 0; else privateAnnoInizio = value; }

        }

        [DispId(230)]
        public int AnnoInizio
        {
            get { return (int)privateAnnoInizio; }
            set { privateAnnoInizio = value; }

        }

        public int? annoFine
        {
            get { return privateAnnoFine; }
            set { if ((value == null) || (!value.HasValue)) privateAnnoFine = 0; else privateAnnoFine = value; }

        }

        [DispId(231)]
        public int AnnoFine
        {
            get { return (int)privateAnnoFine; }
            set { privateAnnoFine = value; }

        }

        #endregion

    }
}
