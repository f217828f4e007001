/*
 * Turns request parameters into source-to-target file mappings, resolves them against server
 * folders and sends the resulting files to the client. A request's numbered parameter pairs become
 * a list of Mapping. ResolveSourceOnServer expands wildcards or finds the first base folder
 * holding the file, and ResolveTargetOnServer roots targets under a base folder.
 * GenerateOutputSplitFiles streams each mapping within one split group. Every resolution step
 * drops entries whose combined path falls outside its base folder. The banned-folder list that
 * FreeFileAllowed checks against is built on first use and kept in a static field.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.IO;

namespace Pegasus.Opera3SE.InternalCommands.ServerFiles
{
    /// <summary>
    /// One source-to-target pair. The constructors set exactly one of Source or SourceAsBytes and
    /// leave the other null, and GenerateOutputSplitFiles picks its send overload by which one is
    /// set.
    /// </summary>
    internal struct Mapping
    {
        /// <summary>
        /// Number of the parameter pair this mapping came from; wildcard or paired-extension
        /// expansion produces several mappings sharing one Index.
        /// </summary>
        internal int Index;
        internal string Source;
        internal string Target;
        internal byte[] SourceAsBytes;
        
        public Mapping(int index, string source, string target)
        {
            Index = index;
            Source = source;
            SourceAsBytes = null;
            Target = target;
        }

        public Mapping(int index, byte[] sourceAsBytes, string target)
        {
            Index = index;
            Source = null;
            SourceAsBytes = sourceAsBytes;
            Target = target;
        }
    }

    internal static class ServerFileUtils
    {
        /// <summary>
        /// Conversion of parameters, which are name-value paired in the message,
        /// to map ready for iteration in either FETCH (IN) or PUT (OUT)
        /// </summary>
        /// <param name="area"></param>
        /// <param name="parameters"></param>
        /// <param name="sourcePrefix"></param>
        /// <param name="targetPrefix"></param>
        /// <returns></returns>
        internal static List<Mapping> GetMapFromDetails(string area, NamedStringsMessage parameters, string sourcePrefix, string targetPrefix)
        {
            // Reads pairs numbered from zero and stops at the first gap. With Src0, Tgt0, Src1,
            // Tgt1 and Tgt3 present, this returns two mappings, and index 3 is never reached.
            var map = new List<Mapping>();
            // For DataDict only the target keys are required, and every mapping takes the
            // whole-folder wildcard as its source.
            bool forceWildcard = area == "DataDict";
            int loop = 0;
            while (
                parameters.NamedStrings.Exists(param => param.ItemName == $"{targetPrefix}{loop}") &&
                (forceWildcard || parameters.NamedStrings.Exists(param => param.ItemName == $"{sourcePrefix}{loop}"))
                )
            {
                var source = forceWildcard ? "*.*" : parameters.GetItem($"{sourcePrefix}{loop}");
                var target = parameters.GetItem($"{targetPrefix}{loop}");
                map.Add(new Mapping(loop, source, target));
                loop++;
            }
            return map;
        }

        /// <summary>
        /// Paths and wildcards must be resolved on Server where appropriate,
        /// since Client has no knowledge of what those things are.
        /// In the case of wildcars the target location can be determined solely on client,
        /// but the wildcards themselves are able to specify multiple source files, which
        /// can only be determined on Server.
        /// In theory, the source files for one map[loop] could be different from another
        /// map[loop], in which case the original loop order would become lost,
        /// but this is irrelevant for file copying (only for upsystem data -> Server->Client messages)
        /// </summary>
        /// <param name="area"></param>
        /// <param name="basePaths"></param>
        /// <param name="originalMap"></param>
        /// <returns></returns>
        internal static List<Mapping> ResolveSourceOnServer(string area, List<string> basePaths, List<Mapping> originalMap, bool recursive)
        {
            var resolvedMap = new List<Mapping>();
            // Source must not be null here, because Contains is called on it. Wildcard entries
            // search only basePaths[0], while plain entries try every base path in order.
            foreach (var oneMap in originalMap)
            {
                if (oneMap.Source.Contains("*"))
                {
                    GetWildcardsForSource(area, basePaths[0], oneMap, resolvedMap, recursive);
                }
                else
                {
                    GetBestMatchForSource(area, basePaths, oneMap, resolvedMap);
                }
            }
            return resolvedMap;
        }

        private static void GetWildcardsForSource(string area, string basePath, Mapping oneMap, List<Mapping> result, bool recursive)
        {
            // Path.Combine returns the second argument unchanged when it is rooted, so a rooted or
            // '..' source can land outside basePath. The check below drops such entries without
            // adding anything.
            string match = Path.Combine(basePath, oneMap.Source);
            string path = Path.GetDirectoryName(match);
            string filter = Path.GetFileName(match);
            if (!IsInsideFolder(basePath, path))
            {
                return;
            }
            SearchOption searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (var foundFile in Directory.GetFiles(path, filter, searchOption))
            {
                // Strips the search folder and its following separator to get the path relative to
                // it. With path C:\B\S and a recursive hit C:\B\S\a\x.txt, this gives a\x.txt, so
                // the subfolder is recreated as Target\a\x.txt.
                var relativePath = foundFile.Replace(path, string.Empty).Substring(1);
                var fullFoundPath = Path.Combine(path, relativePath);
                var fullTargetPath = Path.Combine(oneMap.Target, relativePath);
                result.Add(new Mapping(oneMap.Index, fullFoundPath, fullTargetPath));
            }
        }

        internal static bool FreeFileAllowed(string fileName)
        {
            // An empty name is allowed rather than checked against the banned folders.
            if (string.IsNullOrEmpty(fileName))
            {
                return true;
            }
            PopulateBannedLocations();
            foreach (var bannedLocation in _bannedLocations)
            {
                // Blank entries are skipped, because Environment.GetFolderPath returns an empty
                // string for a special folder that does not exist on the machine.
                if (!string.IsNullOrEmpty(bannedLocation) && IsInsideFolder(bannedLocation, fileName))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool IsInsideFolder(string basePath, string candidatePath)
        {
            // Both paths are normalised and given a trailing separator before the prefix test.
            // Without that, C:\Data2 would count as inside C:\Data, while with it C:\Data\ matches
            // C:\Data\x\. The comparison ignores case, and an empty argument stands for the
            // current directory.
            var separator = Path.DirectorySeparatorChar.ToString();
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            var candidateFull = Path.GetFullPath(string.IsNullOrEmpty(candidatePath) ? "." : candidatePath);
            if (!baseFull.EndsWith(separator)) baseFull += separator;
            if (!candidateFull.EndsWith(separator)) candidateFull += separator;
            return candidateFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Built lazily by PopulateBannedLocations and reused for the life of the process.
        /// </summary>
        private static List<string> _bannedLocations;

        private static void PopulateBannedLocations()
        {
            if (_bannedLocations == null)
            {
                _bannedLocations = new List<string>();
                _bannedLocations.Add(Utils.GetEXEDirectory());
                _bannedLocations.Add(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows));
                _bannedLocations.Add(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles));
                _bannedLocations.Add(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86));
            }
        }

        private static void GetBestMatchForSource(string area, List<string> basePaths, Mapping oneMap, List<Mapping> result)
        {
            var i = 0;
            bool found = false;
            // A target ending in a backslash is treated as a folder, and the source's file name is
            // appended to it below.
            bool targetIsFolder = oneMap.Target.EndsWith("\\");
            var index = oneMap.Index;
            // The first base path where the source exists wins, and later base paths are not
            // tried. If no base path matches, nothing is added and the entry silently disappears
            // from the resolved map.
            while (!found && i < basePaths.Count)
            {
                var candidateSource = Path.Combine(basePaths[i], oneMap.Source);
                if (!IsInsideFolder(basePaths[i], candidateSource))
                {
                    i++;
                    continue;
                }
                string extension1, extension2;
                GetPairedExtensions(area, out extension1, out extension2);
                if (extension1 != null)
                {
                    // Reports and Labels are copied only when both paired files exist, and each
                    // gets its extension appended. For Reports with Source INV and Target out\,
                    // this adds INV.frx to out\INV.frx and INV.frt to out\INV.frt.
                    if (File.Exists(candidateSource + "." + extension1) && File.Exists(candidateSource + "." + extension2))
                    {
                        var candidateTarget = targetIsFolder ? Path.Combine(oneMap.Target, oneMap.Source) : oneMap.Target;
                        result.Add(new Mapping(index, (candidateSource + "." + extension1), (candidateTarget + "." + extension1)));
                        result.Add(new Mapping(index, (candidateSource + "." + extension2), (candidateTarget + "." + extension2)));
                        found = true;
                    }
                }
                else
                {
                    if (File.Exists(candidateSource))
                    {
                        var candidateTarget = targetIsFolder ? Path.Combine(oneMap.Target, Path.GetFileName(candidateSource)) : oneMap.Target;
                        result.Add(new Mapping(index, candidateSource, candidateTarget));
                        found = true;
                    }
                }
                i++;
            }
        }

        private static void GetPairedExtensions(string area, out string extension1, out string extension2)
        {
            // Returns null for both extensions in any other area, which makes
            // GetBestMatchForSource look for the source as a single file.
            switch (area)
            {
                case "Reports":
                    extension1 = "frx";
                    extension2 = "frt";
                    break;
                case "Labels":
                    extension1 = "lbx";
                    extension2 = "lbt";
                    break;
                default:
                    extension1 = null;
                    extension2 = null;
                    break;
            }
        }

        /// <summary>
        /// Once Source has been resolved and made into a flat map containing actual filepaths,
        /// have those files copied to the appropriate locations on the Server.
        /// </summary>
        /// <param name="originalMap"></param>
        /// <param name="basePaths">This is a prescribed list of areas where the target can be
        /// Usually just one location in the list, the same as you'd form a basic source path from.
        /// </param>
        /// <returns></returns>
        internal static List<Mapping> ResolveTargetOnServer(List<Mapping> originalMap, List<string> basePaths)
        {
            var resolvedMap = new List<Mapping>();
            foreach (var oneMap in originalMap)
            {
                // Only basePaths[0] is used. Targets that resolve outside it, including rooted
                // ones, are dropped rather than rejected with an error.
                var targetPath = Path.Combine(basePaths[0], oneMap.Target);
                if (IsInsideFolder(basePaths[0], targetPath))
                {
                    resolvedMap.Add(new Mapping(oneMap.Index, oneMap.Source, targetPath));
                }
            }
            return resolvedMap;
        }

        internal static MessageBase RestrictedAreaForUserTypeFailure(CommonRequestHeader header, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage();
            result.Success = false;
            result.MessageText = "Invalid Area for this user type";
            result.CorrelationId = header.CorrelationId;

            var progress = new ProgressMessage
            {
                Success = false,
                Failed = true,
                MessageText1 = "Invalid Area for this user type",
            };

            // Async callers also get a failed progress message. A communication failure while
            // sending it does not stop the failure result from being returned.
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, progress, failOnCommsFailure: false);
            }

            return result;
        }

        /// <summary>
        /// Make a Source-to-Target map, so that paths are known
        /// </summary>
        /// <param name="allPaths"></param>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        internal static List<Mapping> MakeMap(List<string> allPaths, string targetFolder, bool hideLastFolderLevel = false)
        {
            var result = new List<Mapping>();
            int index = 0;
            foreach (var onePath in allPaths)
            {
                // Sets which folder prefix is replaced by targetFolder. For directory C:\A\B
                // holding x.txt and target T, the default keeps the folder name and gives
                // T\B\x.txt, while hideLastFolderLevel gives T\x.txt.
                string baseSourceFolder;
                if (hideLastFolderLevel)
                    baseSourceFolder = onePath;
                else
                    baseSourceFolder = Directory.GetParent(onePath).FullName;
                var baseTargetFolder = targetFolder;

                // Paths that are neither an existing file nor an existing directory add nothing.
                if (File.Exists(onePath))
                {
                    var source = onePath;
                    var target = onePath.Replace(baseSourceFolder, baseTargetFolder);
                    // Index counts files produced, not input paths, so each mapping from a
                    // directory gets its own number.
                    result.Add(new Mapping(index++, source, target));
                }
                else if (Directory.Exists(onePath))
                {
                    foreach (var subFile in Directory.GetFiles(onePath, "*.*", SearchOption.AllDirectories))
                    {
                        var source = subFile;
                        var target = subFile.Replace(baseSourceFolder, baseTargetFolder);
                        result.Add(new Mapping(index++, source, target));
                    }
                }
            }
            return result;
        }

        internal static SimpleMessage GenerateOutputSplitFiles(CommonRequestHeader header, List<Mapping> detailsMap, ICoreObjects coreObjects)
        {
            // An empty map is reported as unsuccessful, but the split group is still opened and
            // closed.
            bool ok = detailsMap.Count > 0;
            var result = new SimpleMessage { Success = ok, MessageText = string.Empty, CorrelationId = header.CorrelationId };
            var im = coreObjects.InternalMessaging;
            var groupId = im.BeginSplitGroup(header);
            // A fixed eight-character slice of the group id tags the log lines. This needs an id
            // at least 36 characters long, or Substring throws.
            var groupIdShort = groupId.Substring(28, 8);
            coreObjects.Logging.WriteInfo($"File S->C [{groupIdShort}] START");
            coreObjects.Logging.WriteInfo($"File S->C [{groupIdShort}] USER {header.UserType}.{header.UserName}");
            coreObjects.Logging.WriteInfo($"File S->C [{groupIdShort}] SENDING {detailsMap.Count} files");
            foreach (var oneMap in detailsMap)
            {
                // A non-empty Source means a file on disk. Otherwise the in-memory bytes are sent.
                if (!string.IsNullOrEmpty(oneMap.Source))
                {
                    im.SplitAndSend(header, groupId, oneMap.Source, oneMap.Target);
                }
                else
                {
                    im.SplitAndSend(header, groupId, oneMap.SourceAsBytes, oneMap.Target);
                }
            }
            coreObjects.Logging.WriteInfo($"File S->C [{groupIdShort}] SENT {detailsMap.Count} files");
            // The group is ended only after every file has been passed to SplitAndSend. The method
            // then waits for the saved state before returning, so the caller gets its result only
            // once the whole group has been handled.
            im.EndSplitGroup(header, groupId);
            coreObjects.Logging.WriteInfo($"File S->C [{groupIdShort}] END");
            im.WaitUntilSplitGroupSaved(header, groupId);
            return result;
        }
    }
}
