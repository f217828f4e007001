// Stand-in for the XML (PAYE DPS) library: its contracts, which the server implements (HostStorageDps,
// HostLoggingDps) and calls (DPSUtils), and its PayeDps class. The outside service can't be reached
// from here, so a query or retrieve answers "E503" (not available). Only the members the server uses.
using System;
using System.Collections.Generic;

namespace Pegasus.QUASALIXXmlInterfaces
{
    /// <summary>
    /// PayeDps keeps only the logger it is given and never reads the storage or the ApiControl
    /// overrides, so the identities and passwords passed to it go unused. Each call logs "no
    /// service" when a logger is present and returns a Result with Success false.
    /// </summary>
    public interface IHostLogging
    {
        void LogError(string action, string message, string formattedException);
        void LogInfo(string action, string message);
    }

    public interface IToken
    {
        string Identity { get; set; }
        string GGPassword { get; set; }
        DateTime IssuedAt { get; set; }
        string Content { get; set; }
    }

    public class PersistableToken : IToken
    {
        public string Identity { get; set; }
        public string GGPassword { get; set; }
        public DateTime IssuedAt { get; set; }
        public string Content { get; set; }
    }

    public interface IHostStorage
    {
        bool DeleteToken(string identity);
        IToken GetToken(string identity);
        bool SaveToken(IToken token);
    }

    public interface IResult
    {
        bool Success { get; }
        string ResponseTypeLetter { get; }
        int ResponseCode { get; }
        string Message { get; }
    }

    public interface IApiControl
    {
        void SetOverride(string name, string value);
    }

    public interface IPayeDps
    {
        IResult DpsQuery(string identity, string password, string entity, string dataType, string fromIndex, string fromDate);
        IResult DpsRetrieve(string identity, string password, string entity, string dataType, string fromIndex, string fromDate);
    }
}

namespace Pegasus.QUASALIXXml
{
    using Pegasus.QUASALIXXmlInterfaces;

    public class Result : IResult
    {
        public bool Success { get; set; }
        public string ResponseTypeLetter { get; set; }
        public int ResponseCode { get; set; }
        public string Message { get; set; }
    }

    public class ApiControl : IApiControl
    {
        public Dictionary<string, string> Overrides { get; } = new Dictionary<string, string>();

        public void SetOverride(string name, string value) => Overrides[name] = value;
    }

    public class PayeDps : IPayeDps
    {
        private readonly IHostLogging _logger;

        public PayeDps(IHostStorage storage, IHostLogging logger, IApiControl api) { _logger = logger; }

        private IResult NoService(string action)
        {
            _logger?.LogInfo(action, "no service");
            return new Result { Success = false, ResponseTypeLetter = "E", ResponseCode = 503, Message = action + ": the service is not available on this machine" };
        }

        public IResult DpsQuery(string identity, string password, string entity, string dataType, string fromIndex, string fromDate) => NoService("DpsQuery");
        public IResult DpsRetrieve(string identity, string password, string entity, string dataType, string fromIndex, string fromDate) => NoService("DpsRetrieve");
    }
}
