/*
 * Brings an existing Opera system or company database schema up to date and returns a
 * SimpleMessage whose text is the update log or a short status. Execute stores the header and core
 * objects in fields, chooses a system or company schema manager from DatabaseType, and hands it to
 * PerformSchemaOperations. That method runs the update only when the manager reports the schema as
 * out of date. DbCreator_ProcessFeedback, attached for that run, uses the stored fields to forward
 * progress unless the request comes from a service user.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace OperaServiceHelpers
{
	//This helper is used to update a SQL Server database for Opera
	[Export(typeof(IServerHelper))]
	//Change the ServerHelper name to a removed/renamed helper to create space for helpers to be added in the future
	[ServerHelper(Name = "Opera.UpdateDatabase", Description = "Update a SQL Server database for Opera")]
	public class Opera_UpdateDatabase : IServerHelper
	{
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
			var assemblyLocation = helperDetails.GetItem("AssemblyLocation");
			// Any exception thrown during the schema work is logged with its detail, but the
			// returned message carries only the keys and the type.
			try
			{
				switch (ioType)
				{
					case "System":
						logging.WriteDebug("Opera.UpdateDatabase for System (S) - Creating database");

						var systemConnectionString = coreObjects.Databases.GetOperaSystemConnectionString(databaseKeys);
						ISystemDatabaseSchemaManager systemDbCreator = new SystemDatabaseSchemaManager { ConnectionString = systemConnectionString, AssemblyLocation = assemblyLocation };
						// seed keeps its default of false in both cases, so this helper never
						// seeds data.
						result = PerformSchemaOperations(systemDbCreator);

						logging.WriteDebug("Opera.UpdateDatabase for System (S) - Finished");
						break;
					case "Company":
						logging.WriteDebug($"Opera.UpdateDatabase for Company ({databaseKeys}) - Creating database");

						var companyConnectionString = coreObjects.Databases.GetOperaCompanyConnectionString(databaseKeys);
						ICompanyDatabaseSchemaManager companyDbCreator = new CompanyDatabaseSchemaManager { ConnectionString = companyConnectionString, AssemblyLocation = assemblyLocation };
						companyDbCreator.RepositoryFolder = coreObjects.Databases.GetOperaCompanyPath(databaseKeys);
						result = PerformSchemaOperations(companyDbCreator);

						logging.WriteDebug($"Opera.UpdateDatabase for Company ({databaseKeys}) - Finished");
						break;
					default:
						result.MessageText = $"Unknown database type ({ioType})";
						logging.WriteError($"Opera.UpdateDatabase - Unknown database type ({ioType})");
						break;
				}
			}
			catch (Exception ex)
			{
				logging.WriteError($"Unable to update database ({databaseKeys} as {ioType})", ex);
				result.Success = false;
				result.MessageText = $"Unable to update database ({databaseKeys} as {ioType})";
			}

			return result;
		}

		private SimpleMessage PerformSchemaOperations(ICoreDatabaseSchemaManager dbCreator, bool seed = false)
		{
			var result = new SimpleMessage();

			// When the schema is already current, no handler is attached and no update runs, and
			// the result is success with "No updates required".
			if (dbCreator.SchemaIsOutOfDate())
			{
				var scriptOnly = false;
				var createDb = false;
				var partialUpdate = false;

				dbCreator.ProcessFeedback += DbCreator_ProcessFeedback;
				var results = dbCreator.UpdateDatabaseSchema(scriptOnly, createDb, partialUpdate, seed);
				result.MessageText = results.DetailedLog;
				// Success is true only for the Success status. Cancelled and Error both return
				// false, with the detailed log as the text.
				result.Success = results.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success;
			}
			else
			{
				result.MessageText = "No updates required";
				result.Success = true;
			}

			return result;
		}

		private void DbCreator_ProcessFeedback(ProgressMessage feedback, CancelEventArgs args)
		{
			// Requests with UserType "Service" get no progress messages, though the update itself
			// runs in the same way.
			if (_header.UserType != "Service")
			{
				// Reports not yet marked Ongoing are sent as ongoing, with neither Success nor
				// Failed set.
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
}
