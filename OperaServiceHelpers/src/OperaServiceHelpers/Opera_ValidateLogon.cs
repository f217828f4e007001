/*
 * Checks an Opera user's logon details against that user's control record in the system database.
 * The returned SimpleMessage's Success reports the outcome, and its text gives the first reason
 * for rejection.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace OperaServiceHelpers
{
	// This helper is designed to validate the user details in the Opera User Control
	[Export(typeof(IServerHelper))]
	//Change the ServerHelper name to a removed/renamed helper to create space for helpers to be added in the future
	[ServerHelper(Name = "Opera.ValidateLogon", Description = "Validate an Opera user")]
	public class Opera_ValidateLogon : IServerHelper
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var result = new SimpleMessage
			{
				Success = false
			};

			var sysInfo = (NamedStringsMessage) details;
			var userType = sysInfo.GetItem("userType") ?? header.UserType;
			var userName = sysInfo.GetItem("userName") ?? header.UserName;
			var password = sysInfo.GetItem("password");
			var addressAsName = sysInfo.GetItem("addressAsName");
			var windowsUser = sysInfo.GetItem("windowsUser");
			var ignorePassword = sysInfo.GetItem("ignorePassword") == "Y";

			// Stripping "Opera/" leaves the system number, so "Opera/ABC" matches users whose
			// SystemId is "ABC".
			var systemNumber = userType.Replace("Opera/", string.Empty);
			using (var system = new SystemDatabase(coreObjects))
			{
				var connection = coreObjects.Databases.GetOperaSystemConnectionString("S");

				system.OpenDatabaseWithConnectionString(connection);

				var user = system.SystemUserControls.FirstOrDefault(u => u.UserId == userName && u.SystemId == systemNumber);
				if (user != null)
				{
					// Count1 is left-padded with spaces to ten characters before joining, so 1234
					// contributes six spaces and then 1234. The computed value must equal Count2,
					// or the logon fails before any other check.
					var hash = FoxSys.Sys2007(user.UserId + user.Count1.ToString().PadLeft(10) + user.Cos + user.Access);
					if (user.Count2 != hash)
					{
						result.MessageText = "User account appears to have been tampered with.";
						return result;
					}

					// When ignorePassword is "Y", the client address and Windows user locks are
					// skipped. Both comparisons ignore case and trailing whitespace.
					if (!ignorePassword)
					{
						if (!string.IsNullOrWhiteSpace(user.AddressLock) &&
							user.AddressLock.ToLower().TrimEnd() != addressAsName.ToLower().TrimEnd())
						{
							result.MessageText = "This Opera user cannot be used from this client machine.";
							return result;
						}

						if (!string.IsNullOrWhiteSpace(user.WindowsUserLock) &&
							user.WindowsUserLock.ToLower().TrimEnd() != windowsUser.ToLower().TrimEnd())
						{
							result.MessageText = "This Opera user cannot be used by this Windows user.";
							return result;
						}
					}

					// A RecordStatus of 2 is rejected even when the password is ignored, and it
					// gets the same message as an unknown user.
					if ((!ignorePassword && user.Count1.ToString() != password) || user.RecordStatus == 2)
					{
						result.MessageText = "Invalid username/password.";
						return result;
					}

					result.Success = true;

				}
				else
				{
					result.MessageText = "Invalid username/password.";
				}
			}

			return result;
		}
	}
}
