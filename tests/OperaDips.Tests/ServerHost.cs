using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace OperaDips.Tests
{
    /// <summary>
    /// The server, started as far as loading its commands: logging without a core database, the
    /// command loading of CommandsManager (internal and MEF-loaded command assemblies, OperaDips.dll
    /// among them, from the exe's folder), and the core object and session managers a command runs
    /// with. The server's members are internal, so they are reached by reflection.
    /// </summary>
    public sealed class ServerHost
    {
        private const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly Assembly Server = typeof(Program).Assembly;
        private static readonly Type CommandsManager = Server.GetType("Pegasus.Opera3SE.Commands.CommandsManager");

        /// <summary>
        /// The server starts once per test run, however many test classes use it.
        /// </summary>
        private static readonly string Started;

        static ServerHost()
        {
            Started = Start();
        }

        public string LoadError => Started;

        private static string Start()
        {
            Server.GetType("Pegasus.Opera3SE.Logging.LoggingManager").GetMethod("SetConnectionString", Static).Invoke(null, new object[] { null });
            string loadError = (string)CommandsManager.GetMethod("LoadCommands", Static).Invoke(null, new object[] { false });
            Server.GetType("Pegasus.Opera3SE.Core.CoreManager").GetMethod("Init", Static).Invoke(null, null);
            Server.GetType("Pegasus.Opera3SE.Sessions.SessionManager").GetMethod("Init", Static).Invoke(null, null);
            return loadError;
        }

        public List<string> CommandNames()
        {
            return (List<string>)CommandsManager.GetMethod("GetCommandNames", Static).Invoke(null, new object[] { null });
        }

        /// <summary>
        /// Runs the named command the way the server's CommandObject does: a new instance of the
        /// type the server loaded it from (the assembly file the server reports for it), executed
        /// with the server's core objects for the request.
        /// </summary>
        public MessageBase Run(string commandName, params string[] parameters)
        {
            string details = ((List<string>)CommandsManager.GetMethod("GetCommandDetails", Static).Invoke(null, new object[] { commandName }))
                .Single(d => d.StartsWith(commandName + Environment.NewLine) || d.StartsWith(commandName + "\n"));
            string file = details.Split('\n').Single(l => l.StartsWith("AssemblyFile: ")).Substring("AssemblyFile: ".Length).Trim();
            Type type = Assembly.LoadFrom(file).GetTypes()
                .Single(t => t.GetCustomAttributes(typeof(ServerCommandAttribute), false).Cast<ServerCommandAttribute>().Any(a => a.Name == commandName));

            var header = new CommonRequestHeader
            {
                CommandName = commandName,
                RunMode = "Planned",
                UserType = "Opera",
                UserName = "TEST",
                UserSessionId = "sid-test",
                CorrelationId = "bkg" + Guid.NewGuid().ToString("N")
            };
            var message = new NamedStringsMessage();
            foreach (string parameter in parameters)
            {
                int split = parameter.IndexOf('=');
                message.AddItem(parameter.Substring(0, split), parameter.Substring(split + 1));
            }

            var command = (IServerCommand)Activator.CreateInstance(type);
            return command.Execute(header, message, CoreObjects(header));
        }

        /// <summary>
        /// The server's core objects for a request, as CommandObject hands them to a command.
        /// </summary>
        public ICoreObjects CoreObjects(CommonRequestHeader header)
        {
            return (ICoreObjects)Server.GetType("Pegasus.Opera3SE.Core.CoreManager").GetMethod("GetCoreObjects", Static)
                .Invoke(null, new object[] { header.UserSessionId, header.CorrelationId, header.CommandName, header.UserType, header.UserName });
        }
    }
}
