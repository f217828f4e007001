/*
 * Maps rows of the "hpparm" table to an entity holding six pairs of analysis title and sequence
 * strings, two date stamps and a short status code. The three-argument constructor can fill
 * defaults and a new record id on demand. CopyRecord starts a fluent copy request. WithFields and
 * ExceptFields narrow which Fields entries are copied. Into then writes the chosen values onto an
 * existing instance, and AsPurchaseHistoryOption builds a fresh record and copies into it.
 * RecordStatusType translates the stored status number to an enum and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{    
	// MODEL CLASS : PURCHASE HISTORY OPTIONS
	
	[Table("hpparm")]
	public class PurchaseHistoryOption : CoreModelClass
	{
        /// <summary>
        /// Both methods return the same name as the Table attribute, so all three must change
        /// together if the table is renamed.
        /// </summary>
        public override string GetTableName() { return "hpparm"; }
        public static string GetDatabaseTableName() { return "hpparm"; }

        /// <summary>
        /// Leaves ParentContext unset and applies no defaults. A record built this way makes
        /// AsPurchaseHistoryOption fall back to this constructor for its copies.
        /// </summary>
        public PurchaseHistoryOption() : base() { }
        /// <summary>
        /// ParentContext is assigned first, and each flag then independently triggers defaults or a
        /// fresh id. Passing false for both gives an empty record that is still tied to the
        /// context.
        /// </summary>
        public PurchaseHistoryOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Lists only the columns a copy request can select. The two date stamps and RecordId are
        /// absent, so a copy never transfers them.
        /// </summary>
        public enum Fields
        {
            Analysis1Sequence,
			Analysis1Title,
			Analysis2Sequence,
			Analysis2Title,
			Analysis3Sequence,
			Analysis3Title,
			Analysis4Sequence,
			Analysis4Title,
			Analysis5Sequence,
			Analysis5Title,
			Analysis6Sequence,
			Analysis6Title,
			RecordStatus
		}

        /// <summary>
        /// Every string becomes empty rather than null, and both dates take the same Now() value.
        /// RecordStatus 1 reads back through RecordStatusType as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            Analysis1Title = "";
			Analysis2Title = "";
			Analysis3Title = "";
			Analysis4Title = "";
			Analysis5Title = "";
			Analysis6Title = "";
			Analysis1Sequence = "";
			Analysis2Sequence = "";
			Analysis3Sequence = "";
			Analysis4Sequence = "";
			Analysis5Sequence = "";
			Analysis6Sequence = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
        }

        /// <summary>
        /// Calling this again replaces any existing RecordId with another value from NewId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Each call returns a new request, so field selections made for one copy never carry into
        /// the next.
        /// </summary>
        public PurchaseHistoryOptionCopyRecordRequest CopyRecord()
        {
            return new PurchaseHistoryOptionCopyRecordRequest(this);
        }

        public class PurchaseHistoryOptionCopyRecordRequest
        {
            /// <summary>
            /// The record whose values are read; Into only writes to the target and never changes
            /// this one.
            /// </summary>
            private PurchaseHistoryOption ParentEntity { get; set; }
            private PurchaseHistoryOption TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. An empty inclusion list means every field is eligible, while
            /// an exclusion always wins over an inclusion.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchaseHistoryOptionCopyRecordRequest(PurchaseHistoryOption entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it.
            /// WithFields(Analysis1Title).WithFields(Analysis2Title) copies only Analysis2Title.
            /// The required first parameter ensures the list is never empty after this call.
            /// </summary>
            public PurchaseHistoryOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = new List<Fields>(fields);
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces rather than accumulates. Combining ExceptFields(Analysis1Title) with
            /// WithFields(Analysis1Title, Analysis2Title) copies only Analysis2Title.
            /// </summary>
            public PurchaseHistoryOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = new List<Fields>(fields);
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Tests each field with the same rule: not excluded, and either no inclusion list or
            /// listed in it. Target fields that fail the test keep whatever value they already
            /// held. The target's dates and RecordId are left alone.
            /// </summary>
            public void Into(PurchaseHistoryOption template)
            {
                // Example with no WithFields or ExceptFields call: the inclusion count is 0, so
                // this line and every following one copies.
                if (!ExcludedFields.Contains(Fields.Analysis1Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis1Sequence))) template.Analysis1Sequence = ParentEntity.Analysis1Sequence;
                if (!ExcludedFields.Contains(Fields.Analysis1Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis1Title))) template.Analysis1Title = ParentEntity.Analysis1Title;
                if (!ExcludedFields.Contains(Fields.Analysis2Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis2Sequence))) template.Analysis2Sequence = ParentEntity.Analysis2Sequence;
                if (!ExcludedFields.Contains(Fields.Analysis2Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis2Title))) template.Analysis2Title = ParentEntity.Analysis2Title;
                if (!ExcludedFields.Contains(Fields.Analysis3Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis3Sequence))) template.Analysis3Sequence = ParentEntity.Analysis3Sequence;
                if (!ExcludedFields.Contains(Fields.Analysis3Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis3Title))) template.Analysis3Title = ParentEntity.Analysis3Title;
                if (!ExcludedFields.Contains(Fields.Analysis4Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis4Sequence))) template.Analysis4Sequence = ParentEntity.Analysis4Sequence;
                if (!ExcludedFields.Contains(Fields.Analysis4Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis4Title))) template.Analysis4Title = ParentEntity.Analysis4Title;
                if (!ExcludedFields.Contains(Fields.Analysis5Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis5Sequence))) template.Analysis5Sequence = ParentEntity.Analysis5Sequence;
                if (!ExcludedFields.Contains(Fields.Analysis5Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis5Title))) template.Analysis5Title = ParentEntity.Analysis5Title;
                if (!ExcludedFields.Contains(Fields.Analysis6Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis6Sequence))) template.Analysis6Sequence = ParentEntity.Analysis6Sequence;
                if (!ExcludedFields.Contains(Fields.Analysis6Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Analysis6Title))) template.Analysis6Title = ParentEntity.Analysis6Title;
                // The status is copied like the data fields, so a source whose status is 2 yields
                // a copy that reads as Deleted unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Builds the target and fills it through the same selection rules as Into.
            /// </summary>
            public PurchaseHistoryOption AsPurchaseHistoryOption()
            {
                // This local hides the private property of the same name; the property itself is
                // not set here.
                PurchaseHistoryOption TemplateSalesAccount;

                // With a context, the new record comes from the CompanyDatabase, and the cast
                // throws if the context is some other type. Without one, the plain constructor
                // gives null strings, zero status and unset dates wherever nothing is copied.
                if (ParentEntity.ParentContext != null)
                    TemplateSalesAccount = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseHistoryOption(false, true);
                else
                    TemplateSalesAccount = new PurchaseHistoryOption();

                // Copying after creation lets the source values overwrite whatever the new record
                // started with.
                Into(TemplateSalesAccount);
                return TemplateSalesAccount;
            }
        }


        #region Table Structure

        /// <summary>
        /// Each mapped property stores one hpparm column. Its underscore twin is NotMapped and
        /// marked Obsolete with error set, so any code that still names the column directly fails
        /// to compile.
        /// </summary>
        [Column("hp_an1titl")]
        [Display(Name = "Analysis 1 Title")]
        public virtual String Analysis1Title { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis1Title' instead.", true)]
        public virtual String _hp_an1titl { get; set; }

        [Column("hp_an2titl")]
        [Display(Name = "Analysis 2 Title")]
        public virtual String Analysis2Title { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis2Title' instead.", true)]
        public virtual String _hp_an2titl { get; set; }

        [Column("hp_an3titl")]
        [Display(Name = "Analysis 3 Title")]
        public virtual String Analysis3Title { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis3Title' instead.", true)]
        public virtual String _hp_an3titl { get; set; }

        [Column("hp_an4titl")]
        [Display(Name = "Analysis 4 Title")]
        public virtual String Analysis4Title { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis4Title' instead.", true)]
        public virtual String _hp_an4titl { get; set; }

        [Column("hp_an5titl")]
        [Display(Name = "Analysis 5 Title")]
        public virtual String Analysis5Title { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis5Title' instead.", true)]
        public virtual String _hp_an5titl { get; set; }

        [Column("hp_an6titl")]
        [Display(Name = "Analysis 6 Title")]
        public virtual String Analysis6Title { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis6Title' instead.", true)]
        public virtual String _hp_an6titl { get; set; }

        /// <summary>
        /// The sequence columns are held as strings like the titles, and SetDefaultValues also
        /// starts them empty.
        /// </summary>
        [Column("hp_an1seq")]
        [Display(Name = "Analysis 1 Sequence")]
        public virtual String Analysis1Sequence { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis1Sequence' instead.", true)]
        public virtual String _hp_an1seq { get; set; }

        [Column("hp_an2seq")]
        [Display(Name = "Analysis 2 Sequence")]
        public virtual String Analysis2Sequence { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis2Sequence' instead.", true)]
        public virtual String _hp_an2seq { get; set; }

        [Column("hp_an3seq")]
        [Display(Name = "Analysis 3 Sequence")]
        public virtual String Analysis3Sequence { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis3Sequence' instead.", true)]
        public virtual String _hp_an3seq { get; set; }

        [Column("hp_an4seq")]
        [Display(Name = "Analysis 4 Sequence")]
        public virtual String Analysis4Sequence { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis4Sequence' instead.", true)]
        public virtual String _hp_an4seq { get; set; }

        [Column("hp_an5seq")]
        [Display(Name = "Analysis 5 Sequence")]
        public virtual String Analysis5Sequence { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis5Sequence' instead.", true)]
        public virtual String _hp_an5seq { get; set; }

        [Column("hp_an6seq")]
        [Display(Name = "Analysis 6 Sequence")]
        public virtual String Analysis6Sequence { get; set; } //char
        [NotMapped, Obsolete("Use property 'Analysis6Sequence' instead.", true)]
        public virtual String _hp_an6seq { get; set; }

        /// <summary>
        /// Marked required by OperaRequired. Only SetDefaultValues fills these dates, because the
        /// copy request never touches them.
        /// </summary>
        [Column("datecreated")]
		[Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; } //date
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
		[Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; } //date
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as a short. RecordStatusType reads 1 as Active, 2 as Deleted and 3 as
        /// Transaction.
        /// </summary>
        [Column("state")]
		[Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; } //smallint
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        #endregion

        #region View-only Structure

        /// <summary>
        /// Computed and NotMapped, so it derives from RecordStatus and is never stored itself.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Any value outside 1 to 3 maps to UnknownType. For example, the zero status of a
                // record made by the parameterless constructor reads as UnknownType.
                switch (RecordStatus)
                {
                    case 1:  return RecordStatusTypes.Active;
                    case 2:  return RecordStatusTypes.Deleted;
                    case 3:  return RecordStatusTypes.Transaction;
                    default: return RecordStatusTypes.UnknownType;
                }
            }
            // Only Active and Deleted are translated. Assigning Transaction or UnknownType matches
            // no case and leaves RecordStatus unchanged.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:      RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:     RecordStatus = 2; break;
                }
            }
        }

        #endregion
    }
}
