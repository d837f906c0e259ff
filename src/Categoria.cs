/*
 * Holds one category record as plain properties. Each number sits in a nullable field that is
 * exposed twice: once as an int? property whose setter turns null into 0, and once as a
 * DispId-marked int property that reads the field by casting. Writing through either form makes
 * the int form readable. A field that was never written stays null, so its int getter throws. The
 * two string properties are plain auto-properties.
 */
using System.Runtime.InteropServices;

namespace SDKComDALNERIA
{
    [GuidAttribute("78D4998B-0784-4CBE-9FF9-6B3459776190"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.Categoria"), ComVisible(true)]
    public class Categoria : ICategoria
    {
        /// <summary>
        /// Each nullable field starts as null and becomes non-null only after one of its two
        /// setters runs.
        /// </summary>
        private int? privateStagione;
        private int? privateIDSettore;
        private int? privateIDCategoria;
        private int? privateEtaMin;
        private int? privateEtaMax;
        private int? privateAnnoInizio;
        private int? privateAnnoFine;

        public int? stagione
        {
            get { return privateStagione; }
            // Mapping null to 0 keeps the field non-null, so a later read of Stagione returns 0
            // instead of failing; for example, stagione = null makes Stagione return 0.
            set { if (value == null) privateStagione = 0; else privateStagione = value; }
        }

        [DispId(182)]
        public int Stagione
        {
            // Casting a null int? throws InvalidOperationException, which happens if neither
            // stagione nor Stagione has been set. Every other int getter in this class behaves the
            // same way.
            get { return (int)privateStagione; }
            set { privateStagione = value; }
        }

        public int? idSettore
        {
            get { return privateIDSettore; }
            set { if (value == null) privateIDSettore = 0; else privateIDSettore = value; }

        }

        [DispId(183)]
        public int IDSettore
        {
            get { return (int)privateIDSettore; }
            set { privateIDSettore = value; }

        }
        public int? idCategoria
        {
            get { return privateIDCategoria; }
            set { if (value == null) privateIDCategoria = 0; else privateIDCategoria = value; }

        }

        [DispId(184)]
        public int IDCategoria
        {
            get { return (int)privateIDCategoria; }
            set { privateIDCategoria = value; }

        }

        [DispId(185)]
        public string categoria
        {
            get;
            set;
        }

        [DispId(186)]
        public string codiceCategoria
        {
            get;
            set;
        }

        public int? etaMin
        {
            get { return privateEtaMin; }
            set { if (value == null) privateEtaMin = 0; else privateEtaMin = value; }

        }

        [DispId(187)]
        public int EtaMin
        {
            get { return (int)privateEtaMin; }
            set { privateEtaMin = value; }

        }

        public int? etaMax
        {
            get { return privateEtaMax; }
            set { if (value == null) privateEtaMax = 0; else privateEtaMax = value; }

        }

        [DispId(188)]
        public int EtaMax
        {
            get { return (int)privateEtaMax; }
            set { privateEtaMax = value; }

        }

        public int? annoInizio
        {
            get { return privateAnnoInizio; }
            set { if (value == null) privateAnnoInizio = 0; else privateAnnoInizio = value; }

        }

        [DispId(189)]
        public int AnnoInizio
        {
            get { return (int)privateAnnoInizio; }
            set { privateAnnoInizio = value; }

        }

        public int? annoFine
        {
            get { return privateAnnoFine; }
            set { if (value == null) privateAnnoFine = 0; else privateAnnoFine = value; }

        }

        [DispId(190)]
        public int AnnoFine
        {
            get { return (int)privateAnnoFine; }
            set { privateAnnoFine = value; }

        }


    }
}
