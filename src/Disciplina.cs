/*
 * Holds a discipline id and name, and sorts disciplines alphabetically by name through CompareTo.
 */
using System;
using System.Runtime.InteropServices;


namespace SDKComDALNERIA
{
    [GuidAttribute("7884998B-0784-4CBE-9FF9-6BEEE9776190"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.Disciplina"), ComVisible(true)]
    public class Disciplina : IDisciplina, IComparable
    {
        #region IComparable Members

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive. A null disciplina on this object
        /// throws NullReferenceException, while a null on the other object only makes this one sort
        /// after it. Arguments that are not a Disciplina throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            Disciplina disc = obj as Disciplina;
            if (disc != null)
                return this.disciplina.CompareTo(disc.disciplina);
            else
                throw new ArgumentException("Object is not a Stagione");
        }

        #endregion

        #region Disciplina IDisciplina Members

        [DispId(156)]
        public int idDisciplina
	    { 
                get;
                set; 
	    }


        [DispId(157)]
        public string disciplina
	    { 
                get;
                set; 
	    }
            
        #endregion
    }
}
