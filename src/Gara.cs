/*
 * Describes one race as COM-visible auto-properties with fixed dispatch ids 89 to 111, and sorts
 * races by dataGara. Most values are kept as strings, including dates and deadlines. Counts and
 * ids are ints, and penalitaGara is a nullable float that can be left unset.
 */
using System;
using System.Runtime.InteropServices;

namespace SDKComDALNERIA
{
    [GuidAttribute("7884998B-0504-4CBE-9FF9-6BBFF9776193"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.Gara"), ComVisible(true)]
    public class Gara : IGara, IComparable
    {
        #region IComparable Members

        /// <summary>
        /// Orders races by comparing dataGara as strings, not as parsed dates, so the result
        /// follows culture-sensitive text order. For example, "2021-01-05" sorts before
        /// "2021-02-01" because the month digit 1 comes before 2. A null dataGara on this object
        /// throws NullReferenceException; a null on the other object makes this one sort after it.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Null or non-Gara arguments fall through to the ArgumentException.
            Gara gara = obj as Gara;
            if (gara != null)
                return this.dataGara.CompareTo(gara.dataGara);
            else
                throw new ArgumentException("Object is not a Gara");
        }

        #endregion


        #region Gara IGara Members

        

        [DispId(89)]
        public int eventoID
	    { 
                get;
                set; 
	    }

        [DispId(90)]
        public int idStagione
        { 
                get; 
                set; 
	    }

        [DispId(91)]
        public int idCompetizione
	    { 
                get; 
                set; 
	    }

        [DispId(92)]
        public int idGara
	    { 
                get; 
                set; 
	    }


        [DispId(93)]
        public int progressivo
	    { 
                get; 
                set; 
	    }

        [DispId(94)]
        public string status_gara
	    { 
                get;
                set; 
	    }

        [DispId(95)]
        public string formato
	    { 
                get;
                set; 
	    }

        [DispId(96)]
        public string codex
	    { 
                get;
                set; 
	    }

        [DispId(97)]
        public string punteggi
	    { 
                get;
                set; 
	    }

        [DispId(98)]
        public string assegnaTitolo
	    { 
                get;
                set;
	    }

        [DispId(99)]
        public string disciplina
	    { 
                get;
                set; 
	    }

        [DispId(100)]
        public string sesso
	    { 
                get;
                set; 
	    }

        [DispId(101)]
        public string specialita
	    { 
                get;
                set; 
	    }

        [DispId(102)]
        public string formatGara
	    { 
                get;
                set; 
	    }

        [DispId(103)]
        public string TipoGara
	    { 
                get;
                set; 
	    }

        [DispId(104)]
        public string categorie
	    { 
                get;
                set; 
	    }

        [DispId(105)]
        public string dataGara
	    { 
                get;
                set; 
	    }


        [DispId(106)]
        public string tipoIscrizioni
	    { 
                get;
                set; 
	    }

        [DispId(107)]
        public string termineIscrizioni
	    { 
                get;
                set; 
	    }

        [DispId(108)]
        public int atletiClassificati
	    { 
                get;
                set; 
	    }

        [DispId(109)]
        public string validita
	    { 
                get;
                set; 
	    }

        /// <summary>
        /// Because it is nullable, a missing penalty can be told apart from a penalty of 0.
        /// </summary>
        [DispId(110)]
        public float? penalitaGara
	    { 
                get;
                set; 
	    }
        
        /// <summary>
        /// An int like atletiClassificati; both are 0 until they are set.
        /// </summary>
        [DispId(111)]
        public int atletiIscritti
	    { 
                get; 
                set; 
	    }
            
        #endregion
    }
}
