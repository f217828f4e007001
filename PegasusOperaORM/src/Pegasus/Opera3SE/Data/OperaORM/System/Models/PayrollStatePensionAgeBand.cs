/*
 * Maps one row of the frwspage table to an entity with three nullable dates, a text field, three
 * range-checked decimals, creation and modification dates, and a numeric status. A new row is
 * built through the context-aware constructor, which stores the owning SystemDatabase and can then
 * apply defaults and assign a fresh record id, in that order. CopyRecord starts a fluent request
 * whose field set can be narrowed with WithFields or ExceptFields. The request ends in Into, which
 * writes into an existing entity, or in AsPayrollStatePensionAgeBand, which builds a new one.
 * RecordStatusType presents the numeric status as an enum for both reading and setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// Corresponds to the table frwspage - State pension ages.
    /// </summary>
    [Table("frwspage")]
    public class PayrollStatePensionAgeBand : CoreModelClass
    {
        // ==================================
        /// <summary>
        /// Returns the table name.
        /// </summary>
        /// 
        public override string GetTableName()
        {
            // Must return the same name as the Table attribute and GetDatabaseTableName, because
            // the three are kept separately and nothing here ties them together.
            return "frwspage";
        }

        // ==================================
        /// <summary>
        /// Returns the table name.
        /// </summary>
        /// 
        public static string GetDatabaseTableName() 
        {
            // Static twin of GetTableName that can be called without an instance, so a rename of
            // the table has to be made here as well.
            return "frwspage";
        }

        // ==================================
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        public PayrollStatePensionAgeBand() : base() { }



        // ==================================
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        /// 
        public PayrollStatePensionAgeBand(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first so that copy requests made from this entity can later
            // ask it for a new row in AsPayrollStatePensionAgeBand. Without it, copies fall back
            // to the parameterless constructor.
            ParentContext = parentContext;

            // When false, every property keeps its CLR default, so RecordStatus stays 0 and
            // RecordStatusType reads UnknownType until the status is set.
            if (setDefaultValues)
            {
                SetDefaultValues();
            }

            // Runs after the defaults, so the new id is assigned last. Passing false leaves
            // RecordId for the caller to set.
            if (setRecordNewId)
            {
                SetNewRecordId();
            }
        }


        // ==================================
        /// <summary>
        /// Sets the default values.
        /// </summary>
        /// 
        public void SetDefaultValues()
        {
            // An empty string rather than null, so a new row starts with a non-null value for this
            // column.
            WagGender = "";
            // Both dates carry OperaRequired, so a defaulted row has values for them from the
            // start.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 is the code that RecordStatusType reads back as Active.
            RecordStatus = 1;
        }



        // ==================================
        /// <summary>
        /// Sets the record ID to a new ID.
        /// </summary>
        /// 
        public void SetNewRecordId()
        {
            // Replaces any id already held, so calling this on a loaded row gives it a different
            // identity.
            RecordId = NewId();
        }



        // ==================================
        /// <summary>
        /// Implementation of CopyRecord.
        /// </summary>
        /// 
        public PayrollStatePensionAgeBandCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this entity, not a snapshot, so values are read
            // only when Into runs. Changes made between CopyRecord and Into are therefore copied.
            return new PayrollStatePensionAgeBandCopyRecordRequest(this);
        }


        /// <summary>
        /// Enum defining the available fields.
        /// </summary>
        // =====================================================================
        public enum Fields
        {
            /// <summary>
            /// Only these members can be named in WithFields and ExceptFields, and Into copies only
            /// these. RecordId, RecordCreationDate and RecordLastModifiedDate are absent, so a copy
            /// never carries them over. A new property that should be copyable needs a member here
            /// and a matching line in Into.
            /// </summary>
            RecordStatus,
            WagBounda,
            WagDobfr,
            WagDobto,
            WagGender,
            WagMonths,
            WagSpaged,
            WagYears
        }


        // ==================================
        /// <summary>
        /// Class used to copy a record.
        /// </summary>
        // =====================================================================
        public class PayrollStatePensionAgeBandCopyRecordRequest
        {
            /// <summary>
            /// The source entity whose values are read when Into runs.
            /// </summary>
            private PayrollStatePensionAgeBand ParentEntity { get; set; }
            private PayrollStatePensionAgeBand TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction, so Into then copies every field that is not
            /// excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusions override inclusions in Into, so a field named in both lists is not
            /// copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            // ==================================
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="entity"></param>
            // =====================================================================
            public PayrollStatePensionAgeBandCopyRecordRequest(PayrollStatePensionAgeBand entity)
            {
                // Only the source is stored and both lists start empty, so a request used without
                // WithFields or ExceptFields copies all eight enum fields.
                ParentEntity = entity;
            }


            // ==================================
            /// <summary>
            /// Include the indicated field in the copy.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            // =====================================================================
            public PayrollStatePensionAgeBandCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier list rather than extending it:
                // WithFields(WagYears).WithFields(WagMonths) leaves only WagMonths included.
                IncludedFields = fields.ToList();
                // The required first argument means the list is never empty after this call, so
                // the copy becomes restricted. Duplicates are harmless because Into only tests
                // membership.
                IncludedFields.Add(field);
                // Returns the same request so that ExceptFields or a terminal call can be chained.
                return this;
            }


            // ==================================
            /// <summary>
            /// Exclude the indicated field in the copy.
            /// </summary>
            /// <param name="fields"></param>
            /// <returns></returns>
            // =====================================================================
            public PayrollStatePensionAgeBandCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, this replaces any earlier exclusion list rather than adding to
                // it.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }


            // ==================================
            /// <summary>
            /// Copy values into an existing template.
            /// </summary> 
            /// <param name="template"></param>
            /// 
            // =====================================================================
            public void Into(PayrollStatePensionAgeBand template)
            {
                // Every line applies the same test: skip the field if it is excluded, otherwise
                // copy it if the include list is empty or names it. Example: WithFields(WagYears,
                // WagMonths).ExceptFields(WagMonths) copies only WagYears onto the template.
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagBounda) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagBounda))) template.WagBounda = ParentEntity.WagBounda;
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagDobfr) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagDobfr))) template.WagDobfr = ParentEntity.WagDobfr;
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagDobto) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagDobto))) template.WagDobto = ParentEntity.WagDobto;
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagGender) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagGender))) template.WagGender = ParentEntity.WagGender;
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagMonths) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagMonths))) template.WagMonths = ParentEntity.WagMonths;
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagSpaged) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagSpaged))) template.WagSpaged = ParentEntity.WagSpaged;
                // Fields that are not selected are left untouched on the template. Into can
                // therefore overlay chosen values onto a row that already has its own id and
                // dates.
                if (!ExcludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagYears) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollStatePensionAgeBand.Fields.WagYears))) template.WagYears = ParentEntity.WagYears;
             }

            // ==================================
            /// <summary>
            /// Return as a new created object.
            /// </summary> 
            /// <returns></returns>
            /// 
            public PayrollStatePensionAgeBand AsPayrollStatePensionAgeBand()
            {
                // Filled by one of the two branches below before Into overlays the source values.
                PayrollStatePensionAgeBand template;

                // A null context, as on an entity made with the parameterless constructor, leads
                // to the plain construction branch.
                if (ParentEntity.ParentContext != null)
                {
                    // The new row comes from the context's factory, called with false and true, so
                    // whatever setup it gives is in place before the selected fields are overlaid.
                    template = ((SystemDatabase)ParentEntity.ParentContext).GetNewPayrollStatePensionAgeBand(false, true);
                }
                else
                {
                    // Without a context, only the selected fields get values. The creation and
                    // modification dates, and the status unless RecordStatus is copied, stay at
                    // their CLR defaults.
                    template = new PayrollStatePensionAgeBand();
                }

                // Runs after creation, so copied values overwrite anything the factory set for the
                // same fields, such as the status.
                Into(template);
                // Returns the filled entity; the source entity is not modified by the copy.
                return template;
            }
        }


        // ==================================
        /// <summary>
        /// Definition of field WagDobfr - Wag_dobfr.
        /// </summary>
        // =====================================================================
        [Column("wag_dobfr")]
        [Display(Name = "Wag_dobfr")]
        public virtual DateTime? WagDobfr { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'WagDobfr' instead.
        ///
        /// Definition of field WagDobfr - Wag_dobfr.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'WagDobfr' instead.", true)]
        public virtual DateTime? _wag_dobfr { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field WagDobto - Wag_dobto.
        /// </summary>
        // =====================================================================
        [Column("wag_dobto")]
        [Display(Name = "Wag_dobto")]
        public virtual DateTime? WagDobto { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'WagDobto' instead.
        ///
        /// Definition of field WagDobto - Wag_dobto.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'WagDobto' instead.", true)]
        public virtual DateTime? _wag_dobto { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field WagSpaged - Wag_spaged.
        /// </summary>
        // =====================================================================
        [Column("wag_spaged")]
        [Display(Name = "Wag_spaged")]
        public virtual DateTime? WagSpaged { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'WagSpaged' instead.
        ///
        /// Definition of field WagSpaged - Wag_spaged.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'WagSpaged' instead.", true)]
        public virtual DateTime? _wag_spaged { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field WagGender - Wag_gender.
        /// </summary>
        // =====================================================================
        [Column("wag_gender")]
        [Display(Name = "Wag_gender")]
        public virtual string WagGender { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'WagGender' instead.
        ///
        /// Definition of field WagGender - Wag_gender.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'WagGender' instead.", true)]
        public virtual string _wag_gender { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field WagBounda - Wag_bounda.
        /// </summary>
        // =====================================================================
        [Column("wag_bounda")]
        [Display(Name = "Wag_bounda")]
        [Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WagBounda { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'WagBounda' instead.
        ///
        /// Definition of field WagBounda - Wag_bounda.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'WagBounda' instead.", true)]
        public virtual decimal _wag_bounda { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field WagYears - Wag_years.
        /// </summary>
        // =====================================================================
        [Column("wag_years")]
        [Display(Name = "Wag_years")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WagYears { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'WagYears' instead.
        ///
        /// Definition of field WagYears - Wag_years.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'WagYears' instead.", true)]
        public virtual decimal _wag_years { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field WagMonths - Wag_months.
        /// </summary>
        // =====================================================================
        [Column("wag_months")]
        [Display(Name = "Wag_months")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WagMonths { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'WagMonths' instead.
        ///
        /// Definition of field WagMonths - Wag_months.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'WagMonths' instead.", true)]
        public virtual decimal _wag_months { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field RecordCreationDate - datecreated.
        /// </summary>
        // =====================================================================
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'RecordCreationDate' instead.
        ///
        /// Definition of field RecordCreationDate - datecreated.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field RecordLastModifiedDate - datemodified.
        /// </summary>
        // =====================================================================
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'RecordLastModifiedDate' instead.
        ///
        /// Definition of field RecordLastModifiedDate - datemodified.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        // ==================================
        /// <summary>
        /// Definition of field RecordStatus - state.
        /// </summary>
        // =====================================================================
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// (Obsolete) Use property 'RecordStatus' instead.
        ///
        /// Definition of field RecordStatus - state.
        /// </summary>
        // =====================================================================
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        /// <summary>
        /// This is a computed field.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These locals hold the stored code for each status. The setter repeats 1 and 2 as
                // literals, so a change to a code must be made in both places.
                Int16 Active = 1;
                Int16 Deleted = 2;
                Int16 Transaction = 3;

                // Maps 1 to Active, 2 to Deleted and 3 to Transaction. Any other value, such as 0
                // on an entity built without defaults, yields UnknownType.
                if (RecordStatus == Active) return RecordStatusTypes.Active; else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted; else if (RecordStatus == Transaction) return RecordStatusTypes.Transaction; else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change the stored value. Any other enum value leaves
                // RecordStatus as it was, so setting Transaction and reading back returns whatever
                // status was already held.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes the same code that the getter maps to Active.
                        RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:
                        // Writes the same code that the getter maps to Deleted.
                        RecordStatus = 2;
                        break;

                }
            }
        }
    }
}
