using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using GemBox.Document;
using System.Data;
using System.Linq.Expressions;
using System.Reflection;
using System.Security;
using Pegasus.Opera3SE.WindowsService;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// Shared static helper methods
    /// </summary>
    /// <remarks>
    /// A few useful methods carried over from other solutions.
    /// 
    /// For example, methods are required now to help with extension methods such as ".IsTrue()" (for handling db->SQL bool values) and ".ToXML()" - converting Vfp nulls into "" and dates to ISO format for use with XML.
    /// 
    /// Also, although this has been used a base for the service, it is likely that a utility method will be needed at some stage to to help mass initialise files (using FastWindowsFiles for example) for a whole location (a database) so that functions like "FastWindowsFileAlter" are using quickly cached, primed file handles. Similar to code already carried over as "SetUpAvailableDbfCacheForFolder" from Pegasus.Opera3SE.WindowsService (service version) already exists.
    /// </remarks>
    /// <example>
    /// An example option:
    /// <code>
    /// //Make the XML
    /// sXML = ""&lt;Users&gt;"" +
    /// ""&lt;LastLogin&gt;&lt;LoggedInDate&gt;"" + DateTime.Now.ToString(""dd/MM/yyyy"") + ""&lt;/LoggedInDate&gt;&lt;LoggedInTime&gt;"" + DateTime.Now.ToString(""HH:mm:ss"") + ""&lt;/LoggedInTime&gt;&lt;/LastLogin&gt;"" +
    /// ""&lt;PasswordValid&gt;"" + (ValidUser[""PASS_VALID""] == null ? """" : ((string)ValidUser[""PASS_VALID""]).FlagToXML()) + ""&lt;/PasswordValid&gt;"" +
    /// ""&lt;/Users&gt;"";
    /// </code>
    /// </example>
    public static class Utils
    {
        /// <summary>
        /// Cached on first call and kept for the process lifetime.
        /// </summary>
        private static string _exeDirectory = null;
        /// <summary>
        /// Matched after lower-casing, so "YES" and "Y" count as true; strings in neither list are
        /// neither true nor false.
        /// </summary>
        private static readonly List<string> ValsForTrue = new List<string> { "true", "t", "yes", "y", "1" };
        private static readonly List<string> ValsForFalse = new List<string> { "false", "f", "no", "n", "0" };

        /// <summary>
        /// Return a formatted exception for logging
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="narrative"></param>
        /// <returns></returns>
        public static string FormatException(Exception ex, string narrative)
        {
            // Newlines in the message become tabs so the Message line stays on one line; the
            // narrative comes first.
            return string.Format("{5}{0}Exception:\t{1}{0}Message:\t{2}{0}Source:\t\t{3}{0}StackTrace{0}--------------{0}{4}{0}",
                Environment.NewLine,
                ex.GetType(),
                ex.Message.Replace("\r", string.Empty).Replace('\n', '\t'),
                ex.Source,
                ex.StackTrace,
                narrative);
        }

        /// <summary>
        /// Convert a vbLang run-time string into an appropriate SQL string or number.
        /// </summary>
        public static string ToSQL<T>(this T value)
        {
            string returnData = string.Empty;

            if (value == null)
            {
                returnData = "NULL";
            }
            else
            {
                string typeDescriptor = typeof(T).Name.ToLower();

                //Manage Nullables
                if (typeof(T).Name.ToLower() == "nullable`1")
                {
                    typeDescriptor = Nullable.GetUnderlyingType(typeof(T)).Name.ToLower();
                }

                switch (typeDescriptor)
                {
                    case "string":
                        // Single quotes are doubled and the N prefix keeps Unicode, e.g. O'Neil
                        // becomes N'O''Neil'.
                        returnData = "N'" + value.ToString().Replace("'", "''") + "'";
                        break;
                    case "bool":
                    case "boolean":
                        // Booleans map to SQL bit literals 1 and 0.
                        returnData = (value.ToString() == "True") ? "1" : "0";
                        break;
                    case "datetime":
                        // ISO 8601 with milliseconds, e.g. N'2020-03-04T05:06:07.089', read the
                        // same whatever the server language.
                        returnData = string.Format("N'{0:yyyy-MM-dd}T{0:HH:mm:ss.fff}'", value);
                        break;
                    case "decimal":
                    case "double":
                    case "int":
                    case "short":
                    case "int16":
                    case "int32":
                    case "int64":
                    case "byte":
                        returnData = value.ToString();
                        break;
                    default:
                        // Any type not listed throws rather than producing an unquoted value.
                        throw new NotImplementedException("ToSQL failure UNKNOWN: " + typeof(T).UnderlyingSystemType);
                }
            }

            return returnData;
        }

        /// <summary>
        /// Convert a vbLang run-time string into an appropriate XML string or number.
        /// </summary>
        public static string ToXML<T>(this T value)
        {
            string returnData = string.Empty;

            if (value == null)
            {
                returnData = string.Empty;
            }
            else
            {
                string typeDescriptor = typeof(T).Name.ToLower();

                //Manage Nullables
                if (typeof(T).Name.ToLower() == "nullable`1")
                {
                    typeDescriptor = Nullable.GetUnderlyingType(typeof(T)).Name.ToLower();
                }

                switch (typeDescriptor)
                {
                    case "string":
                        // Escapes &, <, >, quotes and apostrophes for XML text.
                        returnData = SecurityElement.Escape(value.ToString());
                        break;
                    case "bool":
                    case "boolean":
                        returnData = (value.ToString() == "True") ? "1" : "0";
                        break;
                    case "datetime":
                        // The value is written as given with a literal Z appended; no time-zone
                        // conversion is done.
                        returnData = string.Format("{0:yyyy-MM-ddTHH:mm:ss.fffZ}", value);
                        break;
                    case "decimal":
                    case "double":
                    case "int":
                    case "short":
                    case "int16":
                    case "int32":
                    // int64 is not in this list, so long values throw here though ToSQL accepts
                    // them.
                    case "byte":
                        returnData = value.ToString();
                        break;
                    default:
                        throw new NotImplementedException("ToXML failure UNKNOWN: " + typeof(T).UnderlyingSystemType);
                }
            }

            return returnData;
        }

        /// <summary>
        /// Wrap content in XML wrapper using name provided
        /// </summary>
        public static string EncloseXML(this string value, string nodeName)
        {
            // Only an exactly empty string produces the self-closing form; null goes to the full
            // form with empty content.
            if (value == string.Empty)
            {
                return string.Format("<{0}/>", nodeName);
            }
            else
            {
                return string.Format("<{0}>{1}</{0}>", nodeName, value);
            }
        }

        /// <summary>
        /// Helper for marking a purpose identifier onto a guid to use as a key in the main Cache (therefore the output length must be 36, making the max purpose length 3 and the separator one char)
        /// Purpose can only use lower case characters
        /// </summary>
        /// <param name="purpose"></param>
        /// <returns></returns>
        public static string TaggedGuid(string purpose)
        {
            // Three characters plus the colon plus 32 hex digits gives the required 36, e.g.
            // "abc:" followed by a dashless GUID.
            if (purpose.Length != 3 || purpose.ToLower() != purpose)
            {
                throw new ArgumentOutOfRangeException("purpose", "Purpose must be 3 lower-case characters.");
            }

            return purpose + ":" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Determine whether a string appears in a comma-separated values string
        /// Searches for exact matches, including case sensitivty (it's down to the developer to supporting lower/upper-case differences by using ."Trim().ToLower()" at both ends)
        /// For case insensitive matching on both sides define and use a third extension function InCSVListNoCase with those additional modifications
        /// </summary>
        public static bool InCSVList(this string searchValue, string csvList)
        {
            // Commas are added on both ends so a value only matches a whole item, e.g. "ab" is not
            // found in "abc,d".
            return ("," + csvList + ",").Contains("," + searchValue + ",");
        }

        /// <summary>
        /// Substring helper
        /// </summary>
        public static string BeforeFirst(this string original, char delimiter, DelimiterNotFoundOption missingDelimiterOption = DelimiterNotFoundOption.ReturnOriginal)
        {
            int index = original.IndexOf(delimiter);

            if (index == -1)
            {
                return DelimiterNotFoundResult(original, missingDelimiterOption);
            }
            else
            {
                return original.Substring(0, index);
            }
        }

        /// <summary>
        /// Substring helper
        /// </summary>
        public static string AfterFirst(this string original, char delimiter, DelimiterNotFoundOption missingDelimiterOption = DelimiterNotFoundOption.ReturnOriginal)
        {
            int index = original.IndexOf(delimiter);

            if (index == -1)
            {
                return DelimiterNotFoundResult(original, missingDelimiterOption);
            }
            else
            {
                return original.Substring(index + 1);
            }
        }

        /// <summary>
        /// Substring helper
        /// </summary>
        public static string BeforeLast(this string original, char delimiter, DelimiterNotFoundOption missingDelimiterOption)
        {
            int index = original.LastIndexOf(delimiter);

            if (index == -1)
            {
                return DelimiterNotFoundResult(original, missingDelimiterOption);
            }
            else
            {
                return original.Substring(0, index);
            }
        }

        /// <summary>
        /// Substring helper
        /// </summary>
        public static string AfterLast(this string original, char delimiter, DelimiterNotFoundOption missingDelimiterOption)
        {
            int index = original.LastIndexOf(delimiter);

            if (index == -1)
            {
                return DelimiterNotFoundResult(original, missingDelimiterOption);
            }
            else
            {
                return original.Substring(index + 1);
            }
        }

        /// <summary>
        /// Unknown option values fall back to null.
        /// </summary>
        private static string DelimiterNotFoundResult(string original, DelimiterNotFoundOption missingDelimiterOption)
        {
            switch (missingDelimiterOption)
            {
                case DelimiterNotFoundOption.ReturnNull:
                    return null;
                case DelimiterNotFoundOption.ReturnEmptyString:
                    return string.Empty;
                case DelimiterNotFoundOption.ReturnOriginal:
                    return original;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Enable services log, useful for failures on startup that are usually hard to diagnose
        /// Hard wired name for now
        /// </summary>
        /// <param name="message"></param>
        internal static void WriteToEventLog(string message)
        {
            WriteToLog(message, System.Diagnostics.EventLogEntryType.Information);
        }

        internal static void WriteToEventLogWarning(string message)
        {
            WriteToLog(message, System.Diagnostics.EventLogEntryType.Warning);
        }

        internal static void WriteToEventLogError(string message)
        {
            WriteToLog(message, System.Diagnostics.EventLogEntryType.Error);
        }

        private static void WriteToLog(string message, System.Diagnostics.EventLogEntryType eventType)
        {
            //Guard against write failure
            try
            {
                // The event source name has the service mode appended, so each mode writes under
                // its own source.
                System.Diagnostics.EventLog.WriteEntry(string.Format("Pegasus Opera Service{0}", ServiceState.Mode), message, eventType);
            }
            catch { }
        }

        /// <summary>
        /// Get .exe directory
        /// </summary>
        /// <returns></returns>
        internal static string GetEXEDirectory()
        {
            // Empty or null forces a fresh lookup; after that the cached value is returned.
            if (string.IsNullOrEmpty(_exeDirectory))
            {
                //Store forever
                _exeDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                //ALTERNATIVE LOCATION FEATURE - ie for SE Server effort
                if (File.Exists(Path.Combine(_exeDirectory, "_AltLoad.txt")))
                {
                    //Override with contents of file
                    _exeDirectory = File.ReadAllText(Path.Combine(_exeDirectory, "_AltLoad.txt")).Trim();
                }
            }
            return _exeDirectory;
        }

        /// <summary>
        /// Takes the first seven characters of ProductVersion; shorter versions throw.
        /// </summary>
        internal static string FullVersionNumber
        {
            get
            {
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.Substring(0, 7);
            }
        }

        /// <summary>
        /// Not typically used as too detailed to persist in Opera tables but useful diagnostic
        /// </summary>
        internal static string FullDetailedVersionNumber
        {
            get
            {
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            }
        }

        internal static int NumericVersionNumber
        {
            get
            {
                //Sort of neat conversion to a true number from 1.2.0
                //x10000 x100  x1
                //1     * 20   + 0
                string prodVer = FullVersionNumber;

                // Expects the form M.mm.nn, e.g. "3.01.05" gives 30000 + 100 + 5 = 30105.
                return (10000 * int.Parse(prodVer.Substring(0, 1))) + (100 * int.Parse(prodVer.Substring(2, 2))) + int.Parse(prodVer.Substring(5, 2));
            }
        }

        /// <summary>
        /// Integer division drops the last three digits, e.g. 30105 becomes 30000.
        /// </summary>
        internal static int NumericVersionNumberForActivation
        {
            get
            {
                //Number based on minors only(Major.Minor.News) as news shouldn't affect compatibility with activation records
                return 1000 * (NumericVersionNumber / 1000);
            }
        }

        /// <summary>
        /// Get formatted built time from assembly
        /// </summary>
        /// <returns></returns>
        internal static string BuiltDateTimeFormatted()
        {
            // Uses the caller's assembly, not this one.
            return BuiltDateTimeFormatted(Assembly.GetCallingAssembly());
        }

        internal static string BuiltDateTimeFormatted(Assembly assembly)
        {
            //Return value
            string returnData = "unknown";

            //Make safe
            try
            {
                // Any read or parse failure leaves "unknown".
                returnData = BuiltDateTimeHelper(assembly).ToString("G");
            }
            catch { }

            return returnData;
        }

        private static DateTime BuiltDateTimeHelper(Assembly assembly)
        {
            //Stored as property of file in directory
            return BuiltDataTimeHelper(assembly.Location);
        }

        /// <summary>
        /// Helper for creating directory safely (not CRASHING out on any failure, good for weedy servers that may not allow this action)
        /// </summary>
        /// <param name="pathName">Filename or a directory name</param>
        /// <param name="isFileNamePassed">Is filename in pathname or is pathname a folder to create</param>
        /// <returns>Returns true if folder exists on exit without error</returns>
        internal static bool SafeCreateDirectory(string pathName, bool isFileNamePassed = false)
        {
            try
            {
                // With a file path, only its parent folder is created; CreateDirectory succeeds if
                // the folder already exists.
                if (isFileNamePassed)
                {
                    //Path to file - file doesn't exists, creation failure falls through to false return
                    Directory.CreateDirectory(Path.GetDirectoryName(pathName));
                }
                else
                {
                    //Path to directory
                    Directory.CreateDirectory(pathName);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        internal static bool SafeCreateDirectory(string pathName, string subDir)
        {
            return SafeCreateDirectory(Path.Combine(pathName, subDir), false);
        }

        /// <summary>
        /// Helper to delete SE Server session directories
        /// </summary>
        internal static bool SafeDeleteDirectory(this string directoryName)
        {
            // Up to ten delete attempts two seconds apart, since files in the folder may still be
            // held open briefly.
            int retryCounter = 10;

            while (Directory.Exists(directoryName) && retryCounter > 0)
            {
                try
                {
                    retryCounter--;

                    if (Directory.Exists(directoryName))
                    {
                        Directory.Delete(directoryName, true);
                    }
                }
                catch (Exception)
                {
                    //Suppress failures here and retry
                }

                //delay any more attempts on this directory for a while (2 secs)
                if (Directory.Exists(directoryName))
                {
                    System.Threading.Thread.Sleep(2000);
                }
            }

            //Delay return until visible as gone
            retryCounter = 10;

            while (Directory.Exists(directoryName) && retryCounter > 0)
            {
                retryCounter--;

                System.Threading.Thread.Sleep(100);
            }

            //If we are here without an exception then report on whether we succeeded or failed on visible result
            return !Directory.Exists(directoryName);
        }

        internal static bool SafeCopyDirectory(this string sourceDirName, string destDirName, bool recursive, bool safeSkipExisting = false)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                return false;
            }

            try
            {
                // Subfolders are listed before copying files, so a destination nested inside the
                // source is not revisited.
                DirectoryInfo[] dirs = dir.GetDirectories();

                // If the destination directory doesn't exist, create it.
                SafeCreateDirectory(destDirName);

                // Get the files in the directory and copy them to the new location.
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string fileTarget = Path.Combine(destDirName, file.Name);

                    //Skip if both file and safeSkipExisting are set
                    if (!(File.Exists(fileTarget) && safeSkipExisting))
                    {
                        // Without safeSkipExisting an existing target file throws and the whole
                        // copy returns false, possibly partway through.
                        file.CopyTo(fileTarget, false);
                    }
                }

                //If copying subdirectories, copy them and their contents to new location.
                if (recursive)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string tempPath = Path.Combine(destDirName, subdir.Name);
                        // The results of subfolder copies are not checked; only exceptions at this
                        // level give false.
                        SafeCopyDirectory(subdir.FullName, tempPath, recursive, safeSkipExisting);
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicate whether current text is a "true" text based on assumptions
        /// </summary>
        public static bool IsTrue(this string value)
        {
            // Null is treated as empty, which is in neither list.
            return ValsForTrue.Contains((value ?? string.Empty).ToLower());
        }

        /// <summary>
        /// Indicate whether current text is a "false" text based on assumptions
        /// </summary>
        public static bool IsFalse(this string value)
        {
            return ValsForFalse.Contains((value ?? string.Empty).ToLower());
        }

        /// <summary>
        /// Streams for SQL files are baked into the assembly
        /// </summary>
        /// <param name="resourceCode"></param>
        /// <returns></returns>
        public static string GetSQLResource(string resourceCode)
        {
            //Return value
            string returnData = string.Empty;

            try
            {
                //NB: Resource names work from the namespace, folder (if any), then the name of the file
                string resourceName = string.Format("Pegasus.Opera3SE.DatabaseScripts.{0}.sql", resourceCode);

                //Read embedded file
                Stream readStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

                // An unknown resource code yields an empty string, the same as a read failure.
                if (readStream != null)
                {
                    //Return as string
                    returnData = new StreamReader(readStream).ReadToEnd();
                }
            }
            catch
            {
                //Let failure pass as empty string
                returnData = string.Empty;
            }

            return returnData;
        }

        /// <summary>
        /// CONCEPT: Clamps a number between a minimum and a maximum. 
        /// E.g. n = n.Clamp(5, 10) will make sure that n is between 5 &amp; 10, inclusive
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static T Clamp<T>(this T value, T min, T max)
                where T : System.IComparable<T>
        {
            // Assumes min is not greater than max; otherwise min wins for small values.
            if (value.CompareTo(min) < 0)
            {
                return min;
            }
            if (value.CompareTo(max) > 0)
            {
                return max;
            }
            return value;
        }

        public static string GetProductVersion()
        {
            var v = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            // Build time comes from the assembly that called this method.
            DateTime dt = Utils.BuiltDateTimeHelper();

            string version = v.ProductVersion; // e.g. 3.1.1.0 (32)

            if (!string.IsNullOrEmpty(version) && version.Length > 7)
                version = v.ProductVersion.Substring(0, 7); // Strip .0 (32)

            return version + " Build " + dt.ToString("dd/MM/yyyy HH:mm");
        }

        public static string GetServerVersion()
        {
            var v = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return v.ProductVersion; // e.g. 3.1.1.0 (32)
        }

        private static DateTime BuiltDateTimeHelper()
        {
            //Stored as property of file in directory
            return BuiltDataTimeHelper(Assembly.GetCallingAssembly().Location);
        }

        private static DateTime BuiltDataTimeHelper(string filePath)
        {
            // Offset 60 in a PE file holds the offset of the PE header, and the linker timestamp
            // is 8 bytes into that header.
            const int PeHeaderOffset = 60;
            const int LinkerTimestampOffset = 8;

            // Only the first 2048 bytes are read, so the PE header must start within them.
            byte[] b = new byte[2048];
            Stream s = null;
            try
            {
                s = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(b, PeHeaderOffset);
            // The timestamp is seconds since 1970-01-01 UTC.
            int secondsSince1970 = BitConverter.ToInt32(b, i + LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Converted to local time using whole hours only, so half-hour offsets lose their
            // minutes.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }

        /// <summary>
        /// Counts longer than the string return it whole; a negative count throws.
        /// </summary>
        public static string TakeLeft(this string @this, int takeCount)
        {
            if (@this.Length <= takeCount)
            {
                return @this;
            }
            else
            {
                return @this.Substring(0, takeCount);
            }
        }

        public static string TakeRight(this string @this, int takeCount)
        {
            if (@this.Length <= takeCount)
            {
                return @this;
            }
            else
            {
                return @this.Substring(@this.Length - takeCount);
            }
        }

        /// <summary>
        /// 1 to 26 give A to Z; 27 to 36 give 0 to 9, e.g. 27 gives 65 - 1 + 27 - 43 = 48, which is
        /// '0'.
        /// </summary>
        public static string ValueToCharacter(this int input)
        {
            //A to Z from 1, then digits
            return ((char)(65 - 1 + input - (input > 26 ? 43 : 0))).ToString();
        }

        /// <summary>
        /// Create a crappy hash (doesn't need to be secure or reversible)
        /// </summary>
        public static string MakeHash(this string source, int hexCharsWidth)
        {
            return Utils.MakeHash(Encoding.UTF8.GetBytes(source), hexCharsWidth);
        }

        /// <summary>
        /// SHA-256 yields 64 hex characters, so hexCharsWidth must be between 0 and 64 or Substring
        /// throws.
        /// </summary>
        public static string MakeHash(byte[] source, int hexCharsWidth)
        {
            SHA256Managed alg = new SHA256Managed();
            byte[] hash = alg.ComputeHash(source);

            StringBuilder strHash = new StringBuilder();
            foreach (byte bytHex in hash)
            {
                string strH = bytHex.ToString("X2");
                strHash.Append(strH);
            }

            return strHash.ToString().Substring(0, hexCharsWidth);
        }

        /// <summary>
        /// Maps a nullable bool onto one of three values.
        /// </summary>
        public static T If3State<T>(this bool? value, T resultForTrue, T resultForFalse, T resultForNull)
        {
            if (value != null && value == true)
            {
                return resultForTrue;
            }
            else if (value != null && value == false)
            {
                return resultForFalse;
            }
            else
            {
                return resultForNull;
            }
        }

        /// <summary>
        /// The text of a value (e.g. a data reader's column) without its surrounding spaces; DBNull gives ""
        /// </summary>
        public static string Trim(this object value)
        {
            return value?.ToString().Trim();
        }

        /// <summary>
        /// Reads an object back from the XML that SerializationTools.ToXml wrote
        /// </summary>
        public static T FromXml<T>(this string xml) where T : class, new()
        {
            return Pegasus.Opera3SE.IMS.SerializationTools.FromXml<T>(xml);
        }

        public static Dictionary<string, string> ToDictionary(this IEnumerable<KeyValuePair<string, string>> source)
        {
            // Duplicate keys throw ArgumentException.
            return source.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }
    }

    /// <summary>
    /// Enum of actions to take when looking for a delimiter in an extended string
    /// </summary>
    public enum DelimiterNotFoundOption
    {
        ReturnOriginal,
        ReturnEmptyString,
        ReturnNull
    }
}
