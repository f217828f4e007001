/*
 * Maps one row of the seqsys table to a typed settings record, with column names, display labels,
 * range checks and required-date rules given as attributes. The constructor that takes a context
 * stores it, then can fill factory defaults through SetDefaultValues and give the record a fresh
 * id through SetNewRecordId. RecordStatusType turns the stored short state into an enum and back.
 * CopyRecord starts a fluent request: WithFields and ExceptFields narrow which Fields members are
 * copied, and then Into writes them onto an existing record, or AsSystemPreference builds a new
 * record and fills it through Into.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Linq;

    /// <summary>
    /// System_Preferences
    /// </summary>
    [Table("seqsys")]
    public class SystemPreference : CoreModelClass
    {
        /// <summary>
        /// Gets the table name.
        /// </summary>
        /// <returns>Default table name.</returns>
        public override string GetTableName()
        {
            // Returns the same literal as the Table attribute and GetDatabaseTableName, so all
            // three must be kept in step if the table is renamed.
            return "seqsys";
        }

        /// <summary>
        /// Gets the table name.
        /// </summary>
        /// <returns>Default table name.</returns>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName, usable without an instance; it returns the identical
            // "seqsys" string.
            return "seqsys";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPreference"/> class.
        /// </summary>
        public SystemPreference()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPreference"/> class.
        /// </summary>
        /// <param name="parentContext">The parent context.</param>
        /// <param name="setDefaultValues">Whether to set the default values.</param>
        /// <param name="setRecordNewId">Whether to assign a new record identifier.</param>
        public SystemPreference(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run, and it stays on the record
            // afterwards: AsSystemPreference later reads it to decide whether copies are created
            // through the context or through the parameterless constructor.
            this.ParentContext = parentContext;
            // With false, the record keeps whatever its properties held after construction, and
            // none of the values from SetDefaultValues is applied.
            if (setDefaultValues)
                SetDefaultValues();
            // With false, RecordId is not set here, so the caller must assign it before the record
            // is used as a new row.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Gets or sets the In Use.
        /// </summary>
        /// <value>
        /// System In Use
        /// </value>
        [Column("sy_in_use"), Display(Name = "System In Use")]
        public virtual bool SystemInUse { get; set; }
        /// <summary>
        /// Each mapped property has a raw-column-named shadow like this one: NotMapped keeps it out
        /// of the table mapping, and Obsolete with true as its second argument makes any use of it
        /// a compile error that points to the mapped property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SystemInUse' instead.", true)]
        public virtual bool _sy_in_use { get; set; }

        /// <summary>
        /// Gets or sets the Log User.
        /// </summary>
        /// <value>
        /// Log User
        /// </value>
        [Column("sy_loguser"), Display(Name = "Log User")]
        public virtual bool LogUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LogUser' instead.", true)]
        public virtual bool _sy_loguser { get; set; }

        /// <summary>
        /// Gets or sets the Contract Description.
        /// </summary>
        /// <value>
        /// Contract Description
        /// </value>
        [Column("sy_jccnt"), Display(Name = "Contract Description")]
        public virtual string ContractDescription { get; set; }
        /// <summary>
        /// Shadow of ContractDescription. SetDefaultValues sets the mapped property to "Contract",
        /// and Into copies it when the Fields filter allows.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractDescription' instead.", true)]
        public virtual string _sy_jccnt { get; set; }

        /// <summary>
        /// Gets or sets the Job Description.
        /// </summary>
        /// <value>
        /// Job Description
        /// </value>
        [Column("sy_jcjob"), Display(Name = "Job Description")]
        public virtual string JobDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JobDescription' instead.", true)]
        public virtual string _sy_jcjob { get; set; }

        /// <summary>
        /// Gets or sets the Phase Description.
        /// </summary>
        /// <value>
        /// Phase Description
        /// </value>
        [Column("sy_jcphs"), Display(Name = "Phase Description")]
        public virtual string PhaseDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PhaseDescription' instead.", true)]
        public virtual string _sy_jcphs { get; set; }

        /// <summary>
        /// Gets or sets the Text Report Images.
        /// </summary>
        /// <value>
        /// Text Report Images
        /// </value>
        [Column("sy_txtrep"), Display(Name = "Text Report Images")]
        public virtual bool TextReportImages { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TextReportImages' instead.", true)]
        public virtual bool _sy_txtrep { get; set; }

        /// <summary>
        /// Gets or sets the Foreign Unit Decimal.
        /// </summary>
        /// <value>
        /// Foreign Unit Decimal
        /// </value>
        [Column("sy_fundec"), Display(Name = "Foreign Unit Decimal")]
        public virtual bool ForeignUnitDecimal { get; set; }
        /// <summary>
        /// Shadow of ForeignUnitDecimal. SetDefaultValues does not assign the mapped flag, so a new
        /// record keeps whatever value it already had.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignUnitDecimal' instead.", true)]
        public virtual bool _sy_fundec { get; set; }

        /// <summary>
        /// Gets or sets the web site default.
        /// </summary>
        /// <value>
        /// Web site default
        /// </value>
        [Column("sy_wwwdef"), Display(Name = "Web site default")]
        public virtual string WebSiteDefault { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WebSiteDefault' instead.", true)]
        public virtual string _sy_wwwdef { get; set; }

        /// <summary>
        /// Gets or sets the Maximum Search Results.
        /// </summary>
        /// <value>
        /// Maximum Search Results
        /// </value>
        [Column("sy_results"), Display(Name = "Maximum Search Results"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaximumSearchResults { get; set; }
        /// <summary>
        /// Shadow of MaximumSearchResults, whose mapped property accepts -999999999 to 9999999999
        /// under its Range attribute. The default of 100 lies well inside that range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MaximumSearchResults' instead.", true)]
        public virtual decimal _sy_results { get; set; }

        /// <summary>
        /// Gets or sets the Department Description.
        /// </summary>
        /// <value>
        /// Department Description
        /// </value>
        [Column("sy_jcdept"), Display(Name = "Department Description")]
        public virtual string DepartmentDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DepartmentDescription' instead.", true)]
        public virtual string _sy_jcdept { get; set; }

        /// <summary>
        /// Gets or sets the Use User And Event Logs.
        /// </summary>
        /// <value>
        /// Use User And Event Logs
        /// </value>
        [Column("sy_uselogs"), Display(Name = "Use User & Event Logs")]
        public virtual bool UseUserAndEventLogs { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UseUserAndEventLogs' instead.", true)]
        public virtual bool _sy_uselogs { get; set; }

        /// <summary>
        /// Gets or sets the pdf printer flag.
        /// </summary>
        /// <value>
        /// PDF Printer Flag
        /// </value>
        [Column("sy_pdfdrv"), Display(Name = "PDF Printer Flag")]
        public virtual bool PdfPrinterFlag { get; set; }
        /// <summary>
        /// Shadow of PdfPrinterFlag. This flag is separate from PdfFontFullEmbedding, which
        /// SetDefaultValues turns on while leaving this one untouched.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PdfPrinterFlag' instead.", true)]
        public virtual bool _sy_pdfdrv { get; set; }

        /// <summary>
        /// Gets or sets the AdvNL Project Description.
        /// </summary>
        /// <value>
        /// AdvNL Project Description
        /// </value>
        [Column("sy_nlproj"), Display(Name = "AdvNL Project Description")]
        public virtual string AdvnlProjectDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AdvnlProjectDescription' instead.", true)]
        public virtual string _sy_nlproj { get; set; }

        /// <summary>
        /// Gets or sets the AdvNL Dept Description.
        /// </summary>
        /// <value>
        /// AdvNL Dept Description
        /// </value>
        [Column("sy_nljob"), Display(Name = "AdvNL Dept Description")]
        public virtual string AdvnlDeptDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AdvnlDeptDescription' instead.", true)]
        public virtual string _sy_nljob { get; set; }

        /// <summary>
        /// Gets or sets the Update Balances.
        /// </summary>
        /// <value>
        /// Update Balances
        /// </value>
        [Column("sy_updbals"), Display(Name = "Update Balances")]
        public virtual bool UpdateBalances { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateBalances' instead.", true)]
        public virtual bool _sy_updbals { get; set; }

        /// <summary>
        /// Gets or sets the pdf font full embedding.
        /// </summary>
        /// <value>
        /// PDF Font Full Embedding
        /// </value>
        [Column("sy_pdffont"), Display(Name = "PDF Font Full Embedding")]
        public virtual bool PdfFontFullEmbedding { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PdfFontFullEmbedding' instead.", true)]
        public virtual bool _sy_pdffont { get; set; }

        /// <summary>
        /// Gets or sets the PDF Printer-Set File Name Opt..
        /// </summary>
        /// <value>
        /// PDF Printer-Set File Name Opt.
        /// </value>
        [Column("sy_pdffval"), Display(Name = "PDF Printer-Set File Name Opt."), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PdfPrinterSetFileNameOpt { get; set; }
        /// <summary>
        /// Shadow of PdfPrinterSetFileNameOpt. The Range on the mapped decimal is wider than on
        /// most fields here, -99999999999 to 999999999999, and it holds the default of 512.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PdfPrinterSetFileNameOpt' instead.", true)]
        public virtual decimal _sy_pdffval { get; set; }

        /// <summary>
        /// Gets or sets the De-minimis level.
        /// </summary>
        /// <value>
        /// De-minimis level
        /// </value>
        [Column("sy_rclimit"), Display(Name = "De-minimis level"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeMinimisLevel { get; set; }
        /// <summary>
        /// Shadow of DeMinimisLevel. Its Range of -999999999 to 9999999999 admits the default of
        /// 5000.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeMinimisLevel' instead.", true)]
        public virtual decimal _sy_rclimit { get; set; }

        /// <summary>
        /// Gets or sets the Reverse Charge Applicable.
        /// </summary>
        /// <value>
        /// Reverse Charge Applicable
        /// </value>
        [Column("sy_rcdate"), Display(Name = "Reverse Charge Applicable")]
        public virtual DateTime? ReverseChargeApplicable { get; set; }
        /// <summary>
        /// Shadow of ReverseChargeApplicable, a nullable date. Unlike the two record dates, it
        /// carries no OperaRequired rule, so null is allowed and Into copies null as is.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReverseChargeApplicable' instead.", true)]
        public virtual DateTime? _sy_rcdate { get; set; }

        /// <summary>
        /// Gets or sets the Password Expiry Days.
        /// </summary>
        /// <value>
        /// Password Expiry Days
        /// </value>
        [Column("sy_pwdays"), Display(Name = "Password Expiry Days"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PasswordExpiryDays { get; set; }
        /// <summary>
        /// Shadow of PasswordExpiryDays. The mapped Range is -99 to 999, and SetDefaultValues does
        /// not assign this field.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PasswordExpiryDays' instead.", true)]
        public virtual decimal _sy_pwdays { get; set; }

        /// <summary>
        /// Gets or sets the Notification First Warning.
        /// </summary>
        /// <value>
        /// Notification First Warning
        /// </value>
        [Column("sy_nswarn1"), Display(Name = "Notification First Warning"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotificationFirstWarning { get; set; }
        /// <summary>
        /// Shadow of NotificationFirstWarning, whose Range is -99 to 999. The defaults set the
        /// first warning to 10 and the second to 5.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotificationFirstWarning' instead.", true)]
        public virtual decimal _sy_nswarn1 { get; set; }

        /// <summary>
        /// Gets or sets the Notification Second Warning.
        /// </summary>
        /// <value>
        /// Notification Second Warning
        /// </value>
        [Column("sy_nswarn2"), Display(Name = "Notification Second Warning"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotificationSecondWarning { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NotificationSecondWarning' instead.", true)]
        public virtual decimal _sy_nswarn2 { get; set; }

        /// <summary>
        /// Gets or sets the Use Group Permissions.
        /// </summary>
        /// <value>
        /// Use Group Permissions
        /// </value>
        [Column("sy_grperm"), Display(Name = "Use Group Permissions")]
        public virtual bool UseGroupPermissions { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UseGroupPermissions' instead.", true)]
        public virtual bool _sy_grperm { get; set; }

        /// <summary>
        /// Gets or sets the PWX Request Interval.
        /// </summary>
        /// <value>
        /// PWX Request Interval
        /// </value>
        [Column("sy_pssitvl"), Display(Name = "PWX Request Interval"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PwxRequestInterval { get; set; }
        /// <summary>
        /// Shadow of PwxRequestInterval, whose Range is -999 to 9999. SetDefaultValues leaves it
        /// alone, though it sets the submission and mobile-orders intervals to 60.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PwxRequestInterval' instead.", true)]
        public virtual decimal _sy_pssitvl { get; set; }

        /// <summary>
        /// Gets or sets the Pwx Retention Days.
        /// </summary>
        /// <value>
        /// PWX Retention Days
        /// </value>
        [Column("sy_pwxdays"), Display(Name = "PWX Retention Days"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PwxRetentionDays { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PwxRetentionDays' instead.", true)]
        public virtual decimal _sy_pwxdays { get; set; }

        /// <summary>
        /// Gets or sets the PWX Submission Interval.
        /// </summary>
        /// <value>
        /// PWX Submission Interval
        /// </value>
        [Column("sy_tsitvl"), Display(Name = "PWX Submission Interval"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PwxSubmissionInterval { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PwxSubmissionInterval' instead.", true)]
        public virtual decimal _sy_tsitvl { get; set; }

        /// <summary>
        /// Gets or sets the PWX Mobile Orders Interval.
        /// </summary>
        /// <value>
        /// PWX Mobile Orders interval
        /// </value>
        [Column("sy_msitvl"), Display(Name = "PWX Mobile Orders interval"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PwxMobileOrdersInterval { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PwxMobileOrdersInterval' instead.", true)]
        public virtual decimal _sy_msitvl { get; set; }

        /// <summary>
        /// Gets or sets the Mobile Orders Retain.
        /// </summary>
        /// <value>
        /// Mobile Orders Retain
        /// </value>
        [Column("sy_msdays"), Display(Name = "Mobile Orders Retain"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MobileOrdersRetain { get; set; }
        [NotMapped]
        [Obsolete("Use property 'MobileOrdersRetain' instead.", true)]
        public virtual decimal _sy_msdays { get; set; }

        /// <summary>
        /// Gets or sets the Def Num Notif Units.
        /// </summary>
        /// <value>
        /// Def Num Notif Units
        /// </value>
        [Column("sy_nsdefn"), Display(Name = "Def Num Notif Units"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DefNumNotifUnits { get; set; }
        /// <summary>
        /// Shadow of DefNumNotifUnits. Its default of 999 is exactly the top of the -99 to 999
        /// Range, so any larger default would fail validation.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefNumNotifUnits' instead.", true)]
        public virtual decimal _sy_nsdefn { get; set; }

        /// <summary>
        /// Gets or sets the Def Notif Unit.
        /// </summary>
        /// <value>
        /// Def Notif Unit
        /// </value>
        [Column("sy_nsdefu"), Display(Name = "Def Notif Unit")]
        public virtual string DefNotifUnit { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefNotifUnit' instead.", true)]
        public virtual string _sy_nsdefu { get; set; }

        /// <summary>
        /// Gets or sets the record creation date.
        /// </summary>
        /// <value>
        /// Date created
        /// </value>
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType), Column("datecreated"), Display(Name = "Date created")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// Shadow of RecordCreationDate. The mapped property is not nullable and has an
        /// OperaRequired date rule, and it is not a member of Fields, so a copy never carries the
        /// source's creation date.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets the record  modification date.
        /// </summary>
        /// <value>
        /// Date modified
        /// </value>
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType), Column("datemodified"), Display(Name = "Date modified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// Shadow of RecordLastModifiedDate. Like the creation date, Into never copies it, so a
        /// copy keeps its own modification stamp.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets the record state.
        /// </summary>
        /// <value>
        /// State
        /// </value>
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType), Column("state"), Display(Name = "State")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Shadow of RecordStatus. The mapped short is the stored state, and RecordStatusType below
        /// reads and writes it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Gets or sets the state type of the record.
        /// </summary>
        /// <value>
        /// The type of the record status.
        /// </value>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // The getter maps each stored code to an enum member: 1 gives Active, 2 gives Deleted,
            // 3 gives Transaction, and any other value, including the 0 a fresh short holds, gives
            // UnknownType.
            get
            {
                // The codes are held as locals rather than constants, and each comparison promotes
                // the short RecordStatus to int.
                var activeValue = 1;
                var deletedValue = 2;
                var transValue = 3;

                // Checked in order Active, Deleted, Transaction. The codes are distinct, so the
                // order does not change the result.
                if (RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // The setter writes a code only for two enum values. Assigning any other value leaves
            // RecordStatus as it was, so writing and then reading back can return a different enum
            // value.
            set
            {
                // Example: setting Deleted stores 2, and reading RecordStatusType then returns
                // Deleted. Setting Transaction stores nothing, so a record that held 1 still reads
                // Active.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Same code as the getter's activeValue. The getter and setter must change
                        // together if the codes change.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Same code as the getter's deletedValue.
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {

            // The label defaults name the job-costing and nominal levels. The constructor runs
            // these before SetNewRecordId, so they are in place before an id is assigned.
            ContractDescription = "Contract";
            JobDescription = "Job";
            PhaseDescription = "Phase";
            // Stored exactly as written here: nothing adds a scheme or checks the format.
            WebSiteDefault = "www.vendor.example";
            // SetDefaultValues leaves these fields untouched: SystemInUse, LogUser,
            // TextReportImages, ForeignUnitDecimal, UseUserAndEventLogs, PdfPrinterFlag,
            // UseGroupPermissions, PasswordExpiryDays, PwxRequestInterval and PwxRetentionDays.
            MaximumSearchResults = 100;
            DepartmentDescription = "Department";
            AdvnlProjectDescription = "Project";
            AdvnlDeptDescription = "Department";
            // The two booleans set here are switched on. None of the other booleans in this class
            // is assigned by SetDefaultValues.
            UpdateBalances = true;
            PdfFontFullEmbedding = true;
            PdfPrinterSetFileNameOpt = 512;
            DeMinimisLevel = 5000;
            // A fixed date, not one relative to today, so every new defaulted record gets the same
            // value.
            ReverseChargeApplicable = new DateTime(2007, 6, 1);
            NotificationFirstWarning = 10;
            NotificationSecondWarning = 5;
            // The submission and mobile-orders intervals share the value 60, and each lies inside
            // its -999 to 9999 Range.
            PwxSubmissionInterval = 60;
            PwxMobileOrdersInterval = 60;
            MobileOrdersRetain = 7;
            DefNumNotifUnits = 999;
            // A one-character unit code that goes with DefNumNotifUnits. Neither field is checked
            // against the other.
            DefNotifUnit = "D";
            // Both required dates are filled so that the OperaRequired date rules pass on a new
            // record. They come from two separate Now() calls rather than one stored value.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Code 1 reads back as Active through RecordStatusType.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets the new record identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId and NewId are inherited from the base class. Any id the record already had
            // is replaced.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied at this point: the request only keeps a reference to this record, and
        /// the copy happens when Into or AsSystemPreference is called. Later edits to this record
        /// before that call are therefore included in the copy.
        /// </summary>
        public SystemPreferenceCopyRecordRequest CopyRecord()
        {
            return new SystemPreferenceCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists the properties that a copy request can move, in alphabetical order. RecordId,
        /// ParentContext and both record dates are not members, so Into never copies them. A new
        /// mapped property needs both a member here and a matching block in Into before it can be
        /// copied.
        /// </summary>
        public enum Fields
        {
            AdvnlDeptDescription,
            AdvnlProjectDescription,
            ContractDescription,
            DefNotifUnit,
            DefNumNotifUnits,
            DeMinimisLevel,
            DepartmentDescription,
            ForeignUnitDecimal,
            JobDescription,
            LogUser,
            MaximumSearchResults,
            MobileOrdersRetain,
            NotificationFirstWarning,
            NotificationSecondWarning,
            PasswordExpiryDays,
            PdfFontFullEmbedding,
            PdfPrinterFlag,
            PdfPrinterSetFileNameOpt,
            PhaseDescription,
            PwxMobileOrdersInterval,
            PwxRequestInterval,
            PwxRetentionDays,
            PwxSubmissionInterval,
            RecordStatus,
            ReverseChargeApplicable,
            SystemInUse,
            TextReportImages,
            UpdateBalances,
            UseGroupPermissions,
            UseUserAndEventLogs,
            WebSiteDefault,
        }

        /// <summary>
        /// Function for System Preference Copy Record Request
        /// </summary>
        public class SystemPreferenceCopyRecordRequest
        {
            /// <summary>
            /// The source record. Into reads from it, and AsSystemPreference reads its context.
            /// </summary>
            private SystemPreference ParentEntity { get; set; }

            private SystemPreference TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means that no field was chosen, and Into then treats every field as
            /// included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusion is checked before inclusion, so a field named in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The entity is stored without a null check. A null here makes Into and
            /// AsSystemPreference throw when they read from it.
            /// </summary>
            public SystemPreferenceCopyRecordRequest(SystemPreference entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The required first argument means the list is never empty after this call. Each call
            /// replaces the list rather than adding to it, so
            /// WithFields(LogUser).WithFields(DeMinimisLevel) includes only DeMinimisLevel.
            /// Duplicates are harmless because the list is only tested with Contains.
            /// </summary>
            public SystemPreferenceCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Works like WithFields: each call replaces the exclusion list. For example,
            /// ExceptFields(WebSiteDefault, LogUser) leaves every other field eligible to be
            /// copied.
            /// </summary>
            public SystemPreferenceCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each block copies one property when that property is not excluded and either no
            /// inclusions were set or it is included. Example: WithFields(LogUser,
            /// DeMinimisLevel).ExceptFields(LogUser) copies only DeMinimisLevel, and every other
            /// property of the target keeps its value. The target must not be null. The blocks are
            /// independent, so their order does not matter.
            /// </summary>
            public void Into(SystemPreference template)
            {
                // The blocks follow the alphabetical order of Fields, which makes it easy to check
                // that each enum member has exactly one block.
                if (!this.ExcludedFields.Contains(Fields.AdvnlDeptDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvnlDeptDescription)))
                    template.AdvnlDeptDescription = ParentEntity.AdvnlDeptDescription;

                if (!this.ExcludedFields.Contains(Fields.AdvnlProjectDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvnlProjectDescription)))
                    template.AdvnlProjectDescription = ParentEntity.AdvnlProjectDescription;

                if (!this.ExcludedFields.Contains(Fields.ContractDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDescription)))
                    template.ContractDescription = ParentEntity.ContractDescription;

                if (!this.ExcludedFields.Contains(Fields.DefNotifUnit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefNotifUnit)))
                    template.DefNotifUnit = ParentEntity.DefNotifUnit;

                if (!this.ExcludedFields.Contains(Fields.DefNumNotifUnits) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefNumNotifUnits)))
                    template.DefNumNotifUnits = ParentEntity.DefNumNotifUnits;

                if (!this.ExcludedFields.Contains(Fields.DeMinimisLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeMinimisLevel)))
                    template.DeMinimisLevel = ParentEntity.DeMinimisLevel;

                if (!this.ExcludedFields.Contains(Fields.DepartmentDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DepartmentDescription)))
                    template.DepartmentDescription = ParentEntity.DepartmentDescription;

                // A plain bool copy. The target's value is overwritten even when the source holds
                // false.
                if (!this.ExcludedFields.Contains(Fields.ForeignUnitDecimal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignUnitDecimal)))
                    template.ForeignUnitDecimal = ParentEntity.ForeignUnitDecimal;

                if (!this.ExcludedFields.Contains(Fields.JobDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobDescription)))
                    template.JobDescription = ParentEntity.JobDescription;

                if (!this.ExcludedFields.Contains(Fields.LogUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LogUser)))
                    template.LogUser = ParentEntity.LogUser;

                // Decimal values are copied as they are, with no check against the Range
                // attributes. Validation happens only wherever the attributes are evaluated.
                if (!this.ExcludedFields.Contains(Fields.MaximumSearchResults) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaximumSearchResults)))
                    template.MaximumSearchResults = ParentEntity.MaximumSearchResults;

                if (!this.ExcludedFields.Contains(Fields.MobileOrdersRetain) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MobileOrdersRetain)))
                    template.MobileOrdersRetain = ParentEntity.MobileOrdersRetain;

                if (!this.ExcludedFields.Contains(Fields.NotificationFirstWarning) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotificationFirstWarning)))
                    template.NotificationFirstWarning = ParentEntity.NotificationFirstWarning;

                if (!this.ExcludedFields.Contains(Fields.NotificationSecondWarning) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotificationSecondWarning)))
                    template.NotificationSecondWarning = ParentEntity.NotificationSecondWarning;

                if (!this.ExcludedFields.Contains(Fields.PasswordExpiryDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PasswordExpiryDays)))
                    template.PasswordExpiryDays = ParentEntity.PasswordExpiryDays;

                if (!this.ExcludedFields.Contains(Fields.PdfFontFullEmbedding) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PdfFontFullEmbedding)))
                    template.PdfFontFullEmbedding = ParentEntity.PdfFontFullEmbedding;

                if (!this.ExcludedFields.Contains(Fields.PdfPrinterFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PdfPrinterFlag)))
                    template.PdfPrinterFlag = ParentEntity.PdfPrinterFlag;

                if (!this.ExcludedFields.Contains(Fields.PdfPrinterSetFileNameOpt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PdfPrinterSetFileNameOpt)))
                    template.PdfPrinterSetFileNameOpt = ParentEntity.PdfPrinterSetFileNameOpt;

                if (!this.ExcludedFields.Contains(Fields.PhaseDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PhaseDescription)))
                    template.PhaseDescription = ParentEntity.PhaseDescription;

                if (!this.ExcludedFields.Contains(Fields.PwxMobileOrdersInterval) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxMobileOrdersInterval)))
                    template.PwxMobileOrdersInterval = ParentEntity.PwxMobileOrdersInterval;

                if (!this.ExcludedFields.Contains(Fields.PwxRequestInterval) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxRequestInterval)))
                    template.PwxRequestInterval = ParentEntity.PwxRequestInterval;

                if (!this.ExcludedFields.Contains(Fields.PwxRetentionDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxRetentionDays)))
                    template.PwxRetentionDays = ParentEntity.PwxRetentionDays;

                if (!this.ExcludedFields.Contains(Fields.PwxSubmissionInterval) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxSubmissionInterval)))
                    template.PwxSubmissionInterval = ParentEntity.PwxSubmissionInterval;

                // The raw state code is copied, so a source marked Deleted (code 2) makes the
                // target Deleted as well, unless RecordStatus is excluded.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                // The nullable date is assigned as it is, so a null in the source clears the
                // target's date.
                if (!this.ExcludedFields.Contains(Fields.ReverseChargeApplicable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseChargeApplicable)))
                    template.ReverseChargeApplicable = ParentEntity.ReverseChargeApplicable;

                if (!this.ExcludedFields.Contains(Fields.SystemInUse) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemInUse)))
                    template.SystemInUse = ParentEntity.SystemInUse;

                if (!this.ExcludedFields.Contains(Fields.TextReportImages) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TextReportImages)))
                    template.TextReportImages = ParentEntity.TextReportImages;

                if (!this.ExcludedFields.Contains(Fields.UpdateBalances) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateBalances)))
                    template.UpdateBalances = ParentEntity.UpdateBalances;

                if (!this.ExcludedFields.Contains(Fields.UseGroupPermissions) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseGroupPermissions)))
                    template.UseGroupPermissions = ParentEntity.UseGroupPermissions;

                if (!this.ExcludedFields.Contains(Fields.UseUserAndEventLogs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseUserAndEventLogs)))
                    template.UseUserAndEventLogs = ParentEntity.UseUserAndEventLogs;

                // String fields are assigned as references. Strings are immutable, so later
                // changes to either record do not affect the other.
                if (!this.ExcludedFields.Contains(Fields.WebSiteDefault) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WebSiteDefault)))
                    template.WebSiteDefault = ParentEntity.WebSiteDefault;
            }

            /// <summary>
            /// Builds a new record and fills it through Into, using the same include and exclude
            /// filters. The filters should be set before this call, because it reads them at that
            /// moment.
            /// </summary>
            public SystemPreference AsSystemPreference()
            {
                SystemPreference accountTemplate;

                // When the source has a context, the new record is created through
                // GetNewSystemPreference with the arguments false and true. The cast throws
                // InvalidCastException if the context is not a SystemDatabase.
                if (ParentEntity.ParentContext != null)
                    accountTemplate = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemPreference(false, true);
                else
                    accountTemplate = new SystemPreference();

                // Only the fields allowed by the filters are written. Every other property of the
                // new record keeps the value it had when it was created, and the new record's id
                // is not taken from the source.
                this.Into(accountTemplate);
                return accountTemplate;
            }

        }
    }
}
