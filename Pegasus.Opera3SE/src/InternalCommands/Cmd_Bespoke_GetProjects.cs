/*
 * Returns the list of bespoke projects, read either from a BespokeProjects.xml file in one of the
 * Model folders or from the BespokeProjects table. The Source named string picks the origin: Next,
 * Live and Last name the ModelNext, ModelLive and ModelLast folders, and any other value,
 * including Table, reads the database; a missing Source counts as Next. Each project is copied
 * field by field into a BespokeProjectItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "Bespoke.GetProjects",
		Description = "Get list of bespoke projects.",
		Author = "Pegasus",
		AllowCallerRoles = "*",
		AllowUserTypes = "Core",
		AllowRunModes = "Sync",
		AllowDetailTypes = "NamedStringsMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_Bespoke_GetProjects : IServerCommand
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			BespokeProjectsMessage results = new BespokeProjectsMessage();

			string model = (details as NamedStringsMessage)["Source"] ?? "Next";
			try
			{
				var projects = new List<BespokeProject>();
				switch (model)
				{
					case "Next":
					case "Live":
					case "Last":
						projects = GetFromModelFolder(model);
						break;
					case "Table":
					default:
						// ToList loads the projects before the context is disposed, so the mapping
						// loop below works on objects already in memory.
						using (var serverCore = EFManager.GetServiceCoreContext())
						{
							projects = serverCore.BespokeProjects.ToList();
						}
						break;
				}

				foreach (var project in projects)
				{
					AddProjectToResults(results, project);
				}
			}
			catch (Exception ex)
			{
				// The response has no failure flag, so the caller just gets whatever items were
				// added before the exception.
				coreObjects.Logging.WriteError("Problem getting bespoke projects.", ex);
			}

			return results;
		}

		private static List<BespokeProject> GetFromModelFolder(string model)
		{
			var projects = new List<BespokeProject>();
			var filePath = ConfigurationManager.GetServerPath("Model" + model, "BespokeProjects.xml");
			// A folder without the XML file gives an empty list rather than an error, so the
			// response simply holds no items.
			if (File.Exists(filePath))
			{
				projects = new List<BespokeProject>(SerializationTools.FromXml<List<BespokeProject>>(File.ReadAllText(filePath)));
			}
			return projects;
		}

		private static void AddProjectToResults(BespokeProjectsMessage results, BespokeProject project)
		{
			results.BespokeProjects.Add(new BespokeProjectItem
			{
				Id = project.Id,
				ProjectCode = project.ProjectCode,
				AuthorName = project.AuthorName,
				ProjectName = project.ProjectName,
				Check = project.Check,
				Version = project.Version,
				Dependencies = project.Dependencies,
				Contact = project.Contact,
				Description = project.Description,
				Enabled = project.Enabled,
				Sequence = project.Sequence
			});
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
