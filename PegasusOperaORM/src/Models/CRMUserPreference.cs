using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmuserpref")]
    public class CRMUserPreference : CoreModelClass
    {
        /// <summary>
        /// Must match the Table attribute and GetDatabaseTableName. The instance and static forms
        /// return the same name for callers with and without an object.
        /// </summary>
        public override string GetTableName() => "dmuserpref";
        public static string GetDatabaseTableName() => "dmuserpref";

        public CRMUserPreference() : base() { }
        /// <summary>
        /// Defaults are applied before the id is assigned. SetDefaultValues does not touch
        /// RecordId, so the order only matters if that changes. Passing false for both flags leaves
        /// every string null and the dates at DateTime.MinValue.
        /// </summary>
        public CRMUserPreference(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Text columns are set to empty strings, not null, so a record saved without further edits
        /// stores blanks. Numeric and boolean fields are left at their zero or false value, so
        /// DefaultFontSize is 0 and all flags are off.
        /// </summary>
        public void SetDefaultValues()
        {
            DefaultFontName = "";
            DefaultDateDisplay = "";
            QuickLetterTemplate = "";
            DefaultActivityType = "";
            EmailSignature = "";
            CompanyCodePrefix = "";
            OpportunityCodePrefix = "";
            QuoteCodePrefix = "";
            HelpdeskCodePrefix = "";
            ContractCodePrefix = "";
            EquipmentCodePrefix = "";
            HelpdeskPmPrefix = "";
            DefaultSchedulerDisplay = "";
            NextQuotationNumber = "";
            CompanyCodePrefixRemote = "";
            OpportunityCodePrefixRemote = "";
            // Creation and modification dates both take Now() at the same moment. The two required
            // date columns are therefore satisfied for a new record.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 is Active in RecordStatusType, so a new record with defaults reads as
            // Active.
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Assigns a fresh id regardless of any existing value. Calling it on a loaded record
        /// changes that record's key.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #region Copy Functionality
        /// <summary>
        /// One entry per copyable column. RecordId and the two record dates are deliberately
        /// absent. A column added to the class is only copied once it has an entry here and a
        /// matching step in Into.
        /// </summary>
        public enum Fields
        {
            CompanyCodePrefix,
            CompanyCodePrefixRemote,
            ContactId,
            ContractCodePrefix,
            DefaultActivityType,
            DefaultDateDisplay,
            DefaultFontName,
            DefaultFontSize,
            DefaultSchedulerDisplay,
            DefaultViewsToMyUser,
            EmailSignature,
            EquipmentCodePrefix,
            HelpdeskCodePrefix,
            HelpdeskPmPrefix,
            NextQuotationNumber,
            OpportunityCodePrefix,
            OpportunityCodePrefixRemote,
            QuickLetterTemplate,
            QuoteCodePrefix,
            RecordStatus,
            ShowLostOpportunities,
            ShowWonOpportunities,
            TransferActivitiesToOutlook
        }

        /// <summary>
        /// Creates a new CRMUserPreference record and copies into it 
        /// the values of this CRMUserPreference record.
        /// </summary>
        /// <returns>CRMUserPreferenceCopyRecordRequest</returns>
        public CRMUserPreferenceCopyRecordRequest CopyRecord() => new CRMUserPreferenceCopyRecordRequest(this);

        /// <summary>
        /// Custom class for copying CRMUserPreference records
        /// </summary>
        public class CRMUserPreferenceCopyRecordRequest
        {
            /// <summary>
            /// The source record whose values Into reads. It is fixed at construction, so one
            /// request always copies from the same record.
            /// </summary>
            CRMUserPreference ParentEntity { get; set; }
            CRMUserPreference TemplateSalesAccount { get; set; }
            public CRMUserPreferenceCopyRecordRequest(CRMUserPreference entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Both lists start empty, so a request with no WithFields or ExceptFields copies every
            /// field in Fields.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Each call replaces the include list instead of adding to it.
            /// WithFields(A).WithFields(B) copies only B. The required first argument means the
            /// list can never be set empty this way, so calling WithFields always narrows the copy.
            /// </summary>
            public CRMUserPreferenceCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list on each call, as WithFields does.
            /// ExceptFields(A).ExceptFields(B) excludes only B. A field already in the list is
            /// stored twice, which has no effect because only Contains is checked.
            /// </summary>
            public CRMUserPreferenceCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each field whose inclusion rule holds. An exclusion always wins: a field
            /// named in both lists is not copied. An empty include list means every field that is
            /// not excluded is copied. RecordId, the two dates and ParentContext are never copied,
            /// so the target keeps its own identity and timestamps.
            /// </summary>
            public void Into(CRMUserPreference template)
            {
                //copy field values from parent entity into new template according to copy/exclude rules
                if (!ExcludedFields.Contains(Fields.CompanyCodePrefix) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyCodePrefix)))
                    template.CompanyCodePrefix = ParentEntity.CompanyCodePrefix;
                if (!ExcludedFields.Contains(Fields.CompanyCodePrefixRemote) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyCodePrefixRemote)))
                    template.CompanyCodePrefixRemote = ParentEntity.CompanyCodePrefixRemote;
                if (!ExcludedFields.Contains(Fields.ContactId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactId)))
                    template.ContactId = ParentEntity.ContactId;
                if (!ExcludedFields.Contains(Fields.ContractCodePrefix) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractCodePrefix)))
                    template.ContractCodePrefix = ParentEntity.ContractCodePrefix;
                if (!ExcludedFields.Contains(Fields.DefaultActivityType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultActivityType)))
                    template.DefaultActivityType = ParentEntity.DefaultActivityType;
                if (!ExcludedFields.Contains(Fields.DefaultDateDisplay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultDateDisplay)))
                    template.DefaultDateDisplay = ParentEntity.DefaultDateDisplay;
                if (!ExcludedFields.Contains(Fields.DefaultFontName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultFontName)))
                    template.DefaultFontName = ParentEntity.DefaultFontName;
                if (!ExcludedFields.Contains(Fields.DefaultFontSize) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultFontSize)))
                    template.DefaultFontSize = ParentEntity.DefaultFontSize;
                if (!ExcludedFields.Contains(Fields.DefaultSchedulerDisplay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultSchedulerDisplay)))
                    template.DefaultSchedulerDisplay = ParentEntity.DefaultSchedulerDisplay;
                if (!ExcludedFields.Contains(Fields.DefaultViewsToMyUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultViewsToMyUser)))
                    template.DefaultViewsToMyUser = ParentEntity.DefaultViewsToMyUser;
                if (!ExcludedFields.Contains(Fields.EmailSignature) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailSignature)))
                    template.EmailSignature = ParentEntity.EmailSignature;
                if (!ExcludedFields.Contains(Fields.EquipmentCodePrefix) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentCodePrefix)))
                    template.EquipmentCodePrefix = ParentEntity.EquipmentCodePrefix;
                if (!ExcludedFields.Contains(Fields.HelpdeskCodePrefix) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HelpdeskCodePrefix)))
                    template.HelpdeskCodePrefix = ParentEntity.HelpdeskCodePrefix;
                if (!ExcludedFields.Contains(Fields.HelpdeskPmPrefix) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HelpdeskPmPrefix)))
                    template.HelpdeskPmPrefix = ParentEntity.HelpdeskPmPrefix;
                // NextQuotationNumber is copied by default. Exclude it when two records should not
                // start from the same quotation number.
                if (!ExcludedFields.Contains(Fields.NextQuotationNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextQuotationNumber)))
                    template.NextQuotationNumber = ParentEntity.NextQuotationNumber;
                if (!ExcludedFields.Contains(Fields.OpportunityCodePrefix) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpportunityCodePrefix)))
                    template.OpportunityCodePrefix = ParentEntity.OpportunityCodePrefix;
                if (!ExcludedFields.Contains(Fields.OpportunityCodePrefixRemote) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpportunityCodePrefixRemote)))
                    template.OpportunityCodePrefixRemote = ParentEntity.OpportunityCodePrefixRemote;
                if (!ExcludedFields.Contains(Fields.QuickLetterTemplate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuickLetterTemplate)))
                    template.QuickLetterTemplate = ParentEntity.QuickLetterTemplate;
                if (!ExcludedFields.Contains(Fields.QuoteCodePrefix) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuoteCodePrefix)))
                    template.QuoteCodePrefix = ParentEntity.QuoteCodePrefix;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ShowLostOpportunities) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowLostOpportunities)))
                    template.ShowLostOpportunities = ParentEntity.ShowLostOpportunities;
                if (!ExcludedFields.Contains(Fields.ShowWonOpportunities) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowWonOpportunities)))
                    template.ShowWonOpportunities = ParentEntity.ShowWonOpportunities;
                if (!ExcludedFields.Contains(Fields.TransferActivitiesToOutlook) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransferActivitiesToOutlook)))
                    template.TransferActivitiesToOutlook = ParentEntity.TransferActivitiesToOutlook;

            }
            /// <summary>
            /// Builds the target record, then copies into it. With a context, the new record comes
            /// from GetNewCRMUserPreference(false, true): it gets a new id but no defaults. Without
            /// a context, a bare record is created with no id, no dates and RecordStatus 0, so only
            /// the copied fields are set.
            /// </summary>
            public CRMUserPreference AsCRMUserPreference()
            {
                CRMUserPreference template;
                // The parent's context decides how the copy is created, so a record loaded through
                // a context produces copies tied to the same company database.
                if (ParentEntity.ParentContext != null)
                    template = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCRMUserPreference(false, true);
                else
                    template = new CRMUserPreference();

                // Runs after the target is created, so copied values overwrite anything set during
                // creation. Fields left out of the copy keep whatever the creation path gave them.
                Into(template);

                return template;
            }
        }
        #endregion
        /// <summary>
        /// Gets or sets the value for the Contact Id field. <para> </para><para>This property is mapped 
        /// to the 'contid' column in the DMUSERPREF table, at position 2.The field is of type 
        /// INT.</para>
        /// </summary>
        [Column("contid")]
        [Display(Name = "Contact Id")]
        [OperaRequired(ErrorMessage = "Contact Id must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ContactId { get; set; }
        /// <summary>
        /// Marked obsolete with error set to true, so any code that uses the old column name fails
        /// to compile and points to ContactId instead. NotMapped keeps Entity Framework from
        /// treating it as a second column. The same pattern repeats for each column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactId' instead.", true)]
        public virtual int _contid { get; set; }


        /// <summary>
        /// Gets or sets the value for the Default Font Name field. <para> </para><para>This property 
        /// is mapped to the 'fontname' column in the DMUSERPREF table, at position 3.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("fontname")]
        [Display(Name = "Default Font Name")]
        public virtual string DefaultFontName { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefaultFontName' instead.", true)]
        public virtual string _fontname { get; set; }


        /// <summary>
        /// Gets or sets the value for the Default Font Size field. <para> </para><para>This property 
        /// is mapped to the 'fontsize' column in the DMUSERPREF table, at position 4.The field 
        /// is of type DECIMAL.</para>
        /// </summary>
        [Column("fontsize")]
        [Display(Name = "Default Font Size")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DefaultFontSize { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefaultFontSize' instead.", true)]
        public virtual decimal _fontsize { get; set; }


        /// <summary>
        /// Gets or sets the value for the Transfer Activities To Outlook field. <para> </para><para>This 
        /// property is mapped to the 'transact' column in the DMUSERPREF table, at position 5.The 
        /// field is of type LOGICAL.</para>
        /// </summary>
        [Column("transact")]
        [Display(Name = "Transfer Activities To Outlook")]
        public virtual bool TransferActivitiesToOutlook { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransferActivitiesToOutlook' instead.", true)]
        public virtual bool _transact { get; set; }


        /// <summary>
        /// Gets or sets the value for the Default Views To My User field. <para> </para><para>This 
        /// property is mapped to the 'dcurruser' column in the DMUSERPREF table, at position 
        /// 6.The field is of type LOGICAL.</para>
        /// </summary>
        [Column("dcurruser")]
        [Display(Name = "Default Views To My User")]
        public virtual bool DefaultViewsToMyUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefaultViewsToMyUser' instead.", true)]
        public virtual bool _dcurruser { get; set; }


        /// <summary>
        /// Gets or sets the value for the Default Date Display field. <para> </para><para>This property 
        /// is mapped to the 'datedisp' column in the DMUSERPREF table, at position 7.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("datedisp")]
        [Display(Name = "Default Date Display")]
        public virtual string DefaultDateDisplay { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefaultDateDisplay' instead.", true)]
        public virtual string _datedisp { get; set; }


        /// <summary>
        /// Gets or sets the value for the Quick Letter Template field. <para> </para><para>This property 
        /// is mapped to the 'letttempl' column in the DMUSERPREF table, at position 8.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("letttempl")]
        [Display(Name = "Quick Letter Template")]
        public virtual string QuickLetterTemplate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuickLetterTemplate' instead.", true)]
        public virtual string _letttempl { get; set; }


        /// <summary>
        /// Gets or sets the value for the Default Activity Type field. <para> </para><para>This 
        /// property is mapped to the 'defacttype' column in the DMUSERPREF table, at position 
        /// 9.The field is of type VARCHAR.</para>
        /// </summary>
        [Column("defacttype")]
        [Display(Name = "Default Activity Type")]
        public virtual string DefaultActivityType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefaultActivityType' instead.", true)]
        public virtual string _defacttype { get; set; }


        /// <summary>
        /// Gets or sets the value for the Email Signature field. <para> </para><para>This property 
        /// is mapped to the 'emailsig' column in the DMUSERPREF table, at position 10.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("emailsig")]
        [Display(Name = "Email Signature")]
        public virtual string EmailSignature { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EmailSignature' instead.", true)]
        public virtual string _emailsig { get; set; }


        /// <summary>
        /// Gets or sets the value for the Company Code Prefix field. <para> </para><para>This property 
        /// is mapped to the 'prefcomp' column in the DMUSERPREF table, at position 11.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("prefcomp")]
        [Display(Name = "Company Code Prefix")]
        public virtual string CompanyCodePrefix { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CompanyCodePrefix' instead.", true)]
        public virtual string _prefcomp { get; set; }


        /// <summary>
        /// Gets or sets the value for the Opportunity Code Prefix field. <para> </para><para>This 
        /// property is mapped to the 'prefopp' column in the DMUSERPREF table, at position 12.The 
        /// field is of type VARCHAR.</para>
        /// </summary>
        [Column("prefopp")]
        [Display(Name = "Opportunity Code Prefix")]
        public virtual string OpportunityCodePrefix { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OpportunityCodePrefix' instead.", true)]
        public virtual string _prefopp { get; set; }


        /// <summary>
        /// Gets or sets the value for the Quote Code Prefix field. <para> </para><para>This property 
        /// is mapped to the 'prefquote' column in the DMUSERPREF table, at position 13.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("prefquote")]
        [Display(Name = "Quote Code Prefix")]
        public virtual string QuoteCodePrefix { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuoteCodePrefix' instead.", true)]
        public virtual string _prefquote { get; set; }


        /// <summary>
        /// Gets or sets the value for the Helpdesk Code Prefix field. <para> </para><para>This property 
        /// is mapped to the 'prefhelp' column in the DMUSERPREF table, at position 14.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("prefhelp")]
        [Display(Name = "Helpdesk Code Prefix")]
        public virtual string HelpdeskCodePrefix { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HelpdeskCodePrefix' instead.", true)]
        public virtual string _prefhelp { get; set; }


        /// <summary>
        /// Gets or sets the value for the Contract Code Prefix field. <para> </para><para>This property 
        /// is mapped to the 'prefserv' column in the DMUSERPREF table, at position 15.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("prefserv")]
        [Display(Name = "Contract Code Prefix")]
        public virtual string ContractCodePrefix { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ContractCodePrefix' instead.", true)]
        public virtual string _prefserv { get; set; }


        /// <summary>
        /// Gets or sets the value for the Equipment Code Prefix field. <para> </para><para>This 
        /// property is mapped to the 'prefequip' column in the DMUSERPREF table, at position 
        /// 16.The field is of type VARCHAR.</para>
        /// </summary>
        [Column("prefequip")]
        [Display(Name = "Equipment Code Prefix")]
        public virtual string EquipmentCodePrefix { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EquipmentCodePrefix' instead.", true)]
        public virtual string _prefequip { get; set; }


        /// <summary>
        /// Gets or sets the value for the Helpdesk PM Prefix field. <para> </para><para>This property 
        /// is mapped to the 'prefhelppm' column in the DMUSERPREF table, at position 17.The field 
        /// is of type VARCHAR.</para>
        /// </summary>
        [Column("prefhelppm")]
        [Display(Name = "Helpdesk PM Prefix")]
        public virtual string HelpdeskPmPrefix { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HelpdeskPmPrefix' instead.", true)]
        public virtual string _prefhelppm { get; set; }


        /// <summary>
        /// Gets or sets the value for the Default Scheduler Display field. <para> </para><para>This 
        /// property is mapped to the 'schddisp' column in the DMUSERPREF table, at position 
        /// 18.The field is of type VARCHAR.</para>
        /// </summary>
        [Column("schddisp")]
        [Display(Name = "Default Scheduler Display")]
        public virtual string DefaultSchedulerDisplay { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefaultSchedulerDisplay' instead.", true)]
        public virtual string _schddisp { get; set; }


        /// <summary>
        /// Gets or sets the value for the Next Quotation Number field. <para> </para><para>This 
        /// property is mapped to the 'nextquote' column in the DMUSERPREF table, at position 
        /// 19.The field is of type VARCHAR.</para>
        /// </summary>
        [Column("nextquote")]
        [Display(Name = "Next Quotation Number")]
        public virtual string NextQuotationNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NextQuotationNumber' instead.", true)]
        public virtual string _nextquote { get; set; }


        /// <summary>
        /// Gets or sets the value for the Show Won Opportunities field. <para> </para><para>This 
        /// property is mapped to the 'showwonop' column in the DMUSERPREF table, at position 
        /// 20.The field is of type LOGICAL.</para>
        /// </summary>
        [Column("showwonop")]
        [Display(Name = "Show Won Opportunities")]
        public virtual bool ShowWonOpportunities { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowWonOpportunities' instead.", true)]
        public virtual bool _showwonop { get; set; }


        /// <summary>
        /// Gets or sets the value for the Show Lost Opportunities field. <para> </para><para>This 
        /// property is mapped to the 'showlostop' column in the DMUSERPREF table, at position 
        /// 21.The field is of type LOGICAL.</para>
        /// </summary>
        [Column("showlostop")]
        [Display(Name = "Show Lost Opportunities")]
        public virtual bool ShowLostOpportunities { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowLostOpportunities' instead.", true)]
        public virtual bool _showlostop { get; set; }


        /// <summary>
        /// Gets or sets the value for the Company Code Prefix Remote field. <para> </para><para>This 
        /// property is mapped to the 'prefcompr' column in the DMUSERPREF table, at position 
        /// 22.The field is of type VARCHAR.</para>
        /// </summary>
        [Column("prefcompr")]
        [Display(Name = "Company Code Prefix Remote")]
        public virtual string CompanyCodePrefixRemote { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CompanyCodePrefixRemote' instead.", true)]
        public virtual string _prefcompr { get; set; }


        /// <summary>
        /// Gets or sets the value for the Opportunity Code Prefix Remote field. <para> </para><para>This 
        /// property is mapped to the 'prefoppr' column in the DMUSERPREF table, at position 
        /// 23.The field is of type VARCHAR.</para>
        /// </summary>
        [Column("prefoppr")]
        [Display(Name = "Opportunity Code Prefix Remote")]
        public virtual string OpportunityCodePrefixRemote { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OpportunityCodePrefixRemote' instead.", true)]
        public virtual string _prefoppr { get; set; }


        /// <summary>
        /// Gets or sets the value for the Date created field. <para> </para><para>This property 
        /// is mapped to the 'datecreated' column in the DMUSERPREF table, at position 24.The 
        /// field is of type DATE.</para>
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// Gets or sets the value for the Date modified field. <para> </para><para>This property 
        /// is mapped to the 'datemodified' column in the DMUSERPREF table, at position 25.The 
        /// field is of type DATE.</para>
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// Gets or sets the value for the State field. <para> </para><para>This property is mapped 
        /// to the 'state' column in the DMUSERPREF table, at position 26.The field is of type 
        /// SMALLINT.</para>
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short RecordTypeDeleted = (short)2, RecordTypeActive = (short)1, RecordTypeTransaction = (short)3;

                // RecordStatus maps to a type as 1 = Active, 2 = Deleted, 3 = Transaction; any
                // other stored value, including 0 on a record built with the parameterless
                // constructor, reads back as UnknownType.
                return (RecordStatus == RecordTypeActive) ? RecordStatusTypes.Active
                    : (RecordStatus == RecordTypeDeleted) ? RecordStatusTypes.Deleted
                    : (RecordStatus == RecordTypeTransaction) ? RecordStatusTypes.Transaction
                    : RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
                // UnknownType leaves RecordStatus unchanged, so reading the type back does not
                // always return what was just set.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

    }
}
