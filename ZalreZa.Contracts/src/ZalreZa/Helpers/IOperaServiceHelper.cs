/*
 * Contract for a helper that is initialised with server communication access.
 */
using DataConnectorServices;

namespace ZalreZa.Helpers
{
    public interface IOperaServiceHelper
    {
        public void Init(ISEServerComms seServerComms);
    }
}
