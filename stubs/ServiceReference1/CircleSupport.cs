// Stand-in for the vendor's SOAP web service (ServiceReference1). Its token check always refuses:
// no token passes through it here.
using PAClientShared;

namespace ServiceReference1
{
    public class CircleSupportSoapClient
    {
        public enum EndpointConfiguration
        {
            CircleSupportSoap12
        }

        public CircleSupportSoapClient(EndpointConfiguration endpointConfiguration)
        {
        }

        public string DoWebStuff(string method, string json)
        {
            return "{\"Result\":false,\"MessageText\":\"The token service is not available.\"}";
        }
    }

    /// <summary>The client core's web service over the SOAP client.</summary>
    public class CircleSupportIProxy : IPAWebService
    {
        public CircleSupportIProxy(CircleSupportSoapClient client)
        {
        }
    }
}
