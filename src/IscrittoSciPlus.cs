/*
 * Holds one IscrittoSciPlus entry as a COM object, mostly as plain string properties that the
 * competition's row export reads. The FIS code is the only derived value: FisCode reads from two
 * backing fields and prefers the one set through codice_FIS.
 */
namespace SDKComDALNERIA
{
    using System;
    using System.Runtime.InteropServices;
    [ComVisible(true), Guid("7884998B-0504-4CBE-9FF9-6BBAA9776193"), ClassInterface(ClassInterfaceType.None), ProgId("SDKComDALNERIA.IscrittoSciPlus")]
    public class IscrittoSciPlus : IIscritto
    {
        /// <summary>
        /// Both backing fields start as empty strings, so FisCode returns "" until one of them is
        /// given a non-empty value.
        /// </summary>
        private string _fisCode = "";
    
        private string _codiceFIS = "";


        [DispId(67)]
        public string CategoriaSq { get; set; }

        [DispId(68)]
        public string GruppoCategoria { get; set; }

        [DispId(69)]
        public string Tessera { get; set; }

        [DispId(70)]
        public string Nome { get; set; }

        [DispId(71)]
        public string Cognome { get; set; }

        [DispId(72)]
        public string DataNascita { get; set; }

        [DispId(73)]
        public string Sesso { get; set; }

        [DispId(74)]
        public string Nazione { get; set; }

        [DispId(75)]
        public string ClubID { get; set; }

        [DispId(76)]
        public string ClubName { get; set; }

        [DispId(77)]
        public string ClubShortName { get; set; }

        [DispId(78)]
        public string ClubAcronym { get; set; }

        [DispId(79)]
        public string Regione { get; set; }

        [DispId(80)]
        public string Provincia { get; set; }

        [DispId(81)]
        public string Comitato { get; set; }

        [DispId(82)]
        public string ComitatoExtID { get; set; }

        [DispId(83)]
        public string ComitatoProvinciale { get; set; }

        [DispId(84)]
        public string Note { get; set; }

        [DispId(85)]
        public string GruppoMerito { get; set; }

        /// <summary>
        /// Reads codice_FIS first, then the value last written through this property, and returns
        /// "" when both are null or empty. Writing updates only the second source: after codice_FIS
        /// = "A" and FisCode = "B", FisCode still reads "A".
        /// </summary>
        [DispId(86)]
        public string FisCode
        {
            get
            {
                if ((_codiceFIS != null) && (_codiceFIS != ""))
                {
                    return _codiceFIS;
                }
                if ((_fisCode != null) && (_fisCode != ""))
                {
                    return _fisCode;
                }
                return "";
            }
            set
            {
                this._fisCode = value;
            }
        }

        [DispId(87)]
        public string PuntiFIS { get; set; }

        [DispId(88)]
        public string PuntiDALNERIA { get; set; }

        [DispId(232)]
        public int riserva { get; set; }

        [DispId(233)]
        public int straniero { get; set; }

        /// <summary>
        /// Has no DispId. Setting it to null or "" lets FisCode fall back to the value written
        /// through FisCode.
        /// </summary>
        public string codice_FIS
        {
            get
            {
                return _codiceFIS;
            }
            set
            {
                _codiceFIS = value;
            }
        }

        
    }
}
