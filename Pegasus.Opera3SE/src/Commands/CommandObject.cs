/*
 * Wraps one loaded server command and its metadata so it can be called across a remoting boundary.
 * The constructor copies the metadata, splits the assembly details and logs them. Execute builds a
 * fresh instance of the implementation's type for each call, runs it between header and footer log
 * entries, and on both success and failure writes the collected log to a per-correlation file
 * under a Temp folder. FullDetails and InfoForDit render the same metadata as text for listings.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;

using NLog;

namespace Pegasus.Opera3SE.Commands
{
    [DebuggerDisplay(@"{Author,nq} ({BespokeProject,nq}) {Description,nq}", Name = "{Name,nq}")]
    internal sealed class CommandObject : MarshalByRefObject
    {
        /// <summary>
        /// Used only for its runtime type and for IsAvailable; Execute never calls this instance's
        /// own Execute.
        /// </summary>
        private IServerCommand _implementation;

        internal string Name { get; private set; }
        internal string Description { get; private set; }
        internal string Author { get; private set; }
        internal string AllowCallerRoles { get; private set; }
        internal string AllowUserTypes { get; private set; }
        internal string AllowRunModes { get; private set; }
        internal string AllowDetailTypes { get; private set; }
        internal bool AllowOverride { get; private set; }
        internal bool AllowWhenNotActivated { get; private set; }
        internal string AssemblyDetails { get; private set; }
        internal string BaseTypeFullName { get; private set; }
        /// <summary>
        /// Unlike the metadata properties, these three can be set after construction.
        /// </summary>
        internal string OriginalTypeFullName { get; set; }
        internal string BespokeProject { get; set; }
        internal string Documentation { get; set; }

        public CommandObject(IServerCommand command, IServerCommandData metadata, string assemblyDetails, string baseTypeFullName, string originalTypeFullName)
        {
            this._implementation = command;

            this.Name = metadata.Name;
            this.Description = metadata.Description;
            this.Author = metadata.Author;
            this.AllowCallerRoles = metadata.AllowCallerRoles;
            this.AllowUserTypes = metadata.AllowUserTypes;
            this.AllowRunModes = metadata.AllowRunModes;
            this.AllowDetailTypes = metadata.AllowDetailTypes;
            this.AllowOverride = metadata.AllowOverride;
            this.AllowWhenNotActivated = metadata.AllowWhenNotActivated;
            this.AssemblyDetails = assemblyDetails;
            this.BaseTypeFullName = baseTypeFullName;
            this.OriginalTypeFullName = originalTypeFullName;

            // AssemblyDetails must hold at least four '|'-separated parts (name, version, build
            // date, path), or the indexing below throws and the command is not created.
            string[] asmData = this.AssemblyDetails.Split('|');

            string log = "Command loaded" +
                "\nName: " + Name +
                "\nDescription: " + Description +
                "\nAuthor: " + Author +
                "\nAllow Caller Roles: " + AllowCallerRoles +
                "\nAllow User Types: " + AllowUserTypes +
                "\nAllow Run Modes: " + AllowRunModes +
                "\nAllow Detail Types: " + AllowDetailTypes +
                "\n" + String.Format("Allow Override: {0}\nAllow When Not Activated: {1}\n", AllowOverride, AllowWhenNotActivated) +
                "Assembly Name: " + asmData[0] +
                "\nAssembly Version: " + asmData[1] +
                "\nAssembly Built: " + asmData[2] +
                "\nAssembly Path: " + asmData[3] +
                "\nBase Type Full Name: " + this.BaseTypeFullName;

            LoggingManager.Log().WriteTrace(log);
        }

        /// <summary>
        /// Requires coreObjectsInstance to be a Core.CoreObjects whose Logging is a CoreLogging;
        /// otherwise the as-casts give null and the calls on them throw.
        /// </summary>
        internal MessageBase Execute(string caller, CommonRequestHeader header, MessageBase details, ICoreObjects coreObjectsInstance)
        {
            // Get headers into log
            (coreObjectsInstance.Logging as CoreLogging).LogHeader(header);

            MessageBase response;

            try
            {
                // Each call gets its own instance, so instance fields are not shared between
                // executions; the implementation type needs a public parameterless constructor.
                IServerCommand commandHandler = (Activator.CreateInstance(this._implementation.GetType()) as IServerCommand);
                response = commandHandler.Execute(header, details, coreObjectsInstance);
            }
            catch (Exception ex)
            {
                coreObjectsInstance.Logging.WriteFatal("Exception escaped during command execution.", ex);
                // Marks the log to be kept before the footer is added and the final log is
                // fetched.
                coreObjectsInstance.Logging.PreventLogAutoDiscard();

                (coreObjectsInstance.Logging as CoreLogging).LogFooter();

                string detail = (coreObjectsInstance as Core.CoreObjects).GetFinalLog();
                if (detail != null)
                {
                    // The failure log goes to the same path a successful run would use.
                    File.WriteAllText(FinalLogPath(header.CorrelationId), detail);
                }

                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }

            (coreObjectsInstance.Logging as CoreLogging).LogFooter();

            // A null final log means no file is written.
            string final = (coreObjectsInstance as Core.CoreObjects).GetFinalLog();
            if (final != null)
            {
                File.WriteAllText(FinalLogPath(header.CorrelationId), final);
            }

            return response;
        }

        /// <summary>
        /// For example, correlation id "req:42" gives Temp\reqlog_42.txt under the FixedDynamic
        /// folder, or under Dynamic when FixedDynamic is empty. Replacing ':' keeps the name valid
        /// as a Windows file name. With no id, the Temp folder path itself is returned.
        /// </summary>
        private string FinalLogPath(string correlationId = null)
        {
            // Find a location for the temporary file
            // Prefer fixed dynamic, then general dynamic
            string dynamicBasePath = ConfigurationManager.GetSetting("Opera.Folders", "FixedDynamic");
            if (string.IsNullOrEmpty(dynamicBasePath))
            {
                dynamicBasePath = ConfigurationManager.GetSetting("Opera.Folders", "Dynamic");
            }
            dynamicBasePath = Path.Combine(dynamicBasePath, "Temp");

            if (!string.IsNullOrEmpty(correlationId))
            {
                dynamicBasePath = Path.Combine(dynamicBasePath, correlationId.Replace(":", "log_") + ".txt");
            }
            return dynamicBasePath;
        }
        internal bool IsAvailable()
        {
            return this._implementation.IsAvailable();
        }

        /// <summary>
        /// Returning null gives the remoting object an unlimited lifetime, so it is not
        /// disconnected while idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        /// <summary>
        /// Full description of this command, for display in master list
        /// </summary>
        public string FullDetails
        {
            get
            {
                StringBuilder sb = new StringBuilder(string.Empty);
                sb.AppendLine(Name ?? "");
                sb.AppendLine("--METADATA--");
                sb.AppendLine("Name: " + Name);
                sb.AppendLine("Description: " + Description);
                sb.AppendLine("Author: " + Author);
                sb.AppendLine("AllowCallerRoles: " + AllowCallerRoles);
                sb.AppendLine("AllowUserTypes: " + AllowUserTypes);
                sb.AppendLine("AllowRunModes: " + AllowRunModes);
                sb.AppendLine("AllowDetailTypes: " + AllowDetailTypes);
                sb.AppendLine(string.Format("AllowOverride: {0}", AllowOverride));
                sb.AppendLine(string.Format("AllowWhenNotActivated: {0}", AllowWhenNotActivated));
                sb.AppendLine("--IMPLEMENTATION--");

                string[] parts = this.AssemblyDetails.Split('|');
                sb.AppendLine("AssemblyName: " + parts[0]);
                sb.AppendLine("AssemblyFile: " + parts[3]);
                sb.AppendLine("AssemblyVersion: " + parts[1]);
                sb.AppendLine("AssemblyBuiltDate: " + parts[2]);
                // The base type is listed only when the command derives from something other than
                // System.Object.
                if (BaseTypeFullName != "System.Object")
                {
                    sb.AppendLine("BaseTypeFullName: " + BaseTypeFullName);
                }

                if (!string.IsNullOrEmpty(BespokeProject))
                {
                    sb.AppendLine("BespokeProject: " + BespokeProject);
                }

                // The documentation section appears only when Documentation is non-null; an empty
                // string still prints the heading.
                if(Documentation != null)
                {
                    sb.AppendLine("--DOCUMENTATION--");
                    sb.AppendLine(Documentation ?? "");
                }

                return sb.ToString();
            }
        }

        public String InfoForDit
        {
            get
            {
                // Area,Command,Group,Function
                string description = Description.AfterFirst('-', DelimiterNotFoundOption.ReturnOriginal).Trim();
                // Strips the fixed namespace prefix, leaving a name whose last dot separates the
                // group from the final segment.
                string full = OriginalTypeFullName.Replace("Pegasus.Opera3SE.OperaDips.DipCore.", "");

                // Yields three comma-separated fields: the trimmed description text after its
                // first '-', then everything before the type name's last dot, then the last
                // segment.
                return description + "," +
                    full.BeforeLast('.', DelimiterNotFoundOption.ReturnEmptyString) + "," +
                    full.AfterLast('.', DelimiterNotFoundOption.ReturnOriginal);
            }
        }
    }
}
