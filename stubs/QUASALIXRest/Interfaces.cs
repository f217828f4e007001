// Stand-in: the contracts of the REST library (MTD VAT and sign-in tokens) that the server implements
// (HostStorage, HostLogging) and calls (QUASALIXUtils). Only the members the server uses.
using System;
using System.Collections.Generic;

namespace Pegasus.QUASALIXRestInterfaces
{
    /// <summary>
    /// The host classes implement IHostLogging and IHostStorage and pass them to the library, which
    /// stores and finds tokens through them by identity, usage and sandbox flag. Every library call
    /// reports its outcome as an IResult.
    /// </summary>
    public interface IHostLogging
    {
        void LogError(string action, string message, string formattedException);
        void LogInfo(string action, string message);
    }

    public interface IToken
    {
        string Identity { get; set; }
        string Usage { get; set; }
        bool ForSandbox { get; set; }
        string AccessToken { get; set; }
        string RefreshToken { get; set; }
        long ExpiresIn { get; set; }
        DateTime IssuedAt { get; set; }
        DateTime RefreshedAt { get; set; }
        string TokenType { get; set; }
        string Scope { get; set; }
    }

    public class PersistableToken : IToken
    {
        public string Identity { get; set; }
        public string Usage { get; set; }
        public bool ForSandbox { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public long ExpiresIn { get; set; }
        public DateTime IssuedAt { get; set; }
        public DateTime RefreshedAt { get; set; }
        public string TokenType { get; set; }
        public string Scope { get; set; }
    }

    public interface IHostStorage
    {
        bool DeleteToken(string identity, string usage, bool useSandbox);
        IToken GetToken(string identity, string usage, bool useSandbox);
        List<IToken> ListTokens(string identity, string usage, bool useSandbox);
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

    public interface IMtdVat
    {
        IResult GetLiabilities(string identity, string vrn, string dateFrom, string dateTo);
        IResult GetObligations(string identity, string vrn, string dateFrom, string dateTo, string status);
        IResult GetPayments(string identity, string vrn, string dateFrom, string dateTo);
        IResult GetReturn(string identity, string vrn, string periodKey);
        IResult SubmitReturn(string identity, string vrn, string content);
    }

    public interface IAuthentication
    {
        IResult GetAuthenticationUrl(string usage, string state, string security);
        IResult FetchToken(string identity, string usage, string state, string security);
        IResult GetTokenInfo(string identity, string usage);
        IResult ListTokens(string identity, string usage);
        IResult DeleteToken(string identity, string usage);
    }
}
