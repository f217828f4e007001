using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// Auto generated class for the 'frwniage' (NI Age bands of primary scheme) database table.
    /// </summary>
    [Table("frwniage")]
    public class PayrollNationalInsuranceAgeBand :
        Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// Returns the table name for this table.
        /// </summary>
        /// <returns>Database table name</returns>
        public override string GetTableName()
        {
            // Must stay equal to the Table attribute and to GetDatabaseTableName, since each is a
            // separate source of the table name.
            return "frwniage";
        }

        /// <summary>
        /// Returns the table name for this table.
        /// </summary>
        /// <returns>Database table name</returns>
        public static string GetDatabaseTableName()
        {
            // Static form of GetTableName for use without an instance; the two must return the
            // same name.
            return "frwniage";
        }

        /// <summary>
        /// Default Constructor class
        /// </summary>
        public PayrollNationalInsuranceAgeBand()
        {

        }

        /// <summary>
        /// Constructor class to create a new row using the parameters passed in.
        /// </summary>
        public PayrollNationalInsuranceAgeBand(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            //Live server settings
            this.ParentContext = parentContext;

            //Set default values
            if (setDefaultValues == true)
                this.SetDefaultValues();

            //Set new record Id value
            if (setRecordNewId == true)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Set default values, if any, for a new database row.
        /// </summary>
        public void SetDefaultValues()
        {
            // Both text columns start as empty strings so a new row never holds null in them,
            // which a copy would otherwise carry across.
            this.WniLettrs = "";            //Initializing [WniLettrs] to Empty (was NULL)
            this.WniMapex = "";             //Initializing [WniMapex] to Empty (was NULL)
            // Creation and modification dates are both taken from the same Now source so a new row
            // starts with matching timestamps; both columns are mandatory.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // Status 1 marks the new row as active, matching RecordStatusType.Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Set a unique NewId for a new database row.
        /// </summary>
        public void SetNewRecordId()
        {
            // Called separately from SetDefaultValues so a caller can take defaults without an id,
            // or an id without defaults, as the copy request does.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Start a copy record command which allows for fields to be included and excluded.
        /// </summary>
        /// <returns>A new instance of the copy command object for this entity</returns>
        public PayrollNationalInsuranceAgeBandCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this entity and reads its values only when Into or
            // AsPayrollNationalInsuranceAgeBand runs, so changes made to this row before that are
            // included in the copy.
            return new PayrollNationalInsuranceAgeBandCopyRecordRequest(this);
        }

        /// <summary>
        /// Implements frwniage.wni_year database field.<br />
        /// Description: NI contribution year.<br />
        /// Minimum range: -999<br />
        /// Maximum range: 9999<br />
        /// </summary>
        [Column("wni_year")]
        [Display(Name = "Wni_year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WniYear { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniYear' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniYear' instead.", true)]
        public virtual decimal _wni_year { get; set; }
        /// <summary>
        /// Implements frwniage.wni_dtfr database field.<br />
        /// Mandatory: No<br />
        /// </summary>
        [Column("wni_dtfr")]
        [Display(Name = "Wni_dtfr")]
        public virtual DateTime? WniDtfr { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniDtfr' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniDtfr' instead.", true)]
        public virtual DateTime? _wni_dtfr { get; set; }
        /// <summary>
        /// Implements frwniage.wni_agefr database field.<br />
        /// Description: From age.<br />
        /// Minimum range: -9<br />
        /// Maximum range: 99<br />
        /// </summary>
        [Column("wni_agefr")]
        [Display(Name = "Wni_agefr")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WniAgefr { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniAgefr' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniAgefr' instead.", true)]
        public virtual decimal _wni_agefr { get; set; }
        /// <summary>
        /// Implements frwniage.wni_ageto database field.<br />
        /// Description: To age.<br />
        /// Minimum range: -9<br />
        /// Maximum range: 99<br />
        /// </summary>
        [Column("wni_ageto")]
        [Display(Name = "Wni_ageto")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WniAgeto { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniAgeto' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniAgeto' instead.", true)]
        public virtual decimal _wni_ageto { get; set; }
        /// <summary>
        /// Implements frwniage.wni_rate database field.<br />
        /// Description: Contribution rate *100.<br />
        /// Minimum range: -9999<br />
        /// Maximum range: 99999<br />
        /// </summary>
        [Column("wni_rate")]
        [Display(Name = "Wni_rate")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WniRate { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniRate' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniRate' instead.", true)]
        public virtual decimal _wni_rate { get; set; }
        /// <summary>
        /// Implements frwniage.wni_lettrs database field.<br />
        /// Description: NI category letters.<br />
        /// Mandatory: No<br />
        /// </summary>
        [Column("wni_lettrs")]
        [Display(Name = "Wni_lettrs")]
        public virtual string WniLettrs { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniLettrs' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniLettrs' instead.", true)]
        public virtual string _wni_lettrs { get; set; }
        /// <summary>
        /// Implements frwniage.wni_mapex database field.<br />
        /// Mandatory: No<br />
        /// </summary>
        [Column("wni_mapex")]
        [Display(Name = "Wni_mapex")]
        public virtual string WniMapex { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniMapex' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniMapex' instead.", true)]
        public virtual string _wni_mapex { get; set; }
        /// <summary>
        /// Implements frwniage.wni_type database field.<br />
        /// Minimum range: 0<br />
        /// Maximum range: 9<br />
        /// </summary>
        [Column("wni_type")]
        [Display(Name = "Wni_type")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WniType { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniType' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniType' instead.", true)]
        public virtual decimal _wni_type { get; set; }
        /// <summary>
        /// Implements frwniage.wni_freep database field.<br />
        /// </summary>
        [Column("wni_freep")]
        [Display(Name = "Wni_freep")]
        public virtual bool WniFreep { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniFreep' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniFreep' instead.", true)]
        public virtual bool _wni_freep { get; set; }
        /// <summary>
        /// Implements frwniage.wni_izenr database field.<br />
        /// </summary>
        [Column("wni_izenr")]
        [Display(Name = "Wni_izenr")]
        public virtual bool WniIzenr { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'WniIzenr' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WniIzenr' instead.", true)]
        public virtual bool _wni_izenr { get; set; }
        /// <summary>
        /// Implements frwniage.datecreated database field.<br />
        /// Description: Date created.<br />
        /// Mandatory: Yes<br />
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'RecordCreationDate' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Implements frwniage.datemodified database field.<br />
        /// Description: Date last modified.<br />
        /// Mandatory: Yes<br />
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'RecordLastModifiedDate' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Implements frwniage.state database field.<br />
        /// Description: Edit state: 1=active, 2=deleted.<br />
        /// Mandatory: Yes<br />
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// The private member data backing the obsolete 'RecordStatus' field.<br />
        /// This member of the class is used internally by the system and should not be used for application development.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Maps a strongly typed enumerator to a numeric database value or vice versa.
        /// E.g. The RecordStatusTypes enumerator of: Active, Deleted, Transaction maps to the numeric database values of: 1, 2, 3.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These codes must match the values written by SetDefaultValues and by the setter
                // below: 1 is active, 2 is deleted and 3 is transaction.
                Int16 RecordStatusActive = 1;
                Int16 RecordStatusDeleted = 2;
                Int16 RecordStatusTransaction = 3;
                // Any stored value other than 1, 2 or 3, including 0 on a row built without
                // defaults, reads back as UnknownType.
                if (this.RecordStatus == RecordStatusActive)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == RecordStatusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == RecordStatusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted can be written; assigning Transaction or UnknownType
                // leaves RecordStatus unchanged, so the getter can return a value the setter will
                // not store.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Implementation of the PayrollNationalInsuranceAgeBand copy record command based on the standard copy record template.
        /// </summary>
        public class PayrollNationalInsuranceAgeBandCopyRecordRequest
        {
            /// <summary>
            /// The PayrollNationalInsuranceAgeBand entity that called this copy record command
            /// </summary>
            private PayrollNationalInsuranceAgeBand ParentEntity { get; set; }
            /// <summary>
            /// The PayrollNationalInsuranceAgeBand entity that the source entity gets copied into
            /// </summary>
            private PayrollNationalInsuranceAgeBand TemplateSalesAccount { get; set; }
            /// <summary>
            /// The list of persistent Opera database table field names that are to be included in the copy entity action
            /// </summary>
            private List<PayrollNationalInsuranceAgeBand.Fields> IncludedFields { get; set; } = new List<PayrollNationalInsuranceAgeBand.Fields>();
            /// <summary>
            /// The list of persistent Opera database table field names that are to be excluded in the copy entity action
            /// </summary>
            private List<PayrollNationalInsuranceAgeBand.Fields> ExcludedFields { get; set; } = new List<PayrollNationalInsuranceAgeBand.Fields>();

            /// <summary>
            /// The constructor, required to instantiate the copy entity class.
            /// </summary>
            /// <param name="entity">The source entity of this command</param>
            public PayrollNationalInsuranceAgeBandCopyRecordRequest(PayrollNationalInsuranceAgeBand entity)
            {
                // The source entity is held by reference, not copied; a null entity fails only
                // later, when the copy is carried out.
                ParentEntity = entity;
            }

            /// <summary>
            /// Called to include a list of fields that are(is) to be included in the copy entity action.<br />
            /// When no fields are specified, all fields are included in the copy entity action.
            /// </summary>
            /// <param name="field">Database field to be included in the copy action</param>
            /// <param name="fields">Aditional database fields to be included in the copy action</param>
            /// <returns>The PayrollNationalInsuranceAgeBandCopyRecordRequest object that called WithFields (self)</returns>
            public PayrollNationalInsuranceAgeBand.PayrollNationalInsuranceAgeBandCopyRecordRequest WithFields(PayrollNationalInsuranceAgeBand.Fields field, params PayrollNationalInsuranceAgeBand.Fields[] fields)
            {
                // The params array is converted to a fresh list and the single field appended, so
                // each call replaces any earlier inclusion list rather than adding to it.
                // Duplicates are harmless because the copy only tests membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Called to excluded a list of fields that are(is) to be excluded in the copy entity action.<br />
            /// When no fields are specified, all fields are included in the copy entity action.
            /// </summary>
            /// <param name="field">PayrollNationalInsuranceAgeBand database field to be excluded in the copy action</param>
            /// <param name="fields">Aditional database fields to be excluded in the copy action</param>
            /// <returns>The PayrollNationalInsuranceAgeBandCopyRecordRequest object that called ExceptFields (self)</returns>
            public PayrollNationalInsuranceAgeBand.PayrollNationalInsuranceAgeBandCopyRecordRequest ExceptFields(PayrollNationalInsuranceAgeBand.Fields field, params PayrollNationalInsuranceAgeBand.Fields[] fields)
            {
                // Like WithFields, each call replaces the previous exclusion list. Exclusion wins
                // over inclusion in Into, so a field named in both lists is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Performs the copy entity action into a new instance of a copied entity.
            /// </summary>
            /// <param name="template">PayrollNationalInsuranceAgeBand entity that the properties and fields are copied into</param>
            public void Into(PayrollNationalInsuranceAgeBand template)
            {
                //Copy field tags across that are not excluded
                //--------------------------------------------
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.RecordStatus) == true))
                    template.RecordStatus = ParentEntity.RecordStatus;
                // Each field is copied only when it is not excluded and either no inclusion list
                // was given or the field is in it. With both lists empty every field listed here
                // is copied; RecordId, RecordCreationDate and RecordLastModifiedDate are never
                // copied, so the target keeps its own id and dates.
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniAgefr) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniAgefr) == true))
                    template.WniAgefr = ParentEntity.WniAgefr;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniAgeto) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniAgeto) == true))
                    template.WniAgeto = ParentEntity.WniAgeto;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniDtfr) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniDtfr) == true))
                    template.WniDtfr = ParentEntity.WniDtfr;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniFreep) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniFreep) == true))
                    template.WniFreep = ParentEntity.WniFreep;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniIzenr) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniIzenr) == true))
                    template.WniIzenr = ParentEntity.WniIzenr;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniLettrs) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniLettrs) == true))
                    template.WniLettrs = ParentEntity.WniLettrs;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniMapex) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniMapex) == true))
                    template.WniMapex = ParentEntity.WniMapex;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniRate) == true))
                    template.WniRate = ParentEntity.WniRate;
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniType) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniType) == true))
                    template.WniType = ParentEntity.WniType;
                // Fields are assigned independently, so the order of these checks does not matter;
                // adding a column means adding both a Fields member and a matching check here, or
                // the column is silently skipped.
                if (ExcludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniYear) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollNationalInsuranceAgeBand.Fields.WniYear) == true))
                    template.WniYear = ParentEntity.WniYear;
            }

            /// <summary>
            /// Performs the copy entity action into a new instance of a copied entity.
            /// </summary>
            /// <returns>Copied PayrollNationalInsuranceAgeBand entity with the included and/or excluded fields</returns>
            public PayrollNationalInsuranceAgeBand AsPayrollNationalInsuranceAgeBand()
            {
                // Filled by exactly one of the two branches below before the copy runs.
                PayrollNationalInsuranceAgeBand returnPayrollNationalInsuranceAgeBand;

                // With a context the new row comes from the database context with default values
                // off and a fresh id on, so Into supplies the field values and the id is not
                // shared with the source. Without a context a bare instance is built, which gets
                // no id and no default dates or status.
                if (ParentEntity.ParentContext != null)
                    //Live use - Create new database entity
                    returnPayrollNationalInsuranceAgeBand = ((Pegasus.Opera3SE.Data.OperaORM.System.Context.SystemDatabase)ParentEntity.ParentContext).GetNewPayrollNationalInsuranceAgeBand(false, true);
                else
                    //For testability
                    returnPayrollNationalInsuranceAgeBand = new PayrollNationalInsuranceAgeBand();

                // Into runs after creation so that copied values overwrite whatever the factory
                // set; running it first would have nothing to copy into.
                Into(returnPayrollNationalInsuranceAgeBand);

                // The returned row is not saved by this method; with a context, whether it is
                // tracked depends on GetNewPayrollNationalInsuranceAgeBand.
                return returnPayrollNationalInsuranceAgeBand;
            }
        }

        /// <summary>
        /// Lists all the Opera database table field names
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.RecordStatus Opera database field
            /// </summary>
            RecordStatus,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniAgefr Opera database field
            /// </summary>
            WniAgefr,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniAgeto Opera database field
            /// </summary>
            WniAgeto,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniDtfr Opera database field
            /// </summary>
            WniDtfr,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniFreep Opera database field
            /// </summary>
            WniFreep,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniIzenr Opera database field
            /// </summary>
            WniIzenr,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniLettrs Opera database field
            /// </summary>
            WniLettrs,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniMapex Opera database field
            /// </summary>
            WniMapex,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniRate Opera database field
            /// </summary>
            WniRate,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniType Opera database field
            /// </summary>
            WniType,
            /// <summary>
            /// Corresponds to the PayrollNationalInsuranceAgeBand.WniYear Opera database field
            /// </summary>
            WniYear,

        }
    }
}
