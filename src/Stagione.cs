/*
 * Holds a season id and label, and sorts seasons by the label text rather than by id.
 */
using System;
using System.Runtime.InteropServices;

namespace SDKComDALNERIA
{
    [GuidAttribute("7884998B-0784-4CBE-9FF9-6BBAA9776190"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.Stagione"), ComVisible(true)]
    public class Stagione : IStagione, IComparable
    {
        

       

        #region IComparable Members

        /// <summary>
        /// Compares stagione as culture-sensitive text. A null label on this object throws
        /// NullReferenceException, and any argument that is not a Stagione throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            Stagione staz = obj as Stagione;
            if (staz != null)
                return this.stagione.CompareTo(staz.stagione);
            else
                throw new ArgumentException("Object is not a Stagione");
        }

        #endregion


        #region Stagione IStagione Members

        

        [DispId(122)]
        public int id
	    { 
                get;
                set; 
	    }

        [DispId(123)]
        public string stagione
	    { 
                get;
                set; 
	    }
            
        #endregion
    }
}
