/*
 * Maps one row of the vlook table to an entity whose string column Type holds a one-letter code,
 * with enum, display-text and status views worked out from the stored columns rather than
 * persisted. The parameterised constructor attaches a CompanyDatabase and can also fill defaults
 * and a new RecordId. CopyRecord starts a fluent ECVATLookupCopyRecordRequest, where WithFields
 * and ExceptFields narrow the set of Fields, and Into or AsECVATLookup then copies Code,
 * Description, RecordStatus and Type from this entity. RecordId and the two date columns are not
 * copied.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Defines the Entity Data Model (EDM) for a EC VAT Lookup record.
    /// </summary>
    [Table("vlook")]
    [DebuggerDisplay("ECVATLookup [Type={Type}, Code={Code}, Description={Description}]")]
    public class ECVATLookup : CoreModelClass
    {

        /// <summary>
        /// Returns the same name as the Table attribute, so both strings and GetDatabaseTableName
        /// must change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "vlook";
        }

        /// <summary>
        /// Static counterpart of GetTableName, so callers can get the table name without an
        /// instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "vlook";
        }

        /// <summary>
        /// Leaves every column unset: strings are null, dates are DateTime.MinValue and
        /// RecordStatus is 0, which the RecordStatusType getter reports as UnknownType.
        /// </summary>
        public ECVATLookup()
        {
        }

        /// <summary>
        /// ParentContext is stored before the optional steps run. The two flags are independent,
        /// since SetDefaultValues never touches RecordId, so passing false, true gives a row with
        /// an identifier but null text columns.
        /// </summary>
        public ECVATLookup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values to the entity's properties.
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings rather than null give each text column a value even when the caller
            // sets nothing else.
            this.Type = "";
            this.Code = "";
            this.Description = "";
            // Creation and modification dates are each read from their own Now() call.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // 1 is the value the RecordStatusType getter reads as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets the unique row identifier of the entity.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Copies available fields to template.
        /// </summary>
        public ECVATLookupCopyRecordRequest CopyRecord()
        {
            // Each call creates a new request with empty include and exclude lists, so settings
            // from an earlier request do not carry over.
            return new ECVATLookupCopyRecordRequest(this);
        }

        #region Columns

        [Column("lk_type"), Display(Name = "Type")]
        public virtual string Type { get; set; }

        /// <summary>
        /// Obsolete with its error flag set makes any use of this property a compile error, and
        /// NotMapped keeps it out of the table; the same pairing repeats for every column below.
        /// </summary>
        [NotMapped, Obsolete(@"Use property 'Type' instead.", true)]
        public virtual string _lk_type { get; set; }

        [Column("lk_code"), Display(Name = "Code")]
        public virtual string Code { get; set; }

        [NotMapped, Obsolete(@"Use property 'Code' instead.", true)]
        public virtual string _lk_code { get; set; }

        [Column("lk_desc"), Display(Name = "Description")]
        public virtual string Description { get; set; }

        [NotMapped, Obsolete(@"Use property 'Description' instead.", true)]
        public virtual string _lk_desc { get; set; }

        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete(@"Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete(@"Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete(@"Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Translates the stored short: 1 gives Active, 2 gives Deleted, 3 gives Transaction, and
        /// anything else, such as the 0 of an unset record, gives UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short RecordStatus_Active = 1, RecordStatus_Deleted = 2, RecordStatus_System = 3;

                if (RecordStatus == RecordStatus_Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == RecordStatus_Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == RecordStatus_System)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back, as 1 and 2; assigning any other enum value
            // leaves RecordStatus unchanged.
            set
            {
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

        /// <summary>
        /// Comparisons are exact and case-sensitive, so a stored "l" or "L " reads as Unknown.
        /// Example: Type "M" gives TransportMode, and setting TypeEnum to NatureOfTransaction
        /// stores "N".
        /// </summary>
        [Computed, NotMapped]
        [Display(Name = "Type")]
        public ECVATLookupTypeEnums TypeEnum
        {
            get
            {
                if (Type == "L")
                    return ECVATLookupTypeEnums.DeliveryTerms;
                else if (Type == "M")
                    return ECVATLookupTypeEnums.TransportMode;
                else if (Type == "N")
                    return ECVATLookupTypeEnums.NatureOfTransaction;
                else
                    return ECVATLookupTypeEnums.Unknown;
            }
            // Unknown has no case here, so assigning it leaves Type as it was.
            set
            {
                switch (value)
                {
                    case ECVATLookupTypeEnums.NatureOfTransaction:
                        Type = "N";
                        break;

                    case ECVATLookupTypeEnums.DeliveryTerms:
                        Type = "L";
                        break;

                    case ECVATLookupTypeEnums.TransportMode:
                        Type = "M";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label for the same three codes; an unrecognised or null Type gives an empty
        /// string rather than an error.
        /// </summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                if (Type == "L")
                    return "Delivery Terms";
                else if (Type == "M")
                    return "Transport Mode";
                else if (Type == "N")
                    return "Nature of Transaction";
                else
                    return "";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Helper class used to control which fields are copied in the CopyRecord method.
        /// </summary>
        public class ECVATLookupCopyRecordRequest
        {
            /// <summary>
            /// The entity whose values Into reads; it is fixed at construction.
            /// </summary>
            private ECVATLookup ParentEntity { get; set; }
            private ECVATLookup TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means Into copies every field, and an empty exclude list means
            /// nothing is withheld.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ECVATLookupCopyRecordRequest(ECVATLookup entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Fields to be included in the deep copying.
            /// </summary>
            /// <param name="field">At least one field should be passed in to included in copying.</param>
            /// <param name="fields">Subsequent fields that are to be included in copying.</param>
            public ECVATLookupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier inclusion list instead of extending it:
                // WithFields(Fields.Description, Fields.Type) yields [Type, Description], and a
                // later WithFields(Fields.Code) leaves only [Code]. Duplicates are kept but do no
                // harm, because Into only tests membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Fields to be excluded in the deep copying.
            /// </summary>
            /// <param name="field">Field to be excluded in copying.</param>
            /// <param name="fields">Subsequent fields that are to be excluded in copying.</param>
            public ECVATLookupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces any earlier exclusion list rather than adding to it.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the available fields from the parent entity into the passed-in entity.
            /// </summary>
            /// <param name="template">The template entity whose fields are to be copied to.</param>
            public void Into(ECVATLookup template)
            {
                // Each line copies one field only if it is not excluded and either no inclusions
                // were given or it is included, so exclusion wins:
                // WithFields(Fields.Code).ExceptFields(Fields.Code) copies nothing. Fields that
                // are not copied keep whatever the template already held.
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code))) template.Code = ParentEntity.Code;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = ParentEntity.Type;
            }

            /// <summary>
            /// Deep-copies available fields from parent entity to a new instance of ECVATLookup entity.
            /// </summary>
            /// <returns>Deep-copied instance of entity.</returns>
            public ECVATLookup AsECVATLookup()
            {
                // With a parent context, the new entity comes from that context's
                // GetNewECVATLookup(false, true). Without one it is a bare instance, so any column
                // Into skips stays null or default.
                ECVATLookup entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewECVATLookup(false, true) : new ECVATLookup();
                Into(entity);
                return entity;
            }
        }
        /// <summary>
        /// Defines the available fields that can be used for copying in the CopyRecord method.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Into checks only these four members, so a column with no member here cannot be
            /// copied.
            /// </summary>
            Code,
            Description,
            RecordStatus,
            Type
        }

        #endregion
    }
}
