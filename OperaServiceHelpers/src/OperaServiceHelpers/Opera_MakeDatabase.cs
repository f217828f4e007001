/*
 * Creates the schema of an Opera SQL Server database through a schema manager and, for the system
 * database, then points one company control row at a seed company backup. Execute reads its
 * settings from a NamedStringsMessage, picks a system or company schema manager by DatabaseType,
 * and passes it to PerformSchemaOperations, which maps the manager's status onto a SimpleMessage.
 * The header and core objects are stored in fields before any schema work, so that
 * DbCreator_ProcessFeedback can forward progress for this request while the manager runs.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace OperaServiceHelpers
{
	//This helper is used to create a new SQL Server database for Opera
	[Export(typeof(IServerHelper))]
	//Change the ServerHelper name to a removed/renamed helper to create space for helpers to be added in the future
	[ServerHelper(Name = "Opera.MakeDatabase", Description = "Create a new SQL Server database for Opera")]
	public class Opera_MakeDatabase : IServerHelper
	{
		/// <summary>
		/// Set at the start of every Execute call and read by DbCreator_ProcessFeedback, which has
		/// no other route to the messaging service or the request header.
		/// </summary>
		private ICoreObjects _coreObjects { get; set; }
		private CommonRequestHeader _header { get; set; }

		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			_coreObjects = coreObjects;
			_header = header;

			var logging = _coreObjects.Logging;
			SimpleMessage result = new SimpleMessage { Success = false };
			var helperDetails = (NamedStringsMessage)details;
			string ioType = helperDetails.GetItem("DatabaseType");
			string databaseKeys = helperDetails.GetItem("DatabaseKeys");
			// A missing flag defaults to false. Any value that bool.Parse rejects throws out of
			// Execute, because no catch surrounds this method.
			var seed = bool.Parse(helperDetails.GetItem("Seed") ?? bool.FalseString);
			var seedCompServerName = helperDetails.GetItem("SeedCompServerName"); // Seed Company Backup Server
			var seedCompDbName = helperDetails.GetItem("SeedCompDbName"); // Seed Company Backup DBName (Not Full path)
			var assemblyLocation = helperDetails.GetItem("AssemblyLocation");
			var partialUpdate = bool.Parse(helperDetails.GetItem("PartialUpdate") ?? bool.FalseString);

			switch (ioType)
			{
				case "System":
					logging.WriteDebug("Opera.MakeDatabase for System (S) - Creating database");

					var systemConnectionString = coreObjects.Databases.GetOperaSystemConnectionString(databaseKeys);
					ISystemDatabaseSchemaManager systemDbCreator = new SystemDatabaseSchemaManager { ConnectionString = systemConnectionString, AssemblyLocation = assemblyLocation };
					// The system schema is always built without seed data, whatever the Seed flag
					// says. Seed and PartialUpdate only reach the company case.
					result = PerformSchemaOperations(systemDbCreator, seed: false);

					if (result.Success)
					{
						logging.WriteDebug("Opera.MakeDatabase for System (S) - Updating SeqCo");

						// Update the SeqCo value
						using (var system = new SystemDatabase(coreObjects))
						{
							system.OpenDatabase();
							// Runs only after the schema update reports success. It writes the
							// seed company backup's server and database names onto the control row
							// with SystemId " 0" and CompanyId "Z", locking the record first and
							// saving both names in one SaveChanges.
							var seqCo = system.SystemCompanyControls.FirstOrDefault(co => co.SystemId == " 0" && co.CompanyId == "Z");
							seqCo.LockRecord();
							seqCo.ServerName = seedCompServerName;
							seqCo.DatabaseName = seedCompDbName;
							system.SaveChanges();
						}
					}

					logging.WriteDebug("Opera.MakeDatabase for System (S) - Finished");
					break;
				case "Company":
					logging.WriteDebug($"Opera.MakeDatabase for Company ({databaseKeys}) - Creating database");

					var companyConnectionString = coreObjects.Databases.GetOperaCompanyConnectionString(databaseKeys);
					ICompanyDatabaseSchemaManager companyDbCreator = new CompanyDatabaseSchemaManager { ConnectionString = companyConnectionString, AssemblyLocation = assemblyLocation };
					companyDbCreator.RepositoryFolder = coreObjects.Databases.GetOperaCompanyPath(databaseKeys);
					result = PerformSchemaOperations(companyDbCreator, seed, partialUpdate);

					logging.WriteDebug($"Opera.MakeDatabase for Company ({databaseKeys}) - Finished");
					break;
				default:
					// An unrecognised or missing DatabaseType returns the initial result, with
					// Success false and this text, and no database is touched.
					result.MessageText = $"Unknown database type ({ioType})";
					logging.WriteError($"Opera.MakeDatabase - Unknown database type ({ioType})");
					break;
			}

			return result;
		}

		private SimpleMessage PerformSchemaOperations(ICoreDatabaseSchemaManager dbCreator, bool seed = false, bool partialUpdate = false)
		{
			var result = new SimpleMessage();
			// scriptOnly and createDb are fixed at false here, so only partialUpdate and seed vary
			// with the caller.
			var scriptOnly = false;
			var createDb = false;

			// The handler is attached before UpdateDatabaseSchema, so each progress report raised
			// during the update goes through DbCreator_ProcessFeedback.
			dbCreator.ProcessFeedback += DbCreator_ProcessFeedback;
			var results = dbCreator.UpdateDatabaseSchema(scriptOnly, createDb, partialUpdate, seed);

			// The detailed log is the default message text, and Cancelled replaces it with
			// "Cancelled". A status other than the three checked leaves Success at SimpleMessage's
			// default.
			result.MessageText = results.DetailedLog;

			if (results.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success)
			{
				result.Success = true;
			}
			if (results.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Cancelled)
			{
				result.Success = false;
				result.MessageText = "Cancelled";
			}
			if (results.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Error)
			{
				result.Success = false;
				// Don't replace the message, allow exception messages to propagate
			}

			return result;
		}

		private void DbCreator_ProcessFeedback(ProgressMessage feedback, CancelEventArgs args)
		{
			// Feedback that is not marked Ongoing is rewritten as ongoing, with neither Success
			// nor Failed set, so each forwarded report is sent as in progress. The overall outcome
			// travels only in the SimpleMessage that Execute returns.
			if (!feedback.Ongoing)
			{
				feedback.Ongoing = true;
				feedback.Success = false;
				feedback.Failed = false;
			}

			_coreObjects.InternalMessaging.SendProgress(_header, feedback, false);
		}
	}
}
