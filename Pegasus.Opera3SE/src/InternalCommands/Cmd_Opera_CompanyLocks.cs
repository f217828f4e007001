/*
 * Handles lock requests for one Opera company. It reads the system number, company code, action
 * and optional wait time from the named-strings details and builds the company key. It runs Lock,
 * Unlock or Query through DatabaseLocks only when an "OperaCompany" data repository with that key
 * exists. The caller is identified to DatabaseLocks as user type and user name joined by "|". An
 * unknown action or a missing company gives a failed SimpleMessage, and in Async run mode the
 * outcome is also sent as a progress message before it is returned.
 */
#region ================== NAMESPACES ==================

using System;
using System.Linq;
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

#endregion

namespace Pegasus.Opera3SE.InternalCommands
{
	/// <summary>
	/// Gets, releases or queries company locks.
	/// </summary>
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Opera.CompanyLocks",
					Description = "Get/Release/Query company locks",
					Author = "Pegasus",
					AllowCallerRoles = "ClientDLL",
					AllowUserTypes = "Opera,Core",
					AllowRunModes = "Sync,Async",
					AllowDetailTypes = "NamedStringsMessage")]
	sealed internal class Cmd_Opera_CompanyLocks : IServerCommand
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			SimpleMessage result = new SimpleMessage { Success = true };
			// The "as" cast yields null for any other message type, and Message is then used
			// unchecked; the ServerCommand attribute admits only NamedStringsMessage details.
			NamedStringsMessage Message = details as NamedStringsMessage;

			int systemNumber = int.Parse(Message.GetItem("SystemNumber"));
			string companyCode = Message.GetItem("CompanyCode");
			// D2 pads the system number to at least two digits, so system 3 with company "AB"
			// gives "C03AB", while system 123 gives "C123AB".
			string compositeKey = string.Format("C{0:D2}{1}", systemNumber, companyCode);

			string userTypeAndName = header.UserType + "|" + header.UserName;
			string action = Message.GetItem("Action");
			// Wait is optional; when it is absent, "0" is parsed, so Lock gets a zero wait. A
			// non-numeric value throws FormatException before the database is opened.
			int waitMs = int.Parse(Message.GetItem("Wait") ?? "0");

			using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
			{
				// FirstOrDefault returns null when no row matches, which selects the "Company does
				// not exist" failure.
				var dataRepository = ctx.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == compositeKey);

				if (dataRepository != null)
				{
					// Matching is case-sensitive, so "lock" or a null action falls to the default
					// branch.
					switch (action)
					{
						case "Lock":   result = DoLock(compositeKey, userTypeAndName, waitMs); break;
						case "Unlock": result = DoUnlock(compositeKey, userTypeAndName); break;
						case "Query":  result = DoQuery(compositeKey, userTypeAndName); break;
						default:       result = FailResult("Unknown action."); break;
					}
				}
				else
				{
					result = FailResult("Company does not exist.");
				}
			}

			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header,
					new ProgressMessage
					{
						Success = result.Success,
						Failed = !result.Success,
						MessageText1 = result.MessageText,
					});
			}

			return result;
		}

		private SimpleMessage DoLock(string keys, string userTypeAndName, int waitMs)
		{
			// The final argument to LockCompany is passed as null.
			return DatabaseLocks.LockCompany(keys, userTypeAndName, waitMs, null);
		}

		private SimpleMessage DoUnlock(string keys, string userTypeAndName)
		{
			return DatabaseLocks.UnlockCompany(keys, userTypeAndName);
		}

		private SimpleMessage DoQuery(string keys, string userTypeAndName)
		{
			return DatabaseLocks.QueryCompanyLock(keys, userTypeAndName);
		}

		private SimpleMessage FailResult(string text)
		{
			return new SimpleMessage { Success = false, MessageText = text };
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
