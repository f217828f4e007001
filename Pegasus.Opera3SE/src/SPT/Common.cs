/*
 * Holds settings and lookups shared by the SPT code. A static constructor reads the "Transfers"
 * setting once and turns it into a size threshold for splitting files. A lookup table of
 * single-bit values is unpacked from an embedded resource by PrepareLookups. That call must run
 * before GetTimeOffset, because the table is null until then.
 */
namespace Pegasus.Opera3SE.SPT {
  using Configuration;
  using Logging;
  using System;
  using System.IO;
  using System.Reflection;
  using System.Text;

  /// <summary>
  /// Common code shared by the SPT snap-in
  /// </summary>
  internal static class Common {

    internal static readonly Encoding WindowsAnsi = Encoding.GetEncoding(1252);
    /// <summary>
    /// A buffer of 256 spaces in code page 1252.
    /// </summary>
    internal static readonly byte[] ManySpaces = WindowsAnsi.GetBytes(new string(' ', 256));
    private static byte[] _timeOffset;
    private static int _splitThreshold;

    static Common() {
      // A missing setting, or any value other than the three names below, falls back to "hybrid".
      // Matching ignores case.
      var useSplitFiles = ConfigurationManager.GetSetting("SPT", "Transfers") ?? "Hybrid";
      switch (useSplitFiles.ToLower()) {
        case "allsmall":
          _splitThreshold = int.MaxValue;
          break;
        case "allsplit":
          _splitThreshold = 1;
          break;
        case "hybrid":
        default:
          // 5 * 1024 * 1024 = 5,242,880 bytes.
          _splitThreshold = 5 * 1024 * 1024;
          break;
      };
    }

    internal static void PrepareLookups() {
      LoggingManager.Log().WriteInfo("Loading timeoffset resource.");
      var assembly = Assembly.GetExecutingAssembly();
      var resourceName = "Pegasus.Opera3SE.SPT.timeoffset.res";
      var packedContent = new byte[675];
      using (Stream stream = assembly.GetManifestResourceStream(resourceName))
      using (StreamReader reader = new StreamReader(stream)) {
        stream.Read(packedContent, 0, packedContent.Length);
      }
      _timeOffset = new byte[5400];
      for (int i = 0; i < 5400; i++) {
        // Unpacks bits least significant first. For example, entry 10 is bit 2 of byte 1.
        _timeOffset[i] = (byte)((packedContent[i / 8] >> (i % 8)) & 1);
      }
      LoggingManager.Log().WriteInfo("Loaded and expanded timeoffset resource.");
    }

    /// <summary>
    /// Seconds wrap every 5400, so 5401 reads the same entry as 1.
    /// </summary>
    internal static byte GetTimeOffset(int seconds) => _timeOffset[seconds % 5400];

    internal static int SplitFileThreshold() => _splitThreshold;
  } // internal class Common
} // Pegasus.Opera3SE.SPT
