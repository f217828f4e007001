/*
 * Runs an uploaded RapidDeploy package inside a temporary AppDomain. Execute takes the package
 * files from the first part of a MultiPartMessage and named parameters from the second, unpacking
 * a lone .zip into its entries. ProcessSummary then copies bracketed [Name=Value] lines from
 * summary.txt into the parameters, including the Assembly and Action values that choose what runs.
 * ProcessRapidDeployFromFiles creates the domain, has an IsolatedRunner inside it load the package
 * assembly and call its IRapidDeploy type, then unloads the domain so the loaded assemblies are
 * released. The outcome returns as a SimpleMessage and, for Async runs, also as a progress
 * message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.CoreExtra;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.RapidDeploy;
using Pegasus.Opera3SE.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using static Pegasus.Opera3SE.IMS.Messages.MultiFileMessage;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "RapidDeploy.Run",
        Description = "Upload a RapidDeploy package to the server and run it.",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "MultiPartMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_RapidDeploy_Run: IServerCommand
    {
        /// <summary>
        /// Both fields are set during Execute and read by the other methods, so each call
        /// overwrites them. A call with no summary.txt leaves _rapidDeployName as it was.
        /// </summary>
        private ICoreLogging _logging;
        private string _rapidDeployName;

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = false };

            _logging = coreObjects.Logging;
            // Expects at least two parts, files first and named parameters second. Any other shape
            // throws here, outside the try, so the exception leaves Execute.
            var parts = (details as MultiPartMessage).Parts;
            var files = (parts[0].Details as MultiFileMessage).FileContents;
            var parameters = parts[1].Details as NamedStringsMessage;

            // Only a single uploaded file ending in .zip (any case) is expanded. Several files, or
            // one non-zip file, are used exactly as sent.
            if (files.Count == 1)
            {
                if (files[0].TargetFileName.ToLower().EndsWith(".zip"))
                {
                    // Was as a binary zip.
                    files = ExpandZip(files[0].FileContent);
                }
            }

            ProcessSummary(files, parameters);

            // Run the package.
            try  
            {
                // If this throws, result keeps Success false with no message text, and the error
                // is logged against the package name taken from the summary.
                result = ProcessRapidDeployFromFiles(header, files, parameters, coreObjects);
            }
            catch (Exception exception)
            {
                _logging.WriteError($"Unable to run RapidDeploy package {_rapidDeployName}", exception);
            }

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText }, false);
            }

            return result;
        }

        private void ProcessSummary(List<FileWithContent> files, NamedStringsMessage parameters)
        {
            // A missing summary is recognised by a null TargetFileName on the FirstOrDefault
            // result. Matching ignores case but compares the whole stored name, so a summary.txt
            // inside a zip folder is not found.
            var summaryFile = files.FirstOrDefault(f => f.TargetFileName.ToLowerInvariant() == "summary.txt");

            if (summaryFile.TargetFileName != null)
            {
                // Carriage returns are removed so CRLF and LF files split into the same lines. The
                // first line, whatever it holds, becomes the package name used in log messages.
                var summary = Encoding.UTF8.GetString(summaryFile.FileContent).Replace("\r", string.Empty).Split('\n');

                _rapidDeployName = summary[0];

                foreach (var summaryLine in summary)
                {
                    // Only lines wrapped in brackets are read. For "[Assembly=Pkg.dll]",
                    // Substring(1) leaves "Assembly=Pkg.dll]", whose text before the first '='
                    // gives the name Assembly. Substring(0, Length - 1) leaves
                    // "[Assembly=Pkg.dll", whose text after the first '=' gives Pkg.dll. A line
                    // with no '=', such as "[Flag]", gives the name "Flag]" and empty contents.
                    if (summaryLine.StartsWith("[") && summaryLine.EndsWith("]"))
                    {
                        var itemName = Utils.BeforeFirst(summaryLine.Substring(1), '=', DelimiterNotFoundOption.ReturnOriginal);
                        var itemContents = Utils.AfterFirst(summaryLine.Substring(0, summaryLine.Length - 1), '=', DelimiterNotFoundOption.ReturnEmptyString);

                        parameters.AddItem(itemName, itemContents);
                    }
                }
            }
        }

        private SimpleMessage ProcessRapidDeployFromFiles(CommonRequestHeader header, List<FileWithContent> files, NamedStringsMessage parameters, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = false };

            // The Assembly value is passed on as the file name to load and the Action value as the
            // type name to instantiate inside it.
            var rapidDeployType = parameters["Assembly"];
            var rapidDeployMethod = parameters["Action"];

            // A separate domain is needed because assemblies loaded into a domain are released
            // only when that whole domain is unloaded. The package and its dependencies are loaded
            // only there.
            var domain = AppDomain.CreateDomain("FX");

            try
            {
                // IsolatedRunner derives from MarshalByRefObject, so it is created in the new
                // domain from this same assembly and called through a proxy. Run therefore loads
                // and executes the package inside that domain.
                var obj = (IsolatedRunner)domain.CreateInstanceFromAndUnwrap(Assembly.GetExecutingAssembly().Location, "Pegasus.Opera3SE.InternalCommands.IsolatedRunner");
                var extraObjects = new CoreExtraObjects();

                result = obj.Run(header, files, parameters, rapidDeployType, rapidDeployMethod, coreObjects, extraObjects);
            }
            catch (Exception exception)
            {
                result.Success = false;
                result.MessageText = $"Unable to run RapidDeploy ({rapidDeployMethod} in {rapidDeployType})";
                _logging.WriteError(result.MessageText, exception);
            }

            // Unloading happens whether the run succeeded or not; the pauses and the forced
            // collection surround the unload.
            Thread.Sleep(500);
            AppDomain.Unload(domain);
            GC.Collect();
            Thread.Sleep(500);

            try
            {
                // IsFinalizingForUnload is polled once a second until the domain is gone. After
                // that the call throws AppDomainUnloadedException, which ends the wait.
                while (domain.IsFinalizingForUnload())
                {
                    Thread.Sleep(1000);
                }
            }
            catch (AppDomainUnloadedException)
            {
                // then we are correctly unloaded
            }

            return result;
        }

        private List<FileWithContent> ExpandZip(byte[] fileContents)
        {
            var result = new List<FileWithContent>();

            using (Stream stream = new MemoryStream(fileContents))
            using (var archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Read))
            {
                foreach (var entry in archive.Entries)
                {
                    // Directory entries (a FullName ending in '/' or an empty Name) are kept as
                    // empty files. Real files keep their full path inside the zip as
                    // TargetFileName.
                    if (!entry.FullName.EndsWith(@"/") && entry.Name != string.Empty)
                    {
                        using (var entryStream = entry.Open())
                        {
                            var contents = new byte[entry.Length];

                            // Stream.Read may return fewer bytes than requested, so reading
                            // repeats until entry.Length bytes are filled.
                            for (int bytesRead = 0; bytesRead < entry.Length;)
                            {
                                bytesRead += entryStream.Read(contents, bytesRead, Convert.ToInt32(entry.Length) - bytesRead);
                            }

                            result.Add(new FileWithContent(entry.FullName, contents));
                        }
                    }
                    else
                    {
                        result.Add(new FileWithContent(entry.FullName, new byte[0]));
                    }
                }
            }

            return result;
        }

        public bool IsAvailable() => true;
    }

    /// <summary>
    /// Runs inside the temporary domain; its fields serve only the Run call and the resolver that
    /// Run registers.
    /// </summary>
    class IsolatedRunner : MarshalByRefObject
    {
        private List<FileWithContent> _files;
        private ICoreLogging _logging;

        internal SimpleMessage Run(CommonRequestHeader header, List<FileWithContent> files, NamedStringsMessage parameters, string targetFile, string targetClass, ICoreObjects coreObjects, ICoreExtraObjects extraObjects)
        {
            _logging = coreObjects.Logging;

            ConfigurationManager.LoggingAutoConnect();
            AssemblyResolving.Init();

            _files = files;
            // The handler is added to the isolated domain, where this code runs, so dependencies
            // that normal probing cannot find are looked up among the uploaded files.
            AppDomain.CurrentDomain.AssemblyResolve += Resolver;
            AssemblyResolving.Init();

            // The symbols file is the target name with a .pdb extension, lowercased, so Pkg.dll
            // gives pkg.pdb. When such a file was uploaded, it is loaded together with the
            // assembly.
            var targetPdb = Path.ChangeExtension(targetFile, "pdb").ToLowerInvariant();

            // First throws if no uploaded file has the target name, and that shows up as a failure
            // in ProcessRapidDeployFromFiles.
            var packageToRun = _files.First(f => f.TargetFileName.ToLowerInvariant() == targetFile.ToLowerInvariant()).FileContent;

            Assembly intoRun;

            if (_files.Exists(f => f.TargetFileName.ToLowerInvariant() == targetPdb))
            {
                var debugSymbols = _files.First(f => f.TargetFileName.ToLowerInvariant() == targetPdb).FileContent;
                intoRun = Assembly.Load(packageToRun, debugSymbols);
            }
            else
            {
                intoRun = Assembly.Load(packageToRun);
            }

            // The type named by targetClass must implement IRapidDeploy. It receives every
            // uploaded file, the parameters including the summary items, and both object sets.
            var runner = (IRapidDeploy)intoRun.CreateInstance(targetClass);

            return runner.Run(header, _files, parameters, coreObjects, extraObjects);
        }

        private Assembly Resolver(object sender, ResolveEventArgs args)
        {
            var tempAssemblyName = new AssemblyName(args.Name);

            return TryLoadAssembly(tempAssemblyName.Name + ".dll");
        }

        private Assembly TryLoadAssembly(string name)
        {
            // Returning null tells the runtime this handler could not supply the assembly. Load
            // errors are swallowed the same way, so the load that raised the event fails as it
            // would without the handler.
            try
            {
                if (_files.Exists(f => f.TargetFileName.ToLowerInvariant() == name.ToLowerInvariant()))
                {
                    var fileContent = _files.First(f => f.TargetFileName.ToLowerInvariant() == name.ToLowerInvariant());
                    var cmdAssembly = Assembly.Load(fileContent.FileContent);
                    _logging.WriteInfo($"[FX] Directed assembly load for {name} to included binaries");

                    return cmdAssembly;
                }
            }
            catch
            {
                return null;
            }

            return null;
        }
    }
}
