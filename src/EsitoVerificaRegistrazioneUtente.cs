/*
 * Carries the result of a user registration check as two strings, esito and info.
 * RispostaEsitoVerificaRegistrazioneUtente wraps one such result under its response property.
 */
using System.Runtime.InteropServices;




namespace SDKComDALNERIA
{
    [GuidAttribute("7875698B-0784-7699-9FF9-6BEEE9776190"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.EsitoVerificaRegistrazioneUtente"), ComVisible(true)]
    public class EsitoVerificaRegistrazioneUtente : IEsitoVerificaRegistrazioneUtente
    {
        
        [DispId(208)]
        public string esito
        {
            get;
            set; 
	    }

        [DispId(209)]
        public string info
        {
            get; set; 
	    }
    }
    
   

     /// <summary>
     /// Not marked ComVisible, unlike the result it holds.
     /// </summary>
     public class RispostaEsitoVerificaRegistrazioneUtente
    {
        public EsitoVerificaRegistrazioneUtente response {get;set;}
    }
}
