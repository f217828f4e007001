/*
 * Applies pending patch files at startup by moving each file from the Patches server path to the
 * matching location under the Main server path. A patch file's name is a 16-character hash prefix
 * followed by the real file name. The file is moved only when Utils.MakeHash of its bytes, at
 * length 16, equals that prefix. All outcomes are collected in one log that goes to the event log.
 * The Patches folder is deleted only when at least one file was attempted and none failed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Class manages the methods and members related to the patching the server
    /// </summary>
    static class Patcher
    {
        /// <summary>
        /// Moves new versions of files into existing paths
        /// Failures are logged to the event log
        /// </summary>
        internal static bool PatchOnStartUp()
        {
            // Cleared by any failed read, move or replace; an invalid or missing hash only logs and
            // leaves this true.
            bool result = true;
            bool attempts = false;

            StringBuilder log = new StringBuilder();

            string srcBase = ConfigurationManager.GetServerPath("Patches");
            string tgtBase = ConfigurationManager.GetServerPath("Main");

            if (Directory.Exists(srcBase))
            {
                log.AppendLine("Performing startup patching");
                log.AppendLine();

                foreach (var source in Directory.GetFiles(srcBase, "*.*", SearchOption.AllDirectories))
                {
                    // The whole file name, including the real name after the first 16 characters.
                    string hash = Path.GetFileName(source);
                    if (hash.Length > 16)
                    {
                        attempts = true;
                        log.Append(" " + source.Replace(srcBase, string.Empty));

                        // Example: Patches\Sub\<16-char hash>foo.dll maps to Main\Sub\foo.dll. The
                        // real name is taken from character 16 onward, and the Patches prefix is
                        // swapped for Main.
                        string target = Path.Combine(Path.GetDirectoryName(source), hash.Substring(16)).Replace(srcBase, tgtBase);

                        bool hashOk;
                        try
                        {
                            // A read failure is logged, marks the run as failed and skips the
                            // file.
                            hashOk = Opera3SE.Utils.MakeHash(File.ReadAllBytes(source), 16) == hash.Substring(0, 16);
                        }
                        catch (Exception ex)
                        {
                            log.AppendLine(" - FAILED - " + ex.Message);
                            result = false;
                            continue;
                        }

                        if (hashOk)
                        {
                            try
                            {
                                // The existing target is deleted first, because File.Move does not
                                // overwrite an existing file.
                                if (File.Exists(target))
                                {
                                    log.Append(" [Replace]");
                                    File.Delete(target);
                                }
                                else
                                {
                                    log.Append(" [New]");
                                }

                                File.Move(source, target);
                            }
                            catch (Exception ex)
                            {
                                log.Append(" - FAILED - " + ex.Message);
                                result = false;
                            }

                            log.AppendLine();
                        }
                        else
                        {
                            log.AppendLine(" - FAILED - invalid hash");
                        }
                    }
                    else
                    {
                        log.AppendLine(" - FAILED - missing hash");
                    }
                }

                // When no file name exceeded 16 characters, nothing is written to the event log
                // and true is returned, even if "missing hash" lines were appended.
                if (attempts)
                {
                    log.AppendLine();
                    if (result == true)
                    {
                        log.AppendLine("Patching completed OK");
                        Opera3SE.Utils.WriteToEventLog(log.ToString());
                        // Deleting the folder also removes any files that were skipped for an
                        // invalid or missing hash.
                        Directory.Delete(srcBase, true);
                    }
                    else
                    {
                        log.AppendLine("Errors while patching (see list above))");
                        Opera3SE.Utils.WriteToEventLogError(log.ToString());
                    }
                }
            }

            // Also true when the Patches folder does not exist.
            return result;
        }
    }
}
