/*
 * Represents one competition as COM-visible properties and orders competitions by start date.
 * CompareTo parses dataInizio on both objects in the fixed dd/MM/yyyy form with the invariant
 * culture, so sorting these objects needs every dataInizio to be in that form. Competitions with
 * equal dates are ordered by idCompetizione. The other members are plain auto-properties with
 * fixed dispatch ids. The date fields other than dataInizio are stored as text and are not parsed
 * here.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace SDKComDALNERIA
{
    [GuidAttribute("7884998B-0784-4CBE-9FF9-6BBAA9136190"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.Competizione"), ComVisible(true)]
    public class Competizione : ICompetizione, IComparable
    {
        #region IComparable Members

        /// <summary>
        /// Returns a negative, zero or positive value as this competition starts before, on or
        /// after the other. For example, "05/03/2021" against "12/01/2021" parses to 5 March and 12
        /// January, which gives a positive result.
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null argument or an object of any other type fails the as-cast and reaches the
            // ArgumentException branch.
            Competizione comp = obj as Competizione;
            if (comp != null)
            {
                // ParseExact throws FormatException when the text does not match the pattern and
                // ArgumentNullException when dataInizio is null, on either object.
                DateTime c1StartDate = DateTime.ParseExact(dataInizio, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime c2StartDate = DateTime.ParseExact(comp.dataInizio, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                int rslt = c1StartDate.CompareTo(c2StartDate);
                // When the dates are equal, idCompetizione decides the order, so two competitions
                // on the same day still get a fixed order; for example, ids 12 and 40 give a
                // negative result.
                if (rslt == 0)
                    rslt = this.idCompetizione.CompareTo(comp.idCompetizione);
                return rslt;
            }
            else
                throw new ArgumentException("Object is not a Competizione");
        }

        #endregion
        #region Competizione ICompetizione Members

        
        /// <summary>
        /// Each DispId fixes the dispatch id that IDispatch callers use for the member; in this
        /// class the ids run from 129 to 155.
        /// </summary>
        [DispId(129)]
        public int idStagione
	    { 
                get;
                set; 
	    }

        [DispId(130)]
        public int idCompetizione
	    { 
                get;
                set; 
	    }

        [DispId(131)]
        public int idSettore
	    { 
                get;
                set; 
	    }


        [DispId(132)]
        public string settore
	    { 
                get;
                set; 
	    }

        [DispId(133)]
        public string disciplina
	    { 
                get;
                set; 
	    }

        [DispId(134)]
        public string formato
	    { 
                get;
                set; 
	    }

        [DispId(135)]
        public string nome
	    { 
                get;
                set; 
	    }

        [DispId(136)]
        public string sottotitolo
	    { 
                get;
                set; 
	    }

        [DispId(137)]
        public int idLivello
	    { 
                get; 
                set; 
	    }
        
        [DispId(138)]
        public string livello
	    { 
                get; 
                set; 
	    }

        [DispId(139)]
        public string organizzatore
	    { 
                get; 
                set; 
	    }

        [DispId(140)]
        public string nazione
	    { 
                get;
                set; 
	    }

        [DispId(141)]
        public string regione
	    { 
                get; 
                set; 
	    }

        [DispId(142)]
        public string provincia
	    { 
                get; 
                set; 
	    }

        [DispId(143)]
        public string comune
	    { 
                get; 
                set; 
	    }

        [DispId(144)]
        public string localita
	    { 
                get; 
                set; 
	    }

        [DispId(145)]
        public string tipoGestore
	    { 
                get;
                set; 
	    }

        /// <summary>
        /// Stored as text; CompareTo expects it in dd/MM/yyyy form.
        /// </summary>
        [DispId(146)]
        public string dataInizio
	    { 
                get;
                set; 
	    }

        [DispId(147)]
        public string dataFine
	    { 
                get;
                set; 
	    }

        [DispId(148)]
        public string dataInizioIscrizione
	    { 
                get;
                set; 
	    }

        [DispId(149)]
        public string dataFineIscrizione
	    { 
                get;
                set; 
	    }


        [DispId(150)]
        public string iscrizioni
	    { 
                get;
                set; 
	    }

        [DispId(151)]
        public string status
	    { 
                get;
                set; 
	    }

        [DispId(152)]
        public string gestore
	    { 
                get;
                set; 
	    }

        [DispId(153)]
        public string comitatoRegionale
	    { 
                get; 
                set; 
	    }
        
        [DispId(154)]
        public string comitatoProvinciale
	    { 
                get; 
                set; 
	    }

        [DispId(155)]
        public string gareStessoGiorno
	    { 
                get;
                set; 
	    }
            
        #endregion
    }
}
