/*
 * Answers permission questions for a user by fetching a pipe-separated permission list from the
 * server comms service and caching it per auth type and user name. Table, flag and database checks
 * prefix the requested name with "T:", "F:" or "D:" and look for that exact entry. The token check
 * only asks whether the list has any non-empty entry. Init must run before any check, because the
 * service and the cache are assigned only there.
 */
using Microsoft.AspNetCore.Authorization;

namespace DataConnector;


public static class UserSecurityHelpers
{
    private static DataConnectorServices.ISEServerComms _seServerComms;
    private static TimedCache<UserSecurityInfo> cache;

    public static void Init(DataConnectorServices.ISEServerComms seServerComms, int userCacheSeconds)
    {
        _seServerComms = seServerComms;
        cache = new TimedCache<UserSecurityInfo>(TimeSpan.FromSeconds(userCacheSeconds));
    }

    #region internal
    internal static bool CheckHasTable(AuthorizationHandlerContext context, string rawTableName)
    {
        return CheckCache(context, "T:" + rawTableName);
    }
    internal static bool CheckHasFlag(AuthorizationHandlerContext context, string flagName)
    {
        return CheckCache(context, "F:" + flagName);
    }
    internal static bool CheckHasDatabase(AuthorizationHandlerContext context, string databaseCode)
    {
        return CheckCache(context, "D:" + databaseCode);
    }
    internal static bool TokenCheck(string basicAuth)
    {
        // Passes no item, so a token counts as valid when the server returns at least one
        // non-empty permission.
        return GetFromCacheOrService("basic", basicAuth, null);
    }
    #endregion internal

    #region UserSecurityInfo
    private class UserSecurityInfo
    {
        private const char PipeChar = '|';
        private readonly List<string> _items = [];
        public UserSecurityInfo(string pipeSeparatedItems)
        {
            AddItems(pipeSeparatedItems);
        }

        public void AddItems(string pipeSeparatedItems)
        {
            _items.AddRange(pipeSeparatedItems.Split(PipeChar));
        }

        public void Clear()
        {
            _items.Clear();
        }

        public bool HasItem(string itemName)
        {
            return _items.Contains(itemName);
        }

        public string ListAllItems()
        {
            return string.Join(PipeChar, _items);
        }

        public bool HasAnyItems()
        {
            // A null or empty server reply becomes a single empty item, so this returns false for
            // it.
            return _items.Any(x => x.Length > 0);
        }

    }
    #endregion UserSecurityInfo

    private static bool CheckCache(AuthorizationHandlerContext? context, string item)
    {
        var authenticated = context?.User?.Identity?.IsAuthenticated ?? false;
        var rawUserName = authenticated ? context?.User.Identity.Name : null;
        var rawAuthType = authenticated ? context?.User.Identity.AuthenticationType : null;
        // Unauthenticated callers are refused without calling the service.
        return authenticated && GetFromCacheOrService(rawAuthType, rawUserName, item);
    }

    private static bool GetFromCacheOrService(string rawAuthType, string? rawUserName, string? itemName)
    {
        // For auth type "basic" and name "abc", the key is "basic.abc" and the service is asked
        // for "basic:abc". Only the request string is lower-cased.
        var keyName = rawAuthType + "." + rawUserName;
        if (!cache.TryGetItem(keyName, out var userSecurityInfo))
        {
            // The reply is cached whether or not it grants anything, so a refusal is also
            // remembered under this key.
            var result = _seServerComms.GetUserPermissions(rawAuthType.ToLowerInvariant() + ":" + rawUserName);
            userSecurityInfo = new UserSecurityInfo(result ?? string.Empty);
            cache.AddItem(keyName, userSecurityInfo);
        }
        if (string.IsNullOrEmpty(itemName))
        {
            return userSecurityInfo.HasAnyItems();
        }
        return userSecurityInfo.HasItem(itemName);
    }
}
