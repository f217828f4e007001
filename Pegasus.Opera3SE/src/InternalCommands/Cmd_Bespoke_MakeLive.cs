/*
 * Promotes the staged ModelNext folder to ModelLive and keeps the previous live copy as ModelLast,
 * but only when no other user is connected. If ModelNext passes a basic check, external command
 * DLLs are unloaded and four folder steps run in order: delete ModelLast, copy ModelLive to
 * ModelLast, delete ModelLive, copy ModelNext to ModelLive. After a partial failure, ModelLive is
 * restored from ModelLast. Commands are then reloaded, and a successful promotion starts a
 * background uplift of all databases. The result is logged and, for async runs, also sent as a
 * progress message.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "Bespoke.MakeLive",
		Description = "Promote ModelNext folder to ModelLive.",
		Author = "Pegasus",
		AllowCallerRoles = "*",
		AllowUserTypes = "Core",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "NamedStringsMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_Bespoke_MakeLive : IServerCommand
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var response = new SimpleMessage { Success = false };
			var hadToUnload = false;

			// A session counts as another user's if either its user type or its user name differs
			// from the caller's, so the caller's own sessions do not block the promotion.
			if (SessionManager.UserSessions.Count(ses => ses.UserType != header.UserType || ses.UserName != header.UserName) > 0)
			{
				response.MessageText = "Cannot perform this action while other users are connected.";
			}
			else
			{
				try
				{
					var modelNext = ConfigurationManager.GetServerPath("ModelNext");
					var modelLive = ConfigurationManager.GetServerPath("ModelLive");
					var modelLast = ConfigurationManager.GetServerPath("ModelLast");

					var isValidNext = CheckModelNext(modelNext);
					coreObjects.Logging.WriteInfo("ModelNext folder is valid. Unloading DLLs");

					// Because && short-circuits, DLLs are only unloaded when ModelNext passed the
					// check; hadToUnload then tells the catch block whether commands must be
					// reloaded.
					if (isValidNext && CommandsManager.UnloadExtCommands())
					{
						hadToUnload = true;

						coreObjects.Logging.WriteInfo("Performing directory copies");
						var didDeleteLast = modelLast.SafeDeleteDirectory();
						coreObjects.Logging.WriteInfo($"Deleted ModelLast: {didDeleteLast}");

						// Each step is chained with && on the previous flag, so the first failure
						// skips every later step and leaves its flag false; for example, if
						// deleting ModelLive fails, ModelNext is never copied.
						var didCopyLiveToLast = didDeleteLast && modelLive.SafeCopyDirectory(modelLast, true);
						coreObjects.Logging.WriteInfo($"Copied ModelLive to ModelLast: {didCopyLiveToLast}");

						var didDeleteLive = didCopyLiveToLast && modelLive.SafeDeleteDirectory();
						coreObjects.Logging.WriteInfo($"Deleted ModelLive: {didDeleteLive}");

						var didCopyNextToLive = didDeleteLive && modelNext.SafeCopyDirectory(modelLive, true);
						coreObjects.Logging.WriteInfo($"Copied ModelNext to ModelLive: {didCopyNextToLive}");

						if (didCopyLiveToLast && !didDeleteLive)
						{
							// if we copied live to last and then couldn't delete it, try to restore from last
							modelLast.SafeCopyDirectory(modelLive, true, true);
						}

						// ModelLive may be partly written at this point, so it is cleared again
						// before ModelLast, which holds the old live copy, is copied back.
						if (didDeleteLive && !didCopyNextToLive)
						{
							// we deleted live but then couldn't copy next to live, try to copy from last
							modelLive.SafeDeleteDirectory();
							modelLast.SafeCopyDirectory(modelLive, true);
						}

						coreObjects.Logging.WriteInfo("Reloading commands from DLLs");
						// An empty string from LoadCommands means the reload worked; any text
						// means it failed.
						if (string.IsNullOrEmpty(CommandsManager.LoadCommands(externalOnly: true)))
						{
							coreObjects.Logging.WriteInfo("Reloading complete");

							if (didCopyNextToLive)
							{
								coreObjects.Logging.WriteInfo("Uplifting all databases to latest data structures (this runs in the background)");
								ConfigurationManager.Opera.UpliftAllDatabases();
							}

							// Success needs both a clean reload and the final copy, so a failed
							// earlier step leaves it false even when reloading worked.
							response.Success = didCopyNextToLive;
						}
						else
						{
							response.MessageText = "Unable to load standard DIPs or bespoke DIPs";
						}

						// Write log messages, now things have been loaded
						if (!didDeleteLast)
						{
							response.MessageText = "Unable to remove ModelLast - No changes have been made";
						}
						else if (!didCopyLiveToLast)
						{
							response.MessageText = "Unable to copy ModelLive to ModelLast - No changes have been made";
						}
						else if (!didDeleteLive)
						{
							response.MessageText = "Unable to remove ModelLive - Changes have been rolled back";
						}
						else if (!didCopyNextToLive)
						{
							response.MessageText = "Unable to copy ModelNext to ModelLive - Changes have been rolled back";
						}
					}
					else
					{
						if (isValidNext)
						{
							response.MessageText = "Could not unload DLLs";
						}
						else
						{
							response.MessageText = "ModelNext is not valid. Unable to promote to ModelLive";
						}
					}
				}
				catch (Exception ex)
				{
					coreObjects.Logging.WriteError("Exception while promoting Model folders", ex);
					// This restores the external commands when the exception came after they were
					// unloaded; the response stays unsuccessful with no message text.
					if (hadToUnload)
					{
						CommandsManager.LoadCommands(externalOnly: true);
					}
				}
			}

			if (response.Success)
			{
				coreObjects.Logging.WriteInfo("Bespoke.MakeLive passed");
			}

			// Failures without text, such as after an exception, are not logged a second time
			// here.
			if (!response.Success && !string.IsNullOrEmpty(response.MessageText))
			{
				coreObjects.Logging.WriteError("Bespoke.MakeLive failed: " + response.MessageText);
			}

			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = response.Success, Failed = !response.Success, MessageText1 = response.MessageText });
			}

			return response;
		}

		private bool CheckModelNext(string modelNext)
		{
			// Blunt option - just check it exists, contains an Overall file
			return Directory.Exists(modelNext) && File.Exists(Path.Combine(modelNext, "OverallLog.txt"));
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
