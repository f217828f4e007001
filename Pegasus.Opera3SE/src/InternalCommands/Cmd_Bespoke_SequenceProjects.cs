/*
 * Reorders bespoke projects from named strings, where each item name is a project code and each
 * value is its new sequence number. It loads every project's current sequence into a map, overlays
 * the requested values, and refuses to save if any two projects would share a number. Names that
 * match no project are ignored, and any error is logged and returned as a failed response.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "Bespoke.SequenceProjects",
		Description = "Change sequence of bespoke projects.",
		Author = "Pegasus",
		AllowCallerRoles = "*",
		AllowUserTypes = "Core",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "NamedStringsMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_Bespoke_SequenceProjects : IServerCommand
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var response = new SimpleMessage { Success = true };
			var order = details as NamedStringsMessage;

			try
			{
				using (var serverCore = EFManager.GetServiceCoreContext())
				{
					// The map holds all projects, not just the requested ones, so clashes with
					// untouched projects are caught: with A=1 and B=2, a request of A=2 gives
					// values {2, 2} and fails.
					var bespokes = new Dictionary<string, int>();
					foreach (var bespoke in serverCore.BespokeProjects)
					{
						bespokes.Add(bespoke.ProjectCode, bespoke.Sequence);
					}

					foreach (var item in order.NamedStrings)
					{
						var project = serverCore.BespokeProjects.FirstOrDefault(p => p.ProjectCode == item.ItemName);
						if (project != null)
						{
							// A non-numeric value makes int.Parse throw, which fails the whole
							// request before anything is saved.
							var seq = int.Parse(item.ItemValue);
							seq = seq.Clamp(1, 99999);
							project.Sequence = seq;
							bespokes[project.ProjectCode] = seq;
						}
					}

					var count = bespokes.Count;
					if (bespokes.Select(p => p.Value).Distinct().Count() < count)
					{
						// Throwing before SaveChanges means none of the changed sequences are
						// written.
						throw new Exception("Duplicate sequence numbers attempted.");
					}

					// Save all the updates.
					serverCore.SaveChanges();
				}
			}
			catch (Exception ex)
			{
				coreObjects.Logging.WriteError("Problem sequencing bespoke projects.", ex);
				response.Success = false;
				response.MessageText = "Problem sequencing bespoke projects.";
			}

			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = response.Success, Failed = !response.Success, MessageText1 = response.MessageText });
			}

			return response;
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
