/*
 * Creates an Opera company. It first checks that the common data path is defined, that the company
 * key is not already used, that the company limit is not reached, and that a system database and
 * the parent system exist. It then resolves the company and common data folders and a SQL Server,
 * adds a DataRepository row in state "Creating", creates the empty database, and calls the
 * "Opera.MakeDatabase" helper. Unless PartialUpdate is "True", it also runs the
 * "PostCompanyUpdate" helper sequence. On success it sets the final state, creates the folders and
 * saves; on failure it drops the database and deletes the row. Each check runs only while
 * result.Success is still true, so the first failure's message is the one returned.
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
	/// Create an Opera Company database
	/// </summary>
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Opera.CreateCompany",
					Description = "Create an Opera Company database",
					Author = "Pegasus",
					AllowCallerRoles = "ClientDLL",
					AllowUserTypes = "Opera,Core",
					AllowRunModes = "Sync,Async",
					AllowDetailTypes = "NamedStringsMessage")]
	sealed internal class Cmd_Opera_CreateCompany : IServerCommand
	{
		#region ============= GLOBAL (CLASS) VARIABLES ====================

		/// <summary>
		/// Set at the start of each Execute call, because it is an instance field rather than a
		/// local.
		/// </summary>
		private ICoreLogging _log;

		#endregion

		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			_log = coreObjects.Logging;

			SimpleMessage result = new SimpleMessage { Success = true };
			NamedStringsMessage cn = details as NamedStringsMessage;

			string ServerName = cn.GetItem("ServerName");
			// int.Parse throws if SystemNumber is missing or non-numeric.
			int SystemNumber = int.Parse(cn.GetItem("SystemNumber"));
			string CompanyCode = cn.GetItem("CompanyCode");
			// For system 3 and code "AB" the key is "C03AB", and the database name below becomes
			// "Opera3SECompany03AB".
			string compositeKey = string.Format("C{0:D2}{1}", SystemNumber, CompanyCode);
			string seed = cn.GetItem("Seed");
			// Only the exact string "True" counts as a partial update later on; any other value,
			// including null, runs the post-update tasks.
			string partialUpdate = cn.GetItem("PartialUpdate");
			string customDirectory = cn.GetItem("CustomDirectory");
			string customCommonDirectory = cn.GetItem("CustomCommonDirectory");
			// When DesiredState is absent, the company finishes in state "Open".
			string desiredState = cn.GetItem("DesiredState");

			// Determine database name
			string databaseName = string.Format("{0}{1:D2}{2}", "Opera3SECompany", SystemNumber, CompanyCode);

			_log.WriteAudit(string.Format("Starting creation of company ({0} in system {1})", CompanyCode, SystemNumber));

			// If we have a valid common data path
			if (ConfigurationManager.Opera.IsCommonPathDefined())
			{
				using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
				{
					if (ctx.DataRepositories.Any(dr => dr.Purpose == "OperaCompany" && dr.Keys == compositeKey))
					{
						result = FailResult("Company database already exists");
					}
					// Check we have not already reached the maximum allowed
					if (result.Success)
					{
						int current = ctx.DataRepositories.Count(dr => dr.Purpose == "OperaCompany");
						// A maximum of -1 means no limit. Otherwise, with a maximum of 5 and 5
						// "OperaCompany" rows counted across all systems, creation fails.
						int max = ConfigurationManager.GetActivationCountable("MaxCompanies");
						if (max != -1 && current >= max)
						{
							result = FailResult("Maximum allowed companies already reached");
						}
					}
					// Check we have a system database
					if (result.Success)
					{
						// Any "OperaSystem" row satisfies this check, whatever its key.
						if (!ctx.DataRepositories.Any(dr => dr.Purpose == "OperaSystem"))
						{
							result = FailResult("System database does not exist");
						}
					}
					// Check parent system of company exists
					if (result.Success)
					{
						if (!ConfigurationManager.Opera.HasSystem(SystemNumber))
						{
							result = FailResult(string.Format("Opera system ({0}) does not exist", SystemNumber));
						}
					}
					if (result.Success)
					{
						// Determine company data location
						string companyPath;
						// A null or empty CustomDirectory falls back to the default path for this
						// system and company.
						if (string.IsNullOrEmpty(customDirectory))
						{
							companyPath = ConfigurationManager.Opera.GetCompanyDefaultPath(SystemNumber, CompanyCode);
						}
						else
						{
							companyPath = ConfigurationManager.Opera.GetCustomPathForCompany(customDirectory, SystemNumber, CompanyCode);
						}
						// Determine Common Data location
						string commonDataPath;
						if (string.IsNullOrEmpty(customCommonDirectory))
						{
							commonDataPath = ConfigurationManager.Opera.GetCompanyDefaultCommonPath(SystemNumber, CompanyCode);
						}
						else
						{
							commonDataPath = ConfigurationManager.Opera.GetCustomPathForCompany(customCommonDirectory, SystemNumber, CompanyCode);
						}
						// Determine the SQL Server to host the database
						if (string.IsNullOrEmpty(ServerName))
						{
							// The server is chosen in this order: the request's ServerName, then
							// the "Opera.SQLServer" setting, then the first system repository's
							// SqlServerName. The "?." operator gives null if there is no system
							// row.
							ServerName = ConfigurationManager.GetSetting("Opera.SQLServer", "ServerName");
							if (string.IsNullOrEmpty(ServerName))
							{
								ServerName = ctx.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaSystem")?.SqlServerName;
								if (string.IsNullOrEmpty(ServerName))
								{
									result = FailResult("Unable to identify SQL Server to create database on.");
								}
							}
						}

						if (result.Success)
						{

							_log.WriteAudit("Creating company entry");
							// The row is saved before the database exists, so the key is taken
							// while the company is "Creating" and held by the caller. This is the
							// same "type|name" form used for company locks.
							var newCompany = new DataRepository
							{
								Purpose = "OperaCompany",
								Keys = compositeKey,
								SqlDatabaseName = databaseName,
								SqlServerName = ServerName,
								UseSqlSecurity = false,
								UpgradePriority = 100,
								State = "Creating",
								StateLockedBy = header.UserType + "|" + header.UserName,
								Path = companyPath,
								Common = commonDataPath,
							};
							ctx.DataRepositories.Add(newCompany);
							ctx.SaveChanges();


							_log.WriteAudit("Creating empty company database");
							SqlTools.CreateDatabase(ServerName, databaseName);


							_log.WriteAudit("Creating and populating tables in company database");
							// A copy is renamed so that the original header still carries its own
							// command name for the final CallHelper call.
							var updateCall = header.MakeCopy();
							updateCall.CommandName = "Opera.MakeDatabase";
							var updateParams = new NamedStringsMessage();
							updateParams.AddItem("ServerName", ServerName);
							updateParams.AddItem("DatabaseKeys", compositeKey);
							updateParams.AddItem("DatabaseType", "Company");
							updateParams.AddItem("Seed", seed);
							updateParams.AddItem("PartialUpdate", partialUpdate);
							updateParams.AddItem("AssemblyLocation", ConfigurationManager.GetServerPath("ModelLive", "DatabaseSchemaUpdater", "PegasusDatabaseSchemaUpdater.dll", null));

							result = Commands.CommandsManager.CallHelper(updateCall, updateParams, null) as SimpleMessage;

							// The non-short-circuit "&" evaluates both operands, which only
							// compare values here.
							if (result.Success & partialUpdate != "True")
							{
								_log.WriteAudit("Running post-update tasks for company database");
								// The direct cast throws InvalidCastException if the sequence
								// returns anything other than a SimpleMessage.
								result = (SimpleMessage)Commands.CommandsManager.CallHelperSequence("PostCompanyUpdate", updateCall, updateParams, coreObjects);
							}

							if (result.Success)
							{
								// Mark the company as complete
								string finalState = desiredState ?? "Open";
								newCompany.State = finalState;
								// Only "Open" clears the holder. Any other desired state, such as
								// "Closed", leaves the company held by the creating user.
								newCompany.StateLockedBy = finalState == "Open" ? null : header.UserType + "|" + header.UserName;
								// Create the data directories if they do not exist(don't worry if they do)
								_log.WriteAudit("Creating repository folders for company");
								Utils.SafeCreateDirectory(companyPath, false);
								Utils.SafeCreateDirectory(companyPath, "PDF");
								Utils.SafeCreateDirectory(companyPath, "PDF\\Spool");
								Utils.SafeCreateDirectory(companyPath, "XLS");
								Utils.SafeCreateDirectory(companyPath, "XLS\\Spool");
								Utils.SafeCreateDirectory(companyPath, "ReportDefinitions");
								_log.WriteAudit("Creating common folders for company");
								Utils.SafeCreateDirectory(commonDataPath, false);
								Utils.SafeCreateDirectory(commonDataPath, "BACS");
								Utils.SafeCreateDirectory(commonDataPath, "Export");
								Utils.SafeCreateDirectory(commonDataPath, "Tax");
								Utils.SafeCreateDirectory(commonDataPath, "Payroll\\BACS");
								Utils.SafeCreateDirectory(commonDataPath, "Payroll\\Pensions");
								Utils.SafeCreateDirectory(commonDataPath, "Payroll\\RTI");
								Utils.SafeCreateDirectory(commonDataPath, "Payroll\\XML");
								Utils.SafeCreateDirectory(commonDataPath, "Payroll\\Export");

								// Saves the state and StateLockedBy changes to newCompany, which
								// the context has tracked since it was added.
								ctx.SaveChanges();
							}
							else
							{
								// Something has failed - remove all artifacts created
								_log.WriteAudit("Cleaning up after failed creation of company");
								// The database is dropped and the row removed and saved, so the
								// same key can be used by a later create.
								SqlTools.DropDatabase(ServerName, databaseName);
								ctx.DataRepositories.Remove(newCompany);
								ctx.SaveChanges();
							}
							// Ignore failures as the database creation is the key step
							if (result.Success)
							{
								// Passes the unmodified header and details, unlike the
								// MakeDatabase call, which used the renamed copy; its return value
								// is not assigned to result.
								Commands.CommandsManager.CallHelper(header, details, coreObjects);
								_log.WriteAudit("Finished creating company");
							}

						}
					}
				}
			}
			else
			{
				// Replaces the initial success result directly, since no data repository is
				// queried on this path.
				result.Success = false;
				result.MessageText = "Common data path is not defined in Settings table.";
			}

			if (header.RunMode == "Async")
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText });

			return result;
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
