// Stand-in for the REST library's classes (MtdVat, Authentication, ApiControl). The outside service
// they talk to can't be reached from here, so every call that needs it answers "E503" (not
// available). Token jobs that only need the host's storage (list, info, delete) are done for real.
using System.Collections.Generic;
using System.Linq;
using Pegasus.QUASALIXRestInterfaces;

namespace Pegasus.QUASALIXRest
{
    /// <summary>
    /// Authentication reads the sandbox choice once, in its constructor, from an ApiControl
    /// override named "Live" set to "No", so that override must be set before it is built. Its
    /// token calls answer "S"/200 with '|'-joined fields, or "E"/404 when storage has no token,
    /// while MtdVat ignores its storage and ApiControl and only logs each call.
    /// </summary>
    public class Result : IResult
    {
        public bool Success { get; set; }
        public string ResponseTypeLetter { get; set; }
        public int ResponseCode { get; set; }
        public string Message { get; set; }

        internal static Result Ok(string message) => new Result { Success = true, ResponseTypeLetter = "S", ResponseCode = 200, Message = message };
        internal static Result Fail(int code, string message) => new Result { Success = false, ResponseTypeLetter = "E", ResponseCode = code, Message = message };
        internal static Result NoService(string action) => Fail(503, action + ": the service is not available on this machine");
    }

    public class ApiControl : IApiControl
    {
        public Dictionary<string, string> Overrides { get; } = new Dictionary<string, string>();

        public void SetOverride(string name, string value) => Overrides[name] = value;

        internal bool UseSandbox => Overrides.TryGetValue("Live", out var live) && live == "No";
    }

    public class MtdVat : IMtdVat
    {
        private readonly IHostLogging _logger;

        public MtdVat(IHostStorage storage, IHostLogging logger, IApiControl api) { _logger = logger; }

        private IResult Call(string action) { _logger?.LogInfo(action, "no service"); return Result.NoService(action); }

        public IResult GetLiabilities(string identity, string vrn, string dateFrom, string dateTo) => Call("GetLiabilities");
        public IResult GetObligations(string identity, string vrn, string dateFrom, string dateTo, string status) => Call("GetObligations");
        public IResult GetPayments(string identity, string vrn, string dateFrom, string dateTo) => Call("GetPayments");
        public IResult GetReturn(string identity, string vrn, string periodKey) => Call("GetReturn");
        public IResult SubmitReturn(string identity, string vrn, string content) => Call("SubmitReturn");
    }

    public class Authentication : IAuthentication
    {
        private readonly IHostStorage _storage;
        private readonly IHostLogging _logger;
        private readonly bool _sandbox;

        public Authentication(IHostStorage storage, IHostLogging logger, IApiControl api)
        {
            _storage = storage;
            _logger = logger;
            _sandbox = (api as ApiControl)?.UseSandbox ?? false;
        }

        public IResult GetAuthenticationUrl(string usage, string state, string security) => Result.NoService("GetAuthenticationUrl");
        public IResult FetchToken(string identity, string usage, string state, string security) => Result.NoService("FetchToken");

        public IResult GetTokenInfo(string identity, string usage)
        {
            var token = _storage.GetToken(identity, usage, _sandbox);
            return token == null ? Result.Fail(404, "No token") : Result.Ok($"{token.Identity}|{token.Usage}|{token.IssuedAt:s}|{token.RefreshedAt:s}|{token.ExpiresIn}|{token.Scope}");
        }

        public IResult ListTokens(string identity, string usage)
        {
            var tokens = _storage.ListTokens(string.IsNullOrEmpty(identity) ? null : identity, string.IsNullOrEmpty(usage) ? null : usage, _sandbox);
            return Result.Ok(string.Join(",", tokens.Select(t => t.Identity + "|" + t.Usage)));
        }

        public IResult DeleteToken(string identity, string usage)
        {
            return _storage.DeleteToken(identity, usage, _sandbox) ? Result.Ok("Deleted") : Result.Fail(404, "No token");
        }
    }
}
