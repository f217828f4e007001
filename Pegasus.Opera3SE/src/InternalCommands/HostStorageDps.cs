/*
 * Stores DPS tokens for the QUASALIX XML layer as one secure configuration setting per identity,
 * in the "DpsToken" group. SaveToken packs GGPassword, IssuedAt and Content into a single string
 * of key=value parts, each wrapped by a separator marker. GetToken unpacks that string with
 * Extract, and DeleteToken removes the setting.
 */
using Pegasus.Opera3SE.Configuration;
using System;
using System.Globalization;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Pegasus.Opera3SE.InternalCommands
{
  internal class HostStorageDps : Pegasus.QUASALIXXmlInterfaces.IHostStorage
  {
    /// <summary>
    /// IssuedAt round-trips through this invariant format, so any fraction of a second is lost. The
    /// parsed value is treated as local time.
    /// </summary>
    private const string InvariantDateFormat = "dd/MM/yyyy HH:mm:ss";
    private const string Sep = "<<@@>>";
    private const string SettingsGroupForTokens = "DpsToken";
    private const string PartForGGPass = "GGPassword";
    private const string PartForIssuedAt = "IssuedAt";
    private const string PartForContent = "Content";

    public bool DeleteToken(string identity)
    {
      ConfigurationManager.DeleteSetting(SettingsGroupForTokens, identity);

      // Returns true whether or not a setting existed for the identity.
      return true;
    }

    public Pegasus.QUASALIXXmlInterfaces.IToken GetToken(string identity)
    {
      string encodedToken = ConfigurationManager.GetSetting(SettingsGroupForTokens, identity);

      if (string.IsNullOrEmpty(encodedToken))
      {
        // A missing or empty setting means no stored token.
        return null;
      }
      else
      {
        return new QUASALIXXmlInterfaces.PersistableToken
        {
          Identity = identity,
          GGPassword = Extract(encodedToken, PartForGGPass),
          IssuedAt = DateTime.ParseExact(Extract(encodedToken, PartForIssuedAt), InvariantDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal),
          Content = Extract(encodedToken, PartForContent)
        };
      }
    }

    public bool SaveToken(QUASALIXXmlInterfaces.IToken token)
    {
      string issuedAt = token.IssuedAt.ToString(InvariantDateFormat, CultureInfo.InvariantCulture);

      // With GGPassword "p" and Content "c", the string reads
      // <<@@>>GGPassword=p<<@@>>IssuedAt=...<<@@>>Content=c<<@@>>. The final separator is needed
      // so Extract can find where Content ends.
      string encodedToken =
        Sep
        + PartForGGPass + "=" + token.GGPassword
        + Sep
        + PartForIssuedAt + "=" + issuedAt
        + Sep
        + PartForContent + "=" + token.Content
        + Sep;

      ConfigurationManager.SetSetting(SettingsGroupForTokens, token.Identity, ConfigurationManager.SecureSetting.Yes, encodedToken);

      return true;
    }

    private string Extract(string encoded, string key)
    {
      // Searching for the separator plus key plus "=" ensures that only a whole key at the start
      // of a part is matched.
      string kk = Sep + key + "=";
      int i = encoded.IndexOf(kk);

      if (i < 0) return null;

      i += kk.Length;
      int j = encoded.IndexOf(Sep, i);

      if (j < i) return null;

      // For "<<@@>>Content=abc<<@@>>" and the key "Content", i becomes 0 + 14 = 14 and j becomes
      // 17. The substring of length 3 is therefore "abc".
      return encoded.Substring(i, j - i);
    }
  }
}
