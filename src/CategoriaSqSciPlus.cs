/*
 * Wraps one categoriaSq string in a COM-visible object; COM clients reach it through
 * ICategoriaSqSciPlus, and competitions keep a list of these.
 */
namespace SDKComDALNERIA
{
    using System;
    using System.Runtime.InteropServices;
    [ComVisible(true), Guid("7884998B-0504-4CBE-9FF9-6BBAA9776191"), ClassInterface(ClassInterfaceType.None), ProgId("SDKComDALNERIA.CategoriaSqSciPlus")]
    public class CategoriaSqSciPlus : ICategoriaSqSciPlus
    {
        [DispId(65)]
        public string categoriaSq { get; set; }
    }
}
