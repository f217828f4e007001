/*
 * Builds the list of scheduled (planned) commands as text, one line per plan, and returns it in
 * the reply's MessageText. Execute picks a path by the caller's user type. Non-"Core" callers go
 * through ProcessForClient, which filters plans by an "Opera/" user-type mask and an optional user
 * name, then formats each plan with AsCSV as comma-separated fields. "Core" callers go through
 * ProcessForSAM, which formats each plan with AsCSVForSAM as tilde-separated fields that include
 * decoded command details. Both formatters query CommandHistory for the plan's latest run to add
 * its last status and finish time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Export makes the class discoverable through MEF as an IServerCommand; the ServerCommand
    /// metadata declares its name and which callers, run modes and detail types it accepts.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Scheduler.GetTaskList",
                   Description = "Get planned commands",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "*",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal sealed class Cmd_Scheduler_GetTaskList : IServerCommand
    {
        /// <summary>
        /// Explicit interface implementation, so Execute can only be called through an
        /// IServerCommand reference.
        /// </summary>
        MessageBase IServerCommand.Execute(CommonRequestHeader header,
                                           MessageBase details,
                                           ICoreObjects coreObjects)
        {
            // Assume success
            SimpleMessage reply = new SimpleMessage() { Success = true };

            // The details are read as a NamedStringsMessage carrying SystemNumber and UserName,
            // plus IncludeAllTasks for Core callers.
            NamedStringsMessage msg = details as NamedStringsMessage;

            string systemNumber = msg.GetItem("SystemNumber");
            string userName = msg.GetItem("UserName");

            bool includeAllTasks = false;

            // Any user type other than exactly "Core" (case-sensitive) takes the client path;
            // SystemNumber and UserName are used only there.
            if (header.UserType != "Core")
            {
                reply = ProcessForClient(systemNumber, userName);
            }
            else
            {
                // Boolean.Parse accepts "true" or "false" in any case, with surrounding
                // whitespace; any other text throws FormatException, so Core callers must send
                // IncludeAllTasks as one of these.
                includeAllTasks = Boolean.Parse(msg.GetItem("IncludeAllTasks"));
                reply = ProcessForSAM(includeAllTasks);
            }

            // Asynchronous running returns a ProgressMessage
            if (header.RunMode == "Async")
            {
                // In Async mode the outcome is also sent as a progress message whose Failed flag
                // is the inverse of Success; the reply is still returned afterwards.
                coreObjects.InternalMessaging.SendProgress(header,
                                                           new ProgressMessage()
                                                           {
                                                             Success = reply.Success,
                                                             Failed = !reply.Success,
                                                             MessageText1 = reply.MessageText
                                                           },
                                                           false);
            }
            return reply;
        }

        bool IServerCommand.IsAvailable()
        {
            // Can never be NOT available
            return true;
        }

        /// <summary>
        /// Builds one comma-separated line for the client path: Id, last status, plan name, command
        /// name, description, user name, user type and last finish time. The fields are joined as
        /// they are, with no quoting.
        /// </summary>
        private string AsCSV(ServiceCoreContext context, PlannedCommand pc)
        {
            // Removes every occurrence of the literal text "Opera//" from the stored user type;
            // values that do not contain it are written unchanged.
            string userType = pc.UserType.Replace("Opera//", string.Empty);

            string finishedDate = string.Empty;
            string status = string.Empty;

            int planId = pc.Id;

            // Projects history rows to finish time, plan and status, sorts them newest first and
            // takes the first row for this plan, which is its latest run. The Id is copied to a
            // local first, so the query captures a plain int rather than the entity.
            var pc2 = context.CommandHistory
                             .Select(h => new { h.Finished, h.PlannedCommand, h.Status })
                             .OrderByDescending(x => x.Finished)
                             .FirstOrDefault(x => x.PlannedCommand.Id == planId);

            // For a plan that has never run, status and finishedDate stay empty, so those fields
            // are blank in the line.
            if (pc2 != null)
            {
                // The explicit pattern with invariant culture gives day/month/year with 24-hour
                // time, whatever the server's locale.
                finishedDate = pc2.Finished.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                status = pc2.Status;
            } 

            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                                 pc.Id,
                                 status,
                                 pc.PlanName,
                                 pc.CommandName,
                                 pc.Description,
                                 pc.UserName,
                                 userType,
                                 finishedDate);
        }

        /// <summary>
        /// Builds one tilde-separated line for the Core path. It holds the same first eight fields
        /// as AsCSV, followed by the created time, schedule, plan Id and a details string. Where
        /// possible, the user type is replaced by a configured system value.
        /// </summary>
        private string AsCSVForSAM(ServiceCoreContext context, PlannedCommand pc)
        {
            string userType = string.Empty;

            // Contains matches "Opera" anywhere in the value, not only at the start.
            if (pc.UserType.Contains("Opera"))
            {
                // Takes the two characters after the six-character "Opera/" prefix, which fits the
                // width-two mask built in ProcessForClient: "Opera/ 5" gives " 5", trimmed to "5".
                userType = pc.UserType.Substring(6, 2);
                userType = userType.Trim();
                // The trimmed number is passed to GetSetting with the key "Opera.System", and the
                // result becomes the user-type field.
                userType = Configuration.ConfigurationManager.GetSetting("Opera.System", userType);
            }
            else
            {
                userType = pc.UserType;
            }

            string finishedDate = string.Empty;
            string status = string.Empty;

            int planId = pc.Id;

            // Same latest-run lookup as in AsCSV.
            var pc2 = context.CommandHistory
                             .Select(h => new { h.Finished, h.PlannedCommand, h.Status })
                             .OrderByDescending(x => x.Finished)
                             .FirstOrDefault(x => x.PlannedCommand.Id == planId);

            if (pc2 != null)
            {
                finishedDate = pc2.Finished.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                status = pc2.Status;
            }

            #region Command Details
            StringBuilder sb = new StringBuilder();

            string data = string.Empty;

            // Details holds serialized message bytes; a plan without details gets an empty final
            // field.
            if (pc.Details != null)
            {
                // Any exception while decoding is swallowed by the empty catch below. Segments
                // appended before the failure are kept, so the details field can be partial or
                // empty.
                try
                {
                    // "Opera.TidyCompany" plans store a TidyCompanyMessage; every other command is
                    // decoded as a NamedStringsMessage.
                    if (pc.CommandName == "Opera.TidyCompany")
                    {
                        var tidyCompanyDetail = SerializationTools.FromByteArray<TidyCompanyMessage>(pc.Details);
                        
                        foreach (var systemOption in tidyCompanyDetail.SelectedCompanySystem)
                        {
                            foreach (var companyOption in systemOption.SelectedCompanyAndOptions)
                            {
                                // Each selected company adds one "#key=…" segment holding its
                                // three tidy option flags; '#' is the only separator between
                                // segments.
                                sb.Append($"#{companyOption.CompositeKey}=Clear Locks ({companyOption.IsTidyClearLocksSelected}) Tidy Notes ({companyOption.IsTidyNotesSelected}) Tidy Reports ({companyOption.IsTidyServerReportsSelected})");
                            }
                        }
                    }
                    else
                    {
                        var messageObject = SerializationTools.FromByteArray<NamedStringsMessage>(pc.Details);

                        foreach (var item in messageObject.NamedStrings)
                        {
                            // Each named string becomes "#Name=Value", so two items give
                            // "#A=1#B=2".
                            sb.Append($"#{item.ItemName}={item.ItemValue}");
                        }
                    }
                }
                catch { }
            }

            data = sb.ToString();
            #endregion

            // Fields are joined with '~' and are not escaped; Created and Schedule are
            // interpolated with default formatting, unlike finishedDate.
            return $"{pc.Id}~{status}~{pc.PlanName}~{pc.CommandName}~{pc.Description}~{pc.UserName}~{userType}~{finishedDate}~{pc.Created}~{pc.Schedule}~{pc.PlanId}~{data}";
        }

        /// <summary>
        /// With no system number, every plan whose user type starts with "Opera/" is returned. With
        /// one, the user type must equal the padded mask, and a non-empty user name narrows the
        /// list further.
        /// </summary>
        private SimpleMessage ProcessForClient(string systemNumber, string userName)
        {
            // Assume success
            SimpleMessage reply = new SimpleMessage() { Success = true };

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                List<PlannedCommand> planList;

                if (string.IsNullOrEmpty(systemNumber))
                {
                    planList = context.PlannedCommands.Where(x => x.UserType.StartsWith("Opera/")).ToList();
                }
                else
                {
                    // {0,2} right-aligns the number to width two: "5" becomes "Opera/ 5" and "12"
                    // gives "Opera/12"; longer numbers are not cut.
                    string userTypeMask = string.Format("Opera/{0,2}", systemNumber);

                    if (string.IsNullOrEmpty(userName))
                    {
                        planList = context.PlannedCommands.Where(x => x.UserType == userTypeMask).ToList();
                    }
                    else
                    {
                        planList = context.PlannedCommands.Where(x => x.UserType == userTypeMask && x.UserName == userName).ToList();
                    }
                }

                // AsCSV runs a separate history query for each plan, so formatting must happen
                // while the context is still open. The lines are joined with Environment.NewLine,
                // and no plans gives an empty MessageText.
                List<string> csv = planList.Select(x => AsCSV(context, x)).ToList();

                reply.MessageText = string.Join(Environment.NewLine, csv);
            }

            return reply;
        }

        /// <summary>
        /// Plans are read untracked because they are only formatted. Without includeAllTasks, only
        /// plans whose user type is exactly "Core" are listed.
        /// </summary>
        private SimpleMessage ProcessForSAM(bool includeAllTasks)
        {
            // Assume success
            SimpleMessage reply = new SimpleMessage() { Success = true };

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                List<PlannedCommand> planList;

                if (!includeAllTasks)
                {
                    planList = context.PlannedCommands.AsNoTracking().Where(x => x.UserType == "Core").ToList();
                }
                else
                {
                    planList = context.PlannedCommands.AsNoTracking().ToList();
                }

                // Each plan's details are decoded and its history queried inside the open context;
                // no matching plans gives an empty MessageText.
                List<string> csv = planList.Select(x => AsCSVForSAM(context, x)).ToList();

                reply.MessageText = string.Join(Environment.NewLine, csv);
            }

            return reply;
        }
    }
}
