/*
 * Locks, unlocks or queries a named process lock on one Opera company for the calling user. The
 * request supplies SystemNumber, CompanyCode, Process, Action and an optional Wait in
 * milliseconds. The company must exist as an OperaCompany data repository. The key handed to
 * ProcessLocks is the company key joined to the process name, and the owner is the caller's user
 * type and name. Failures come back as unsuccessful SimpleMessages, and Async callers also get the
 * result as a progress message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
    Name = "Opera.ProcessLocks",
    Description = "Lock/Unlock/Query processes",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "Opera",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]

    internal sealed class Cmd_Opera_ProcessLocks : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage ret = new SimpleMessage();
            ret.Success = true;
            NamedStringsMessage request = details as NamedStringsMessage;

            // SystemNumber is required: a missing or non-numeric value makes int.Parse throw.
            int systemNumber = int.Parse(request.GetItem("SystemNumber"));
            string companyCode = request.GetItem("CompanyCode");
            // D2 pads the number to two digits, so system 3 with company A gives "C03A", the same
            // form as the repository Keys.
            string compositeKey = $"C{systemNumber:D2}{companyCode}";
            string process = request.GetItem("Process");
            // The owner string joins type and name with '|', so users of different types who share
            // a name are told apart.
            string userTypeAndName = $"{header.UserType}|{header.UserName}";
            string action = request.GetItem("Action");
            // With no Wait supplied, the lock request passes 0 milliseconds.
            int waitMilliseconds = int.Parse(request.GetItem("Wait") ?? "0");

            using (ServiceCoreContext serviceCoreContext = EFManager.GetServiceCoreContext())
            {
                // The repository row serves only as an existence check; none of its fields are
                // used.
                DataRepository dataRepository = serviceCoreContext.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == compositeKey);
                if (dataRepository != null)
                {
                    switch (action)
                    {
                        case "Lock":
                            // Every action uses the same key form, for example "C03A|" followed by
                            // the process name. Lock, unlock and query on one process therefore
                            // address the same entry.
                            ret = DoLock($"{compositeKey}|{process}", userTypeAndName, waitMilliseconds);
                            break;
                        case "Unlock":
                            ret = DoUnlock($"{compositeKey}|{process}", userTypeAndName);
                            break;
                        case "Query":
                            ret = DoQuery($"{compositeKey}|{process}", userTypeAndName);
                            break;
                        // Any other action string, including a missing Action (null), lands here.
                        default:
                            ret = FailResult("Unknown action");
                            break;
                    }
                }
                else
                {
                    ret = FailResult("Company does not exist");
                }
            }

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage()
                {
                    Success = ret.Success,
                    Failed = !ret.Success,
                    MessageText1 = ret.MessageText
                });
            }

            return ret;
        }

        private SimpleMessage DoLock(string keys, string userTypeAndName, int waitMs)
        {
            return ProcessLocks.LockProcess(keys, userTypeAndName, waitMs);
        }

        private SimpleMessage DoUnlock(string keys, string userTypeAndName)
        {
            return ProcessLocks.UnlockProcess(keys, userTypeAndName);
        }

        private SimpleMessage DoQuery(string keys, string userTypeAndName)
        {
            return ProcessLocks.QueryProcessLock(keys, userTypeAndName);
        }

        /// <summary>
        /// Builds the unsuccessful reply with the given text, so callers see why nothing was done.
        /// </summary>
        private SimpleMessage FailResult(string text)
        {
            return new SimpleMessage() { Success = false, MessageText = text };
        }

        public bool IsAvailable() => true;
    }
}
