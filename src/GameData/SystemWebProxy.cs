/*
 * Wraps the proxy that WebRequest.GetSystemWebProxy returns when each instance is built, and
 * passes credentials, proxy lookups and bypass checks straight to it.
 */
using System;
using System.Net;

namespace GameData
{
    public class SystemWebProxy : IWebProxy
    {
        private readonly IWebProxy proxy = WebRequest.GetSystemWebProxy();

        public ICredentials Credentials
        {
            get { return proxy.Credentials; }
            set { proxy.Credentials = value; }
        }

        public Uri GetProxy(Uri destination)
        {
            return proxy.GetProxy(destination);
        }

        public bool IsBypassed(Uri host)
        {
            return proxy.IsBypassed(host);
        }
    }
}
