// Stand-in for ALVAVEX_Implementor_Library: the client core's web service that providers.json can
// name. Nothing crosses a network here.
using PAClientShared;

namespace ALVAVEX_Implementor_Library
{
    public class WebService : IPAWebService
    {
    }
}
