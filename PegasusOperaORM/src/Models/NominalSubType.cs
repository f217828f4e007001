/*
 * Maps rows of the "nsubt" table to nominal subtype records, each with a code, description, type
 * code, balance, audit dates and a numeric status, plus collections of accounts and histories. The
 * parent NominalType is loaded lazily from the owning CompanyDatabase by matching TypeCode. Once a
 * type has been fetched or assigned and is not null, PreSave copies its code back into TypeCode. A
 * nested copy request picks which of five fields to copy, either onto an existing instance through
 * Into or onto a new one through AsNominalSubType. RecordStatusType converts the numeric status to
 * and from an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("nsubt")]
    [DebuggerDisplay("NominalSubType [TypeCode={TypeCode}, SubtypeCode={SubtypeCode}, SubtypeDescription={SubtypeDescription}]")]
    public class NominalSubType : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so instance and
        /// static lookups resolve to one table.
        /// </summary>
        public override string GetTableName()
        {
            return "nsubt";
        }

        public static string GetDatabaseTableName()
        {
            return "nsubt";
        }

        /// <summary>
        /// Cache for the lazily loaded type; the flag below records that a lookup or assignment has
        /// happened, so a null result is not queried again.
        /// </summary>
        private NominalType __NominalType = null;
        private bool __FetchedNominalType = false;

        public NominalSubType()
        {
            // Intentionally left blank
        }

        /// <summary>
        /// The context is stored first because the NominalType getter throws without it; defaults
        /// and a new id are applied only on request, which lets a caller ask for an id while
        /// skipping defaults.
        /// </summary>
        public NominalSubType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Status 1 reads back as Active through RecordStatusType; the two dates come from separate
        /// Now() calls.
        /// </summary>
        public void SetDefaultValues()
        {
            SubtypeCode = string.Empty;
            SubtypeDescription = string.Empty;
            TypeCode = string.Empty;
            Balance = 0.00m;
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// TypeCode is overwritten only when a type was fetched or assigned and is not null, so
        /// assigning a NominalType before saving keeps the stored code in line with that object;
        /// otherwise TypeCode is saved as it stands.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedNominalType && __NominalType != null)
            {
                TypeCode = __NominalType.TypeCode;
            }
        }

        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Only binds this instance as the source; nothing is copied until Into or AsNominalSubType
        /// runs on the returned request.
        /// </summary>
        public NominalSubTypeCopyRecordRequest CopyRecord()
        {
            return new NominalSubTypeCopyRecordRequest(this);
        }

        /// <summary>
        /// SubType
        /// <para>Database Column Name = ns_subt</para>
        /// </summary>
        [Column("ns_subt")]
        [Display(Name = "SubType")]
        [OperaRequired(ErrorMessage = "SubType must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SubtypeCode { get; set; }

        /// <summary>
        /// This and the other underscored members marked Obsolete with error set to true turn any
        /// use into a compile error, and NotMapped keeps them out of the table.
        /// </summary>
        [NotMapped, Obsolete("Use property 'SubtypeCode' instead.", true)]
        public virtual string _ns_subt { get; set; }

        /// <summary>
        /// SubType Description
        /// <para>Database Column Name = ns_desc</para>
        /// </summary>
        [Column("ns_desc")]
        [Display(Name = "SubType Description")]
        [OperaRequired(ErrorMessage = "SubType Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SubtypeDescription { get; set; }

        [NotMapped, Obsolete("Use property 'SubtypeDescription' instead.", true)]
        public virtual string _ns_desc { get; set; }

        /// <summary>
        /// Type
        /// <para>Database Column Name = ns_type</para>
        /// </summary>
        [Column("ns_type")]
        [Display(Name = "Type")]
        [OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string TypeCode { get; set; }

        [NotMapped, Obsolete("Use property 'TypeCode' instead.", true)]
        public virtual string _ns_type { get; set; }

        /// <summary>
        /// Balance
        /// <para>Database Column Name = ns_balance</para>
        /// </summary>
        [Column("ns_balance")]
        [Display(Name = "Balance")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Balance { get; set; }

        [NotMapped, Obsolete("Use property 'Balance' instead.", true)]
        public virtual decimal _ns_balance { get; set; }

        /// <summary>
        /// Date created
        /// <para>Database Column Name = datecreated</para>
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified
        /// <para>Database Column Name = datemodified</para>
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// <para>Database Column Name = state</para>
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Display(Name = "Collection of Accounts (NL)s")]
        public virtual ICollection<NominalAccount> NominalAccountsNls { get; set; }

        [Display(Name = "Collection of Nominal Histories")]
        public virtual ICollection<NominalHistory> NominalHistories { get; set; }

        /// <summary>
        /// When this column holds a value, the NominalType getter skips its database lookup.
        /// </summary>
        [Column("_fk_company_nsubt_ntype_nominaltype_nt_type")]
        [Display(Name = "Foreign key field for ntype to nsubt - NominalType to NominalSubTypes")]
        public virtual string _VirtualForeignKeyForfkcompanynsubtntypenominaltypenttype { get; set; }

        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanynsubtntypenominaltypenttype' instead.", true)]
        public virtual string __fk_company_nsubt_ntype_nominaltype_nt_type { get; set; }

        [Display(Name = "Type")]
        public virtual NominalType NominalType
        {
            get
            {
                // The query runs at most once, and only while nothing is cached, the flag is clear
                // and the foreign-key column is null; otherwise the cached field is returned,
                // which stays null until set. The first type whose TypeCode equals this record's
                // is taken, and a missing match caches null.
                if (!__FetchedNominalType && _VirtualForeignKeyForfkcompanynsubtntypenominaltypenttype == null && __NominalType == null)
                {
                    var relatedContext = (CompanyDatabase)this.ParentContext;

                    // Reached, for example, by an instance built with the parameterless
                    // constructor or by AsNominalSubType without a context.
                    if (relatedContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    __NominalType = relatedContext.NominalTypes.FirstOrDefault(p => p.TypeCode == this.TypeCode);

                    __FetchedNominalType = true;
                }

                return __NominalType;
            }
            // Setting the flag stops the getter from replacing the value; assigning null also
            // stops the lookup and leaves TypeCode untouched at save.
            set
            {
                this.__FetchedNominalType = true;
                __NominalType = value;
            }
        }

        /// <summary>
        /// Not stored in a column; derived from RecordStatus on every read.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // 1 maps to Active, 2 to Deleted and 3 to Transaction; any other value, such as 0,
                // gives UnknownType.
                short recordStatusActive = 1;
                short recordStatusDeleted = 2;
                short recordStatusTransaction = 3;

                if (this.RecordStatus == recordStatusActive)
                    return RecordStatusTypes.Active;

                if (this.RecordStatus == recordStatusDeleted)
                    return RecordStatusTypes.Deleted;

                if (this.RecordStatus == recordStatusTransaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are handled; setting Transaction or UnknownType leaves
                // RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }


        /// <summary>
        /// Builder returned by CopyRecord: choose fields with WithFields or ExceptFields, then
        /// finish with Into or AsNominalSubType.
        /// </summary>
        public class NominalSubTypeCopyRecordRequest
        {
            private NominalSubType ParentEntity { get; set; }

            private NominalSubType TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every field is eligible; an excluded field is skipped
            /// even when it is also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalSubTypeCopyRecordRequest(NominalSubType entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than extending it; the required first
            /// argument guarantees at least one entry, e.g. WithFields(Balance, TypeCode) leaves
            /// [TypeCode, Balance].
            /// </summary>
            public NominalSubTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list, so chained calls keep only the last one's
            /// fields.
            /// </summary>
            public NominalSubTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each of the five listed fields that passes both lists; dates, record id and
            /// related records are never copied. E.g. ExceptFields(Balance) with no includes copies
            /// status, subtype code, description and type code.
            /// </summary>
            public void Into(NominalSubType template)
            {
                // 'Balance' is not included in the ignored fields list
                if (!ExcludedFields.Contains(Fields.Balance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Balance)))
                    template.Balance = ParentEntity.Balance;

                // 'RecordStatus' is not included in the ignored fields list
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                // 'SubtypeCode' is not included in the ignored fields list
                if (!ExcludedFields.Contains(Fields.SubtypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubtypeCode)))
                    template.SubtypeCode = ParentEntity.SubtypeCode;

                // 'SubtypeDescription' is not included in the ignored fields list
                if (!ExcludedFields.Contains(Fields.SubtypeDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubtypeDescription)))
                    template.SubtypeDescription = ParentEntity.SubtypeDescription;

                // 'TypeCode' is not included in the ignored fields list
                if (!ExcludedFields.Contains(Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeCode)))
                    template.TypeCode = ParentEntity.TypeCode;
            }

            /// <summary>
            /// With a context, the new record is requested with a record id but without default
            /// values, so unchosen fields keep whatever that call leaves. Without a context, the
            /// parameterless constructor gives no id and no context, so its NominalType getter will
            /// throw.
            /// </summary>
            public NominalSubType AsNominalSubType()
            {
                NominalSubType returnValue;

                if (ParentEntity.ParentContext != null)
                    returnValue = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalSubType(initialiseValues: false, initialiseRecordId: true);
                else
                    returnValue = new NominalSubType();

                Into(returnValue);

                return returnValue;
            }
        }

        /// <summary>
        /// Names the properties the copy request can include or exclude.
        /// </summary>
        public enum Fields
        {
            Balance = 0,
            RecordStatus = 1,
            SubtypeCode = 2,
            SubtypeDescription = 3,
            TypeCode = 4
        }
    }
}
