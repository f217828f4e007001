using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Locking;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Context
{
    /// <summary>
    /// Entity Framework context class for the 'System' database
    /// </summary>
	public class SystemDatabase : CoreContext
	{
		#region Constructor

        public SystemDatabase(ICoreObjects coreServiceObject)
            : base(coreServiceObject)
        {
        }
        
        #endregion

        /// <summary>
        /// Open Connection to database
        /// </summary>
        public bool OpenDatabase()
        {
            // "S" is the database id handed to SetConnectionString for the system database. The
            // success flag comes straight back from that call, and OpenDatabase adds nothing to
            // it.
            string DatabaseId = "S";
            bool success = SetConnectionString(DatabaseId);
            return success;
        }

        #region Fields

        /// <summary>
        /// Whether the database command interceptor is registered or not
        /// </summary>
        static bool IsInterceptorRegistered { get; set; } = false;
        #endregion

        #region Methods

        /// <summary>
        /// OnModelCreating override to apply the precisions and relationships, and to register the
        /// database command interceptor once.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			// Precisions are applied before the interceptor is registered. The interceptor step
			// does not touch the model, so the two only need to finish before the base call.
			SetAllPropertyPrecisions(modelBuilder);
			SetAllRelationships(modelBuilder);

			// This flag is static, so it is shared by every SystemDatabase instance. Once any
			// instance has registered the interceptor, later model builds skip the registration.
			if (!IsInterceptorRegistered)
			{
				// DbInterception keeps one registry for the whole process, not one per context.
				// The static flag stops a second SystemDatabaseCommandInterceptor from being
				// added. Without it, every command would pass through one extra copy each time
				// this override ran again.
				DbInterception.Add(new SystemDatabaseCommandInterceptor());
				IsInterceptorRegistered = true;
			}

			// The base call comes last, after this context's precision and relationship settings.
			// Anything CoreContext configures on the same properties is applied after, and over,
			// these settings.
			base.OnModelCreating(modelBuilder);
		}

		/// <summary>
		/// Sets the precisions of the entity properties. This method is only called from the OnModelCreating override.
		/// </summary>
		/// <param name="modelBuilder">Model builder.</param>
		private void SetAllPropertyPrecisions(DbModelBuilder modelBuilder)
		{
            // HasPrecision(8, 3) allows 8 significant digits with 3 of them after the decimal
            // point. The largest value that fits is 99999.999, and 1.2345 is held as 1.235 or
            // 1.234 depending on how the database rounds. The same scale is applied to all seven
            // fields below.
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().Property(f => f.WmQd1fr).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().Property(f => f.WmQd2fr).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().Property(f => f.WmQd3fr).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().Property(f => f.WmQd4fr).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().Property(f => f.WmQd5fr).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().Property(f => f.WmQd6fr).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().Property(f => f.WmQd7fr).HasPrecision(8, 3);
		}

		/// <summary>
		/// Sets the relationships of the entity properties. This method is only called from the OnModelCreating override.
		/// </summary>
		/// <param name="modelBuilder">Model builder</param>
		private void SetAllRelationships(DbModelBuilder modelBuilder)
		{
        }

		#region Table properties mapped to differently named database tables

		/// <summary>
		/// The DbSet property names differ from the short table names. The table name the locking
		/// code uses is the string in GetTableNameFromTableEnum, not the property name.
		/// </summary>
		public virtual DbSet<LatestAttachmentOrderRatesAndBand> LatestAttachmentOrderRatesAndBands { get; set; }
		/// <summary>
		/// This placeholder keeps the short table name as a member so that old code naming it still
		/// resolves. Obsolete with error set to true turns any use into a compile error that points
		/// to the DbSet above. NotMapped keeps Entity Framework from treating it as part of the
		/// model.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'LatestAttachmentOrderRatesAndBands' instead.", true)]
		public object _addaort { get; set; }

		public virtual DbSet<SystemReportEmailFieldAdd> SystemReportEmailFieldsAdd { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportEmailFieldsAdd' instead.", true)]
		public object _addefld { get; set; }

		public virtual DbSet<SystemReportEmailGroupAdd> SystemReportEmailGroupsAdd { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportEmailGroupsAdd' instead.", true)]
		public object _addegrp { get; set; }

		public virtual DbSet<SystemReportEmailDetailAdd> SystemReportEmailDetailsAdd { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportEmailDetailsAdd' instead.", true)]
		public object _adderpt { get; set; }

		public virtual DbSet<ReportLayoutUpdate> ReportLayoutUpdates { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'ReportLayoutUpdates' instead.", true)]
		public object _addrplay { get; set; }

		public virtual DbSet<PWXServiceUpdate> PWXServiceUpdates { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PWXServiceUpdates' instead.", true)]
		public object _addservice { get; set; }

		public virtual DbSet<Addslook> Addslooks { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'Addslooks' instead.", true)]
		public object _addslook { get; set; }

		public virtual DbSet<SystemBacsBank> SystemBacsBanks { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemBacsBanks' instead.", true)]
		public object _bacsbank { get; set; }

		public virtual DbSet<SystemBacsFormat> SystemBacsFormats { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemBacsFormats' instead.", true)]
		public object _bacsformat { get; set; }

		public virtual DbSet<SystemBacsStyle> SystemBacsStyles { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemBacsStyles' instead.", true)]
		public object _bacsstyle { get; set; }

		public virtual DbSet<Country> Countries { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'Countries' instead.", true)]
		public object _frwcntry { get; set; }

		public virtual DbSet<MiscellaneousStatutorySetting> MiscellaneousStatutorySettings { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'MiscellaneousStatutorySettings' instead.", true)]
		public object _frwmisc { get; set; }

		public virtual DbSet<PayrollNationalInsuranceAgeBand> PayrollNationalInsuranceAgeBands { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollNationalInsuranceAgeBands' instead.", true)]
		public object _frwniage { get; set; }

		public virtual DbSet<PayrollNationalInsuranceRateBand> PayrollNationalInsuranceRatesAndBands { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollNationalInsuranceRatesAndBands' instead.", true)]
		public object _frwnitb { get; set; }

		public virtual DbSet<PayrollNationalMinimumAndLivingWageBand> PayrollNationalMinimumAndLivingWageBands { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollNationalMinimumAndLivingWageBands' instead.", true)]
		public object _frwnml { get; set; }

		public virtual DbSet<PayrollAuoEnrolmentSettingsFromYear> PayrollAutoEnrolmentSettings { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollAutoEnrolmentSettings' instead.", true)]
		public object _frwnrol { get; set; }

		public virtual DbSet<PayrollPAYERate> PayrollPAYERates { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollPAYERates' instead.", true)]
		public object _frwpaye { get; set; }

		public virtual DbSet<PayrollWelshPAYERate> PayrollWelshPAYERates { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollWelshPAYERates' instead.", true)]
		public object _frwpayec { get; set; }

		public virtual DbSet<PayrollScottishPAYERate> PayrollScottishPAYERates { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollScottishPAYERates' instead.", true)]
		public object _frwpayes { get; set; }

		public virtual DbSet<PayrollStatePensionAgeBand> PayrollStatePensionAgeBands { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollStatePensionAgeBands' instead.", true)]
		public object _frwspage { get; set; }

		public virtual DbSet<PayrollStatutoryPaymentSetting> PayrollStatutoryPaymentSettings { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollStatutoryPaymentSettings' instead.", true)]
		public object _frwssmp { get; set; }

		public virtual DbSet<PayrollSSPRateBand> PayrollSSPRatesAndBands { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'PayrollSSPRatesAndBands' instead.", true)]
		public object _frwsspt { get; set; }

		public virtual DbSet<CRMHistoryField> CRMHistoryFields { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'CRMHistoryFields' instead.", true)]
		public object _histfields { get; set; }

		public virtual DbSet<SystemLastVersnPerUser> SystemLastVersnPerUsers { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemLastVersnPerUsers' instead.", true)]
		public object _lastver { get; set; }

		public virtual DbSet<SystemNextId> SystemNextIds { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemNextIds' instead.", true)]
		public object _nextid { get; set; }

		public virtual DbSet<Search> Searchs { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'Searchs' instead.", true)]
		public object _search { get; set; }

		public virtual DbSet<SystemPayrollAoRate> SystemPayrollAoRates { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemPayrollAoRates' instead.", true)]
		public object _seqaort { get; set; }

		public virtual DbSet<SystemCompanyControl> SystemCompanyControls { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemCompanyControls' instead.", true)]
		public object _seqco { get; set; }

		public virtual DbSet<SystemReportEmailField> SystemReportEmailFields { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportEmailFields' instead.", true)]
		public object _seqefld { get; set; }

		public virtual DbSet<SystemReportEmailGroup> SystemReportEmailGroups { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportEmailGroups' instead.", true)]
		public object _seqegrp { get; set; }

		public virtual DbSet<SystemReportEmailDetail> SystemReportEmailDetails { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportEmailDetails' instead.", true)]
		public object _seqerpt { get; set; }

		public virtual DbSet<Seqerr> Seqerrs { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'Seqerrs' instead.", true)]
		public object _seqerr { get; set; }

		public virtual DbSet<SystemUserFavourite> SystemUserFavourites { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemUserFavourites' instead.", true)]
		public object _seqfaves { get; set; }

		public virtual DbSet<SystemPersistenceInfo> SystemPersistenceInfos { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemPersistenceInfos' instead.", true)]
		public object _seqforms { get; set; }

		public virtual DbSet<SystemNotificationGroup> SystemNotificationGroups { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemNotificationGroups' instead.", true)]
		public object _seqgrp { get; set; }

		public virtual DbSet<SystemUserLock> SystemUserLocks { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemUserLocks' instead.", true)]
		public object _seqlock { get; set; }

		public virtual DbSet<SystemNotificationDetail> SystemNotificationDetails { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemNotificationDetails' instead.", true)]
		public object _seqmsgdist { get; set; }

		public virtual DbSet<SystemNavGroup> SystemNavGroups { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemNavGroups' instead.", true)]
		public object _seqnavgrps { get; set; }

		public virtual DbSet<SystemNotification> SystemNotifications { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemNotifications' instead.", true)]
		public object _seqnotif { get; set; }

		public virtual DbSet<SystemPeopleTable> SystemPeopleTables { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemPeopleTables' instead.", true)]
		public object _seqpeopl { get; set; }

		public virtual DbSet<SystemPwxPssNotification> SystemPwxPssNotifications { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemPwxPssNotifications' instead.", true)]
		public object _seqpwxns { get; set; }

		public virtual DbSet<SystemReportManager> SystemReportManagers { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportManagers' instead.", true)]
		public object _seqrepm { get; set; }

		public virtual DbSet<SystemReportPrinterTable> SystemReportPrinterTables { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemReportPrinterTables' instead.", true)]
		public object _seqrplay { get; set; }

		public virtual DbSet<SystemCompanyService> SystemCompanyServices { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemCompanyServices' instead.", true)]
		public object _seqservice { get; set; }

		public virtual DbSet<SystemPreference> SystemPreferences { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemPreferences' instead.", true)]
		public object _seqsys { get; set; }

		public virtual DbSet<SystemUserRoleMap> SystemUserRoleMaps { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemUserRoleMaps' instead.", true)]
		public object _sequrmap { get; set; }

		public virtual DbSet<SystemUserControl> SystemUserControls { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemUserControls' instead.", true)]
		public object _sequser { get; set; }

		public virtual DbSet<SystemNotificationUser> SystemNotificationUsers { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[global::System.Obsolete("Use property 'SystemNotificationUsers' instead.", true)]
		public object _sequsrgrp { get; set; }
		

		#endregion
		#region New Record methods

		/// <summary>
		/// Gets a new LatestAttachmentOrderRatesAndBand object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual LatestAttachmentOrderRatesAndBand GetNewLatestAttachmentOrderRatesAndBand(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// New records may only be built while this context's locking manager reports a lock on
			// "addaort". The string must match the one GetTableNameFromTableEnum returns for
			// LatestAttachmentOrderRatesAndBands, or LockTables would lock one name while this
			// check looks for another. Any lock mode passes this check, so a shared lock is enough
			// here.
			if (DataLockingManager.IsTableLocked("addaort"))
			{
				// The entity gets this context plus both flags. Note that the constructor takes
				// initialiseValues before initialiseRecordId, the reverse of this method's
				// parameter order.
				LatestAttachmentOrderRatesAndBand entity = new LatestAttachmentOrderRatesAndBand(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				// With no lock held, nothing is built and a plain Exception is thrown rather than
				// LastException being set. Callers must lock the table with LockTables before
				// asking for a new record.
				throw new global::System.Exception("Unable to create a new record for 'addaort' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportEmailFieldAdd object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportEmailFieldAdd GetNewSystemReportEmailFieldAdd(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule as above for "addefld", the table behind SystemReportEmailFieldsAdd.
			if (DataLockingManager.IsTableLocked("addefld"))
			{
				SystemReportEmailFieldAdd entity = new SystemReportEmailFieldAdd(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'addefld' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportEmailGroupAdd object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportEmailGroupAdd GetNewSystemReportEmailGroupAdd(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "addegrp", the table behind SystemReportEmailGroupsAdd.
			if (DataLockingManager.IsTableLocked("addegrp"))
			{
				SystemReportEmailGroupAdd entity = new SystemReportEmailGroupAdd(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'addegrp' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportEmailDetailAdd object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportEmailDetailAdd GetNewSystemReportEmailDetailAdd(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "adderpt", the table behind SystemReportEmailDetailsAdd.
			if (DataLockingManager.IsTableLocked("adderpt"))
			{
				SystemReportEmailDetailAdd entity = new SystemReportEmailDetailAdd(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'adderpt' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new ReportLayoutUpdate object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual ReportLayoutUpdate GetNewReportLayoutUpdate(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "addrplay", the table behind ReportLayoutUpdates.
			if (DataLockingManager.IsTableLocked("addrplay"))
			{
				ReportLayoutUpdate entity = new ReportLayoutUpdate(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'addrplay' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PWXServiceUpdate object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PWXServiceUpdate GetNewPWXServiceUpdate(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "addservice", the table behind PWXServiceUpdates.
			if (DataLockingManager.IsTableLocked("addservice"))
			{
				PWXServiceUpdate entity = new PWXServiceUpdate(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'addservice' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new Addslook object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual Addslook GetNewAddslook(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "addslook".
			if (DataLockingManager.IsTableLocked("addslook"))
			{
				Addslook entity = new Addslook(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'addslook' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemBacsBank object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemBacsBank GetNewSystemBacsBank(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "bacsbank", the table behind SystemBacsBanks.
			if (DataLockingManager.IsTableLocked("bacsbank"))
			{
				SystemBacsBank entity = new SystemBacsBank(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'bacsbank' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemBacsFormat object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemBacsFormat GetNewSystemBacsFormat(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "bacsformat", the table behind SystemBacsFormats.
			if (DataLockingManager.IsTableLocked("bacsformat"))
			{
				SystemBacsFormat entity = new SystemBacsFormat(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'bacsformat' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemBacsStyle object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemBacsStyle GetNewSystemBacsStyle(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "bacsstyle", the table behind SystemBacsStyles.
			if (DataLockingManager.IsTableLocked("bacsstyle"))
			{
				SystemBacsStyle entity = new SystemBacsStyle(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'bacsstyle' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new Country object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual Country GetNewCountry(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwcntry", the table behind Countries.
			if (DataLockingManager.IsTableLocked("frwcntry"))
			{
				Country entity = new Country(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwcntry' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new MiscellaneousStatutorySetting object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual MiscellaneousStatutorySetting GetNewMiscellaneousStatutorySetting(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwmisc", the table behind MiscellaneousStatutorySettings.
			if (DataLockingManager.IsTableLocked("frwmisc"))
			{
				MiscellaneousStatutorySetting entity = new MiscellaneousStatutorySetting(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwmisc' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollNationalInsuranceAgeBand object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollNationalInsuranceAgeBand GetNewPayrollNationalInsuranceAgeBand(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwniage", the table behind PayrollNationalInsuranceAgeBands.
			if (DataLockingManager.IsTableLocked("frwniage"))
			{
				PayrollNationalInsuranceAgeBand entity = new PayrollNationalInsuranceAgeBand(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwniage' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollNationalInsuranceRateBand object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollNationalInsuranceRateBand GetNewPayrollNationalInsuranceRateBand(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwnitb", the table behind
			// PayrollNationalInsuranceRatesAndBands.
			if (DataLockingManager.IsTableLocked("frwnitb"))
			{
				PayrollNationalInsuranceRateBand entity = new PayrollNationalInsuranceRateBand(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwnitb' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollNationalMinimumAndLivingWageBand object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollNationalMinimumAndLivingWageBand GetNewPayrollNationalMinimumAndLivingWageBand(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwnml", the table behind
			// PayrollNationalMinimumAndLivingWageBands.
			if (DataLockingManager.IsTableLocked("frwnml"))
			{
				PayrollNationalMinimumAndLivingWageBand entity = new PayrollNationalMinimumAndLivingWageBand(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwnml' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollAuoEnrolmentSettingsFromYear object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollAuoEnrolmentSettingsFromYear GetNewPayrollAuoEnrolmentSettingsFromYear(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwnrol", the table behind PayrollAutoEnrolmentSettings.
			if (DataLockingManager.IsTableLocked("frwnrol"))
			{
				PayrollAuoEnrolmentSettingsFromYear entity = new PayrollAuoEnrolmentSettingsFromYear(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwnrol' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollPAYERate object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollPAYERate GetNewPayrollPAYERate(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwpaye", the table behind PayrollPAYERates.
			if (DataLockingManager.IsTableLocked("frwpaye"))
			{
				PayrollPAYERate entity = new PayrollPAYERate(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwpaye' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollWelshPAYERate object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollWelshPAYERate GetNewPayrollWelshPAYERate(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwpayec", the table behind PayrollWelshPAYERates.
			if (DataLockingManager.IsTableLocked("frwpayec"))
			{
				PayrollWelshPAYERate entity = new PayrollWelshPAYERate(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwpayec' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollScottishPAYERate object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollScottishPAYERate GetNewPayrollScottishPAYERate(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwpayes", the table behind PayrollScottishPAYERates.
			if (DataLockingManager.IsTableLocked("frwpayes"))
			{
				PayrollScottishPAYERate entity = new PayrollScottishPAYERate(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwpayes' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollStatePensionAgeBand object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollStatePensionAgeBand GetNewPayrollStatePensionAgeBand(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwspage", the table behind PayrollStatePensionAgeBands.
			if (DataLockingManager.IsTableLocked("frwspage"))
			{
				PayrollStatePensionAgeBand entity = new PayrollStatePensionAgeBand(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwspage' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollStatutoryPaymentSetting object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollStatutoryPaymentSetting GetNewPayrollStatutoryPaymentSetting(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwssmp". This is the entity whose seven fields get precision
			// (8, 3) in SetAllPropertyPrecisions.
			if (DataLockingManager.IsTableLocked("frwssmp"))
			{
				PayrollStatutoryPaymentSetting entity = new PayrollStatutoryPaymentSetting(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwssmp' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new PayrollSSPRateBand object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual PayrollSSPRateBand GetNewPayrollSSPRateBand(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "frwsspt", the table behind PayrollSSPRatesAndBands.
			if (DataLockingManager.IsTableLocked("frwsspt"))
			{
				PayrollSSPRateBand entity = new PayrollSSPRateBand(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'frwsspt' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new CRMHistoryField object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual CRMHistoryField GetNewCRMHistoryField(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "histfields", the table behind CRMHistoryFields.
			if (DataLockingManager.IsTableLocked("histfields"))
			{
				CRMHistoryField entity = new CRMHistoryField(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'histfields' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemLastVersnPerUser object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemLastVersnPerUser GetNewSystemLastVersnPerUser(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "lastver", the table behind SystemLastVersnPerUsers.
			if (DataLockingManager.IsTableLocked("lastver"))
			{
				SystemLastVersnPerUser entity = new SystemLastVersnPerUser(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'lastver' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemNextId object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemNextId GetNewSystemNextId(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "nextid", the table behind SystemNextIds.
			if (DataLockingManager.IsTableLocked("nextid"))
			{
				SystemNextId entity = new SystemNextId(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'nextid' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new Search object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual Search GetNewSearch(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "search".
			if (DataLockingManager.IsTableLocked("search"))
			{
				Search entity = new Search(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'search' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemPayrollAoRate object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemPayrollAoRate GetNewSystemPayrollAoRate(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqaort", the table behind SystemPayrollAoRates.
			if (DataLockingManager.IsTableLocked("seqaort"))
			{
				SystemPayrollAoRate entity = new SystemPayrollAoRate(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqaort' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemCompanyControl object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemCompanyControl GetNewSystemCompanyControl(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqco", the table behind SystemCompanyControls.
			if (DataLockingManager.IsTableLocked("seqco"))
			{
				SystemCompanyControl entity = new SystemCompanyControl(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqco' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportEmailField object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportEmailField GetNewSystemReportEmailField(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqefld", the table behind SystemReportEmailFields.
			if (DataLockingManager.IsTableLocked("seqefld"))
			{
				SystemReportEmailField entity = new SystemReportEmailField(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqefld' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportEmailGroup object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportEmailGroup GetNewSystemReportEmailGroup(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqegrp", the table behind SystemReportEmailGroups.
			if (DataLockingManager.IsTableLocked("seqegrp"))
			{
				SystemReportEmailGroup entity = new SystemReportEmailGroup(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqegrp' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportEmailDetail object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportEmailDetail GetNewSystemReportEmailDetail(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqerpt", the table behind SystemReportEmailDetails.
			if (DataLockingManager.IsTableLocked("seqerpt"))
			{
				SystemReportEmailDetail entity = new SystemReportEmailDetail(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqerpt' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new Seqerr object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual Seqerr GetNewSeqerr(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqerr".
			if (DataLockingManager.IsTableLocked("seqerr"))
			{
				Seqerr entity = new Seqerr(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqerr' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemUserFavourite object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemUserFavourite GetNewSystemUserFavourite(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqfaves", the table behind SystemUserFavourites.
			if (DataLockingManager.IsTableLocked("seqfaves"))
			{
				SystemUserFavourite entity = new SystemUserFavourite(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqfaves' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemPersistenceInfo object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemPersistenceInfo GetNewSystemPersistenceInfo(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqforms", the table behind SystemPersistenceInfos.
			if (DataLockingManager.IsTableLocked("seqforms"))
			{
				SystemPersistenceInfo entity = new SystemPersistenceInfo(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqforms' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemNotificationGroup object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemNotificationGroup GetNewSystemNotificationGroup(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqgrp", the table behind SystemNotificationGroups.
			if (DataLockingManager.IsTableLocked("seqgrp"))
			{
				SystemNotificationGroup entity = new SystemNotificationGroup(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqgrp' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemUserLock object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemUserLock GetNewSystemUserLock(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqlock", the table behind SystemUserLocks.
			if (DataLockingManager.IsTableLocked("seqlock"))
			{
				SystemUserLock entity = new SystemUserLock(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqlock' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemNotificationDetail object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemNotificationDetail GetNewSystemNotificationDetail(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqmsgdist", the table behind SystemNotificationDetails.
			if (DataLockingManager.IsTableLocked("seqmsgdist"))
			{
				SystemNotificationDetail entity = new SystemNotificationDetail(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqmsgdist' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemNavGroup object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemNavGroup GetNewSystemNavGroup(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqnavgrps", the table behind SystemNavGroups.
			if (DataLockingManager.IsTableLocked("seqnavgrps"))
			{
				SystemNavGroup entity = new SystemNavGroup(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqnavgrps' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemNotification object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemNotification GetNewSystemNotification(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqnotif", the table behind SystemNotifications.
			if (DataLockingManager.IsTableLocked("seqnotif"))
			{
				SystemNotification entity = new SystemNotification(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqnotif' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemPeopleTable object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemPeopleTable GetNewSystemPeopleTable(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqpeopl", the table behind SystemPeopleTables.
			if (DataLockingManager.IsTableLocked("seqpeopl"))
			{
				SystemPeopleTable entity = new SystemPeopleTable(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqpeopl' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemPwxPssNotification object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemPwxPssNotification GetNewSystemPwxPssNotification(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqpwxns", the table behind SystemPwxPssNotifications.
			if (DataLockingManager.IsTableLocked("seqpwxns"))
			{
				SystemPwxPssNotification entity = new SystemPwxPssNotification(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqpwxns' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportManager object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportManager GetNewSystemReportManager(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqrepm", the table behind SystemReportManagers.
			if (DataLockingManager.IsTableLocked("seqrepm"))
			{
				SystemReportManager entity = new SystemReportManager(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqrepm' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemReportPrinterTable object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemReportPrinterTable GetNewSystemReportPrinterTable(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqrplay", the table behind SystemReportPrinterTables.
			if (DataLockingManager.IsTableLocked("seqrplay"))
			{
				SystemReportPrinterTable entity = new SystemReportPrinterTable(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqrplay' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemCompanyService object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemCompanyService GetNewSystemCompanyService(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqservice", the table behind SystemCompanyServices.
			if (DataLockingManager.IsTableLocked("seqservice"))
			{
				SystemCompanyService entity = new SystemCompanyService(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqservice' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemPreference object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemPreference GetNewSystemPreference(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "seqsys", the table behind SystemPreferences.
			if (DataLockingManager.IsTableLocked("seqsys"))
			{
				SystemPreference entity = new SystemPreference(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'seqsys' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemUserRoleMap object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemUserRoleMap GetNewSystemUserRoleMap(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "sequrmap", the table behind SystemUserRoleMaps.
			if (DataLockingManager.IsTableLocked("sequrmap"))
			{
				SystemUserRoleMap entity = new SystemUserRoleMap(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'sequrmap' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemUserControl object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemUserControl GetNewSystemUserControl(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "sequser", the table behind SystemUserControls.
			if (DataLockingManager.IsTableLocked("sequser"))
			{
				SystemUserControl entity = new SystemUserControl(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'sequser' since no table lock has been placed on the table.");
			}
		}

		/// <summary>
		/// Gets a new SystemNotificationUser object. This object will have values from the table's stored procedure defaults.
		/// </summary>
		/// <param name="initialiseRecordId">When true, ensures that any fields that are a Record Id are correctly initialised to an empty database field
		/// value once they have been set. This avoids having to restore a backup to the database to perform some data inserts.</param>
		/// <param name="initialiseValues">When true, ensures that any fields that require custom initialisation are correctly initialised. This avoids 
		/// having to restore a backup to the database to perform some data inserts.</param>
		public virtual SystemNotificationUser GetNewSystemNotificationUser(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// Same lock rule for "sequsrgrp", the table behind SystemNotificationUsers.
			if (DataLockingManager.IsTableLocked("sequsrgrp"))
			{
				SystemNotificationUser entity = new SystemNotificationUser(this, initialiseValues, initialiseRecordId);
				return entity;
			}
			else
			{
				throw new global::System.Exception("Unable to create a new record for 'sequsrgrp' since no table lock has been placed on the table.");
			}
		}

		#endregion

        #region Locking Methods

        /// <summary>
        /// Locks every listed table in one call to the locking manager, all in the same mode.
        /// Returns true only when the manager reports success. On failure the reason is kept in
        /// LastException instead of being thrown.
        /// </summary>
        public bool LockTables(TableLockingMode lockingMode, params SystemTables[] tables)
        {
            OperaLockingResultModel lockingResult = null;

            // Each enum value becomes its short table name. An enum value with no case below
            // becomes an empty string and is passed along with the rest.
            string[] tableNames = tables.Select(t => GetTableNameFromTableEnum(t)).ToArray();

            // Only Shared takes the shared path; every other mode value takes an exclusive lock.
            if (lockingMode == TableLockingMode.Shared)
                lockingResult = DataLockingManager.SetTableSharedLock((Database.Connection as global::System.Data.SqlClient.SqlConnection), tableNames);
            else
                lockingResult = DataLockingManager.SetTableExclusiveLock((Database.Connection as global::System.Data.SqlClient.SqlConnection), tableNames);
            
            // The result is copied before the failure branch, so the value returned is the one the
            // manager reported.
            bool hasLockSucceeded = lockingResult.OperaLockingResult;

            if (!lockingResult.OperaLockingResult)
            {
                // The manager's own result text is carried into the exception so the caller can
                // see why the lock was refused. Nothing is thrown here, so callers have to check
                // the return value or LastException.
                base.LastException = new DatabaseContextException(DatabaseContextExceptionTypes.CannotLockTable, "Cannot lock table", lockingResult.OperaLockingResultText);
            }

            return hasLockSucceeded;
        }
        
        /// <summary>
        /// Releases only the listed tables on this connection. Any other locks this context holds
        /// stay in place.
        /// </summary>
        public void UnlockTables(params SystemTables[] tables)
        {
            string[] tableNames = tables.Select(t => GetTableNameFromTableEnum(t)).ToArray();
            DataLockingManager.SetTableUnlock((Database.Connection as global::System.Data.SqlClient.SqlConnection), tableNames);
        }

        /// <summary>
        /// Releases every table lock this context's connection holds. Record locks are separate;
        /// see UnlockAllRecords.
        /// </summary>
        public void UnlockAllTables()
        {
            DataLockingManager.UnlockAllTables((Database.Connection as global::System.Data.SqlClient.SqlConnection));
        }

        /// <summary>
        /// Releases record-level locks on this connection. Table locks are left to UnlockAllTables.
        /// </summary>
        public void UnlockAllRecords()
        {
            DataLockingManager.UnlockAllTableRecords((Database.Connection as global::System.Data.SqlClient.SqlConnection));
        }

        /// <summary>
        /// Maps each SystemTables value to the short name used both for locking and for the checks
        /// in the GetNew methods. A new table needs a case here as well as a matching check string
        /// there. Any value without a case returns string.Empty.
        /// </summary>
        private string GetTableNameFromTableEnum(SystemTables tableEnum)
        {
            switch (tableEnum)
            {
				// These names must stay identical, including case, to the strings passed to
				// IsTableLocked in the GetNew methods.
				case SystemTables.Addslooks: return "addslook";
				case SystemTables.Countries: return "frwcntry";
				case SystemTables.CRMHistoryFields: return "histfields";
				case SystemTables.LatestAttachmentOrderRatesAndBands: return "addaort";
				case SystemTables.MiscellaneousStatutorySettings: return "frwmisc";
				case SystemTables.PayrollAutoEnrolmentSettings: return "frwnrol";
				case SystemTables.PayrollNationalInsuranceAgeBands: return "frwniage";
				case SystemTables.PayrollNationalInsuranceRatesAndBands: return "frwnitb";
				case SystemTables.PayrollNationalMinimumAndLivingWageBands: return "frwnml";
				case SystemTables.PayrollPAYERates: return "frwpaye";
				case SystemTables.PayrollScottishPAYERates: return "frwpayes";
				case SystemTables.PayrollSSPRatesAndBands: return "frwsspt";
				case SystemTables.PayrollStatePensionAgeBands: return "frwspage";
				case SystemTables.PayrollStatutoryPaymentSettings: return "frwssmp";
				case SystemTables.PayrollWelshPAYERates: return "frwpayec";
				case SystemTables.PWXServiceUpdates: return "addservice";
				case SystemTables.ReportLayoutUpdates: return "addrplay";
				case SystemTables.Searchs: return "search";
				case SystemTables.Seqerrs: return "seqerr";
				case SystemTables.SystemBacsBanks: return "bacsbank";
				case SystemTables.SystemBacsFormats: return "bacsformat";
				case SystemTables.SystemBacsStyles: return "bacsstyle";
				case SystemTables.SystemCompanyControls: return "seqco";
				case SystemTables.SystemCompanyServices: return "seqservice";
				case SystemTables.SystemLastVersnPerUsers: return "lastver";
				case SystemTables.SystemNavGroups: return "seqnavgrps";
				case SystemTables.SystemNextIds: return "nextid";
				case SystemTables.SystemNotifications: return "seqnotif";
				case SystemTables.SystemNotificationDetails: return "seqmsgdist";
				case SystemTables.SystemNotificationGroups: return "seqgrp";
				case SystemTables.SystemNotificationUsers: return "sequsrgrp";
				case SystemTables.SystemPayrollAoRates: return "seqaort";
				case SystemTables.SystemPeopleTables: return "seqpeopl";
				case SystemTables.SystemPersistenceInfos: return "seqforms";
				case SystemTables.SystemPreferences: return "seqsys";
				case SystemTables.SystemPwxPssNotifications: return "seqpwxns";
				case SystemTables.SystemReportEmailDetails: return "seqerpt";
				case SystemTables.SystemReportEmailDetailsAdd: return "adderpt";
				case SystemTables.SystemReportEmailFields: return "seqefld";
				case SystemTables.SystemReportEmailFieldsAdd: return "addefld";
				case SystemTables.SystemReportEmailGroups: return "seqegrp";
				case SystemTables.SystemReportEmailGroupsAdd: return "addegrp";
				case SystemTables.SystemReportManagers: return "seqrepm";
				case SystemTables.SystemReportPrinterTables: return "seqrplay";
				case SystemTables.SystemUserControls: return "sequser";
				case SystemTables.SystemUserFavourites: return "seqfaves";
				case SystemTables.SystemUserLocks: return "seqlock";
				case SystemTables.SystemUserRoleMaps: return "sequrmap";

                default: return string.Empty;
            }
        }
        #endregion

        #endregion
	}
}
