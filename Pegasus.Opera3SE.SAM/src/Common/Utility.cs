using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.SAM.Common
{
    class Utility
    {
        public enum ACTION
        {
            ADDUSER = 0,
            REMOVEUSER = 1,
            ADDLOG = 2
        };


        /// <summary>
        /// Converts a view model into an appropriate WPF form and shows it as a popup window.
        /// </summary>
        /// <param name="vm"></param>
        public static void DisplayView(dynamic vm)
        {
            // Make the data context the view model, and show the resource contained in the DataTemplate associated with that model type.
            dynamic vr = Application.Current.TryFindResource(vm.GetType());
            // If no resource is registered for the view model type, or it is not a Window, nothing
            // is shown.
            if ((vr != null) && (vr is Window))
            {    // Can't use pattern match because then we lose the compile-time type info on vr which is required for assigning to DataContext
                vr.DataContext = vm;
                vr.Show();
            }
        }

        /// <summary>
        /// Sets the icon for a given popup window.
        /// </summary>
        /// <param name="window"></param>
        public static void SetWindowIcon(Window window)
        {
            Uri iconFile = new Uri("pack://application:,,,/SAMicon.ico", UriKind.RelativeOrAbsolute);
            window.Icon = BitmapFrame.Create(iconFile);
        }


        public static void UpdateUI(dynamic controlBinding, dynamic data, ACTION action)
        {
            switch (action)
            {
                case ACTION.ADDUSER:
                    // Callers may run on other threads. BeginInvoke moves the change onto the UI
                    // thread without waiting, so the item appears after this method returns.
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        controlBinding.Add(data);
                    }));
                    break;

                case ACTION.REMOVEUSER:
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        string user = data.User;
                        // The collection is cast to the connection type so the LINQ query can
                        // match by user. If no user matches, Remove is given null.
                        ObservableCollection<UserConnectionMessage.UserConnection> connections = (controlBinding as ObservableCollection<UserConnectionMessage.UserConnection>);
                        var connToRemove = connections.Where(x => x.User == user).FirstOrDefault();
                        controlBinding.Remove(connToRemove);
                    }));
                    break;

                case ACTION.ADDLOG:
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        controlBinding.Add(data);

                        ICollectionView cv = CollectionViewSource.GetDefaultView(controlBinding);
                        // The sort is added on each new log and not cleared first, so the view
                        // collects repeated descriptions that all sort the same way.
                        cv.SortDescriptions.Add(new SortDescription("EventLoggedAt", ListSortDirection.Descending));
                    }));
                    break;
            }
        }

        /// <summary>
        /// Returns the default file path where the config file and certificate should be placed.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        /// <summary>
        /// Shuts down SAM. Called when dialog window is closing.
        /// </summary>
        public static void ShutDown()
        {
            Application.Current.Shutdown();
        }

        public static void ShowHelp()
        {
            // BaseDirectory normally ends in a separator already, so the path holds a double
            // backslash. Windows accepts this.
            string path = AppDomain.CurrentDomain.BaseDirectory + "\\HelpFiles\\overview.htm";
            try
            {
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                // A failure to open the help file is reported to the user rather than thrown.
                MessageBox.Show("Unable to open file " + path + ". " + ex.Message + ".");
            }
        }

        public static string GetProductVersion()
        {

            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            DateTime builtDate = BuiltDateTimeHelper();
            // The build date is always written day first, for example "25/12/2020 14:05", whatever
            // the culture.
            return fvi.ProductVersion + " Build " + builtDate.ToString("dd/MM/yyyy HH:mm");
        }

        /// <summary>
        /// Reads the first 2048 bytes of the PE file. The int at offset 60 gives the PE header
        /// start, and the linker timestamp lies 8 bytes past it, in seconds since 1970 UTC.
        /// </summary>
        private static DateTime BuiltDateTimeHelper()
        {
            // Helper method to get DLL built datetime.
            string filePath = Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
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

            int i = BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Only whole hours of the local offset are added, so a zone at +5:30 shows the time 30
            // minutes early.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }

        /// <summary>
        /// Converts system code into the displayed version. Currently, this means
        /// replacing the numeric-letter codes 00 (00 is available in Pervasive, but not
        /// a better version of SQL) with 0.
        /// </summary>
        /// <param name="systemCode">Current system code</param>
        /// <returns></returns>
        public static string SystemCodeForDisplay(string systemCode)
        {
            // Two-character codes with a leading zero, and " 0", map to one digit. For example
            // "07" becomes "7". Any other code is returned unchanged.
            switch (systemCode)
            {
                case "00": return "0";
                case "01": return "1";
                case "02": return "2";
                case "03": return "3";
                case "04": return "4";
                case "05": return "5";
                case "06": return "6";
                case "07": return "7";
                case "08": return "8";
                case "09": return "9";
                case " 0": return "0";
                default: return systemCode;
            }
        }

        /// <summary>
        /// Gets the service name and description for the display.
        /// </summary>
        public static Dictionary<string, string> GetServiceNamesList()
        {
            // The keys are service names and the values are the descriptions shown beside them.
            return new Dictionary<string, string>()
            {
                ["Pegasus Opera Service"] = "Performs server-side processing for Opera 3.",
                ["MSDTC"] = "Needed when SQL Servers are on different machines.",
                ["NetTcpPortSharing"] = "Allows multiple clients to communicate with the Opera 3 SQL SE service via shared net.tcp port."
            };
        }

        /// <summary>
        /// Expands a zip file into a list of <see name="FileWithContent">FileWithContent</see> objects. This list is then sent to the IMS to be
        /// written to the relevant company directory
        /// </summary>
        /// <param name="fileContents"></param>
        /// <returns></returns>
        public static List<MultiFileMessage.FileWithContent> ExpandZip(byte[] fileContents)
        {
            List<MultiFileMessage.FileWithContent> files = new List<MultiFileMessage.FileWithContent>();
            using (Stream fileStream = new MemoryStream(fileContents))
            {
                using (ZipArchive archive = new ZipArchive(fileStream, ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Every entry is checked before anything is read, and one bad name throws,
                        // so the caller gets either all files or none.
                        if (!IsRelativeInsideFolder(entry.FullName))
                        {
                            throw new InvalidDataException("Archive entry '" + entry.FullName + "' refers to a location outside the target folder.");
                        }

                        // Entries whose name ends in "/" or has an empty file part are folders and
                        // are added below with an empty byte array.
                        if (!entry.FullName.EndsWith("/") && entry.Name != string.Empty) //folder - no content in this.
                        {
                            using (Stream contentStream = entry.Open())
                            {
                                byte[] content = new byte[entry.Length];
                                int totalBytesRead = 0;

                                // Read may return fewer bytes than asked, so the loop keeps
                                // reading until the declared length is filled. Convert.ToInt32
                                // throws for entries of 2 GB or more.
                                while (totalBytesRead < entry.Length)
                                {
                                    int bytesRead = contentStream.Read(content, totalBytesRead,
                                        Convert.ToInt32(entry.Length) - totalBytesRead);
                                    if (bytesRead == 0)
                                    {
                                        throw new InvalidDataException("Archive entry '" + entry.FullName + "' ended before its declared length.");
                                    }
                                    totalBytesRead += bytesRead;
                                }

                                files.Add(new MultiFileMessage.FileWithContent(entry.FullName, content));
                            }
                        }
                        else
                        {
                            files.Add(new MultiFileMessage.FileWithContent(entry.FullName, new byte[0]));
                        }
                    }
                }
            }

            return files;
        }

        /// <summary>
        /// Rejects rooted names, drive or stream prefixes, and any ".." that climbs above the
        /// start. Depth tracks how far below the target folder the path has reached, so "a/../b"
        /// passes but "a/../../b" fails when depth drops below zero.
        /// </summary>
        private static bool IsRelativeInsideFolder(string entryName)
        {
            if (entryName.StartsWith("/") || entryName.StartsWith("\\") || entryName.Contains(":"))
            {
                return false;
            }

            int depth = 0;
            foreach (string part in entryName.Split('/', '\\'))
            {
                if (part == "..")
                {
                    // Checked at each step, not only at the end, so a name that leaves the folder
                    // and comes back (for example "../x/..") is still refused.
                    if (--depth < 0)
                    {
                        return false;
                    }
                }
                else if (part.Length > 0 && part != ".")
                {
                    depth++;
                }
            }

            return true;
        }
    }
}
