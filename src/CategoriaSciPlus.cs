/*
 * Wraps one categoria string in a COM-visible object; COM clients reach it through
 * ICategoriaSciPlus, and competitions keep a list of these.
 */
namespace SDKComDALNERIA
{
    using System;
    using System.Runtime.InteropServices;
    [ComVisible(true), Guid("7884998B-0504-4CBE-9FF9-6BBAA9776192"), ClassInterface(ClassInterfaceType.None), ProgId("SDKComDALNERIA.CategoriaSciPlus")]
    public class CategoriaSciPlus : ICategoriaSciPlus
    {
        [DispId(66)]
        public string categoria { get; set; }
    }
}
