/*
 * Runs a whole migration in three steps: the pre-migrate step subscribes to the static
 * FeedbackHandler and checks that the system migrator can run, then each source company is
 * migrated in turn, and the post-migrate step finishes up and unsubscribes. FeedbackHandler is
 * state shared by every step, and its Result holds the per-company error counts and the cancel
 * flag that later steps read. If an exception escapes these steps, it is logged as an error task
 * and the end of the migration is logged. After that an HTML log file is written if a filename was
 * given, and the accumulated result is returned.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.Opera3SE.OperaMigrator.Feedback.MigrationLogTemplates;
using Pegasus.Opera3SE.OperaMigrator.InputParameters;
using Pegasus.Opera3SE.OperaMigrator.Migrators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator
{
	public class Migrator
	{
		/// <summary>
		/// Added to the number of companies to give the total task count passed to LogMigrateStart;
		/// for example, three companies give 5.
		/// </summary>
		public const int TotalMigrateOverheadTasks = 2;		//	Preparation and ending

		public MigrateParameters Parameters { get; private set; } = new MigrateParameters();

		public event MigrateFeedbackDelegate FeedbackEvent;

		#region Entry points

		private void FeedbackHandler_FeedbackEvent(SeverityTypes severity, ProgressMessage feedback, CancelEventArgs args)
		{
			FeedbackEvent?.Invoke(severity, feedback, args);
		}

		public MigrateResult Migrate()
		{
			var systemMigrator = new OperaSystemMigrator();

			try
			{
				if (PerformPreMigrate(systemMigrator))
				{
					PerformMigration(systemMigrator);
				}

				PerformPostMigrate(systemMigrator);
			}
			catch(Exception ex)
			{
				FeedbackHandler.LogTaskStart("Handling error");
				FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"An unexpected error has occurred. Details: {ex.Message}");
				FeedbackHandler.LogTaskEnd();

				FeedbackHandler.LogMigrateEnd();
			}

			// This runs outside the try, so the log file is written even after an unexpected
			// error.
			if (!string.IsNullOrEmpty(Parameters.Destination.MigrateLogFilename))
			{
				FeedbackHandler.CreateLogFile(Parameters.Destination.MigrateLogFilename, Parameters);
			}

			return FeedbackHandler.Result;
		}

		#endregion

		#region Master methods

		private bool PerformPreMigrate(OperaSystemMigrator systemMigrator)
		{
			FeedbackHandler.FeedbackEvent += FeedbackHandler_FeedbackEvent;
			FeedbackHandler.LogMigrateStart(TotalMigrateOverheadTasks + Parameters.Source.SourceCompanies.Length);
			return systemMigrator.CanRunMigrate(Parameters);
		}

		private void PerformMigration(OperaSystemMigrator systemMigrator)
		{
			foreach (var company in Parameters.Source.SourceCompanies)
			{
				PerformCompanyMigration(company, systemMigrator);
			}

			// Because of short-circuiting, the system-level PerformMigrate runs only if at least
			// one company finished with no errors. Rollback happens when no company succeeded or
			// PerformMigrate returned false, and only if the rollback option is set.
			if (!(FeedbackHandler.Result.Companies.Any(c => c.ErrorCount == 0)
				&& systemMigrator.PerformMigrate(Parameters))
				&& Parameters.Options.DoRollbackChangesOnFailure)
			{
				systemMigrator.RollbackChanges(Parameters);
			}
		}

		private void PerformCompanyMigration(char companyId, OperaSystemMigrator systemMigrator)
		{
			if (!FeedbackHandler.Result.ProcessCancelled)
			{
				var companyMigrator = new List<ICoreCompanyMigrator>();
				companyMigrator.Add(new CompanyDatabaseMigrator());
				companyMigrator.Add(new CompanyDataFilesMigrator());

				// The step count is the two migrators plus two, for the preparation and committing
				// tasks.
				FeedbackHandler.LogCompanyMigrateStart(companyId, companyMigrator.Count + 2);

				//	the following needs to be kep in (against current iteration) because if we move on to a next
				//	major task without having completed the current one then any roll back will also try to
				//	roll back the next major task as well (because it will see it too as completed - just didn't
				//	throw an error).  That is why these are all kept within the respective task.
				var proceed = true;

				var sourceCompany = new SourceCompanyDetails();

				if (sourceCompany.SetCompanyDetails(companyId, Parameters))
				{
					try
					{
						if (proceed)
						{
							//	Only one thing in here, but if we want to do more work that is not under the responsibility of any other task here is an obvious place to encapsulate it
							FeedbackHandler.LogTaskStart("Migration preparations");

							systemMigrator.RegisterCompanyMigration(sourceCompany, OperaSystemMigrator.CompanyMigrateStatus.YetToStart);

							foreach (var migrator in companyMigrator)
							{
								// The checks are chained with &&, so once proceed is false, or
								// once the process is cancelled, no later migrator's CanRunMigrate
								// is called.
								proceed = proceed && !FeedbackHandler.Result.ProcessCancelled && migrator.CanRunMigrate(sourceCompany, Parameters);
							}

							FeedbackHandler.LogTaskEnd();
						}

						if (proceed)
						{
							foreach (var migrator in companyMigrator)
							{
								// A migrator that returns true still fails the company if any
								// error has been logged against the current company, and the chain
								// then stops.
								proceed = proceed && !FeedbackHandler.Result.ProcessCancelled && migrator.PerformMigrate(sourceCompany, Parameters) && FeedbackHandler.CurrentCompany.ErrorCount == 0;
							}
						}

						if (proceed)
						{
							FeedbackHandler.LogTaskStart("Committing changes");

							foreach (var migrator in companyMigrator)
							{
								proceed = proceed && !FeedbackHandler.Result.ProcessCancelled && migrator.PerformPostMigrate(sourceCompany, Parameters) && FeedbackHandler.CurrentCompany.ErrorCount == 0;
							}

							// The status is Successful only if every post-migrate step succeeded
							// and no error was logged.
							systemMigrator.RegisterCompanyMigration(sourceCompany, (proceed ? OperaSystemMigrator.CompanyMigrateStatus.Successful : OperaSystemMigrator.CompanyMigrateStatus.Failed));

							FeedbackHandler.LogTaskEnd();
						}
					}
					catch (Exception ex)
					{
						FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Unexpected error occurred in company migration. Details: {ex.Message}");
						proceed = false;
					}

					// When proceed is false, whether from a failed check, a logged error or a
					// caught exception, every migrator in the list is rolled back, however far the
					// chain got.
					if (!proceed && Parameters.Options.DoRollbackChangesOnFailure)
					{
						FeedbackHandler.LogTaskStart("Rolling back migration");

						foreach (var migrator in companyMigrator)
						{
							migrator.RollbackChanges(sourceCompany, Parameters);
						}

						FeedbackHandler.LogTaskEnd();
					}
				}
				else
				{
					// If the company details cannot be set, nothing is migrated or rolled back,
					// but the company end is still logged.
					proceed = false;
				}

				FeedbackHandler.LogCompanyMigrateEnd();
			}
		}

		private void PerformPostMigrate(OperaSystemMigrator systemMigrator)
		{
			systemMigrator.PerformPostMigrate(Parameters);

			FeedbackHandler.LogMigrateEnd();
			FeedbackHandler.FeedbackEvent -= FeedbackHandler_FeedbackEvent;
		}

		#endregion
	}
}
