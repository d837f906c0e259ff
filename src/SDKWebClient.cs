/*
 * Sets a timeout on every request this WebClient creates. The timeout is given in seconds and
 * converted to milliseconds.
 */
using System;
using System.Net;


namespace SDKComDALNERIA
{
    public class SDKWebClient : WebClient
    {
        private int timeoutInSeconds = 30;

        public SDKWebClient(int TimeoutInSeconds)
        {
            this.timeoutInSeconds = TimeoutInSeconds;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest lWebRequest = base.GetWebRequest(uri);
            // Seconds times 1000 gives milliseconds; for example, 30 becomes 30000.
            lWebRequest.Timeout = this.timeoutInSeconds * 1000;
            return lWebRequest;
        }
    }
}
