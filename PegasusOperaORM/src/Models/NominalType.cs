/*
 * Represents one nominal account type row from the "ntype" table: a type code, a description,
 * one-letter category and class codes, a balance, creation and modification dates and a numeric
 * record status. The constructor can attach a context and optionally fill defaults and a new
 * record id. Before saving, PreSave copies the type code down to any child sub types already in
 * memory. Computed properties convert the letter codes and status numbers to enums and display
 * text. A nested copy request picks which of six fields to copy from this record into an existing
 * NominalType or into a new one built through the parent context.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// NOMANLTYPE - Nominal Account Types
    /// </summary>
    [Table("ntype")]
    [DebuggerDisplay("NominalType [TypeCode={TypeCode}, TypeDescription={TypeDescription}]")]
    public class NominalType : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "ntype";
        }

        /// <summary>
        /// Static form of the table name, usable when no instance exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ntype";
        }

        /// <summary>
        /// NominalType class constructor.
        /// </summary>
        public NominalType()
            : base()
        {
        }

        /// <summary>
        /// NominalType class constructor.
        /// </summary>
        public NominalType(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
            : base()
        {
            // The context is assigned before the optional steps run. When both flags are false,
            // properties keep their CLR defaults: null strings, zero balance, DateTime.MinValue
            // dates and status 0, which RecordStatusType reports as UnknownType.
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Strings start as empty rather than null. An empty Category gives CategoryEnum Unknown
        /// and an empty CategoryDisplayText. Status 1 is what RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.TypeCode = "";
            this.TypeDescription = "";
            this.Category = "";
            this.Class = "";
            Balance = 0.00m;
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }


        /// <summary>
        /// IsLoaded is tested first, so the virtual navigation property is only read once its
        /// children are already in memory and the read cannot trigger a lazy load. Children that
        /// were never loaded are not touched by this step.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // If loaded, then make sure to update the child table records 
            // - The navigation property value may be NULL (like when you create a new object)
            if (context.Entry<NominalType>(this).Collection(p => p.NominalSubTypes).IsLoaded && this.NominalSubTypes != null)
            {
                foreach (var child in this.NominalSubTypes)
                {
                    // Overwrites each loaded child's code with the parent's current code. For
                    // example, changing TypeCode from "X1" to "X2" and then saving also moves
                    // every loaded sub type to "X2".
                    child.TypeCode = this.TypeCode;
                }
            }
        }


        /// <summary>
        ///  Gets and Sets the field 'nt_type'.
        /// </summary>
        [Column("nt_type")]
        [Display(Name = "Type")]
        [OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        virtual public string TypeCode { get; set; }  // nt_type - (Original Field Name 'nt_type')        

        /// <summary>
        /// Each underscore property pairs a raw column name with its mapped property. NotMapped
        /// keeps it out of the table, and Obsolete with error set to true turns any use of it into
        /// a compile error.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TypeCode' instead.", true)]
        virtual public string _nt_type { get; set; }  // nt_type - (original field name)

        /// <summary>
        ///  Gets and Sets the field 'nt_desc'.
        /// </summary>
        [Column("nt_desc")]
        [Display(Name = "Type Description")]
        [OperaRequired(ErrorMessage = "Type Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        virtual public string TypeDescription { get; set; }  // nt_desc - (Original Field Name 'nt_desc')        

        [NotMapped]
        [Obsolete("Use property 'TypeDescription' instead.", true)]
        virtual public string _nt_desc { get; set; }  // nt_desc - (original field name)

        /// <summary>
        ///  Gets and Sets the field 'nt_cat'.
        /// </summary>
        [Column("nt_cat")]
        [Display(Name = "Category")]
        virtual public string Category { get; set; }  // nt_cat - (Original Field Name 'nt_cat')        

        [NotMapped]
        [Obsolete("Use property 'Category' instead.", true)]
        virtual public string _nt_cat { get; set; }  // nt_cat - (original field name)

        /// <summary>
        ///  Gets and Sets the field 'nt_class'.
        /// </summary>
        [Column("nt_class")]
        [Display(Name = "Class")]
        [OperaRequired(ErrorMessage = "Class must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        virtual public string Class { get; set; }  // nt_class - (Original Field Name 'nt_class')        

        [NotMapped]
        [Obsolete("Use property 'Class' instead.", true)]
        virtual public string _nt_class { get; set; }  // nt_class - (original field name)

        /// <summary>
        ///  Gets and Sets the field 'nt_bal'.
        /// </summary>
        [Column("nt_bal")]
        [Display(Name = "Balance")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal Balance { get; set; }  // nt_bal - (Original Field Name 'nt_bal')        

        [NotMapped]
        [Obsolete("Use property 'Balance' instead.", true)]
        virtual public decimal _nt_bal { get; set; }  // nt_bal - (original field name)

        /// <summary>
        ///  Gets and Sets the field 'datecreated'.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        virtual public DateTime RecordCreationDate { get; set; }  // createdon - (Original Field Name 'datecreated')        

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        virtual public DateTime _datecreated { get; set; }  // createdon - (original field name)

        /// <summary>
        ///  Gets and Sets the field 'datemodified'.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        virtual public DateTime RecordLastModifiedDate { get; set; }  // modifiedon - (Original Field Name 'datemodified')        

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        virtual public DateTime _datemodified { get; set; }  // modifiedon - (original field name)

        /// <summary>
        ///  Gets and Sets the field 'state'.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        virtual public short RecordStatus { get; set; }  // rstate_id - (Original Field Name 'state')        

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        virtual public short _state { get; set; }  // rstate_id - (original field name)



        /// <summary>
        /// Navigation to the sub types of this type. It is null on an object created with new, and
        /// PreSave checks for that case.
        /// </summary>
        [Display(Name = "Collection of Sub Types")]
        virtual public ICollection<NominalSubType> NominalSubTypes { get; set; }


        /// <summary>
        /// Not stored. It is derived from RecordStatus on each read, and a write goes back into
        /// RecordStatus.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short RECORD_STATUS_ACTIVE = 1;
                short RECORD_STATUS_DELETED = 2;
                short RECORD_STATUS_TRANSACTION = 3;

                // Maps the stored number: 1 gives Active, 2 Deleted, 3 Transaction. Any other
                // number gives UnknownType, so 0 or 7 both read as UnknownType.
                if (this.RecordStatus == RECORD_STATUS_ACTIVE)
                    return RecordStatusTypes.Active;
                else
                    if (this.RecordStatus == RECORD_STATUS_DELETED)
                        return RecordStatusTypes.Deleted;
                    else
                        if (this.RecordStatus == RECORD_STATUS_TRANSACTION)
                            return RecordStatusTypes.Transaction;
                        else
                            return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a number. Assigning Transaction or UnknownType
                // leaves RecordStatus as it was.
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
        /// Translates the one-letter Category code. The == comparison is case-sensitive, so "c"
        /// reads as Unknown.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Category")]
        public NominalTypeCategoryEnums CategoryEnum
        {
            get
            {
                // "C" gives Credit, "D" gives Debit, and anything else, including "" and null,
                // gives Unknown.
                if (this.Category == "C")
                    return NominalTypeCategoryEnums.Credit;
                else
                    if (this.Category == "D")
                        return NominalTypeCategoryEnums.Debit;
                    else
                        return NominalTypeCategoryEnums.Unknown;
            }
            set
            {
                // Assigning Unknown matches no case, so Category keeps its previous value.
                switch (value)
                {
                    case NominalTypeCategoryEnums.Debit:
                        this.Category = "D";
                        break;
                    case NominalTypeCategoryEnums.Credit:
                        this.Category = "C";
                        break;
                }
            }
        }

        /// <summary>
        /// Get-only text for display. Unlike CategoryEnum, an unrecognised code gives "" rather
        /// than an Unknown value.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Category")]
        public virtual string CategoryDisplayText
        {
            get
            {
                if (this.Category == "C")
                    return "Credit";
                else
                    if (this.Category == "D")
                        return "Debit";
                    else
                        return "";
            }
        }

        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Class")]
        public NominalTypeClassEnums ClassEnum
        {
            get
            {
                if (this.Class == "A")
                    return NominalTypeClassEnums.Asset;
                else
                    if (this.Class == "C")
                        return NominalTypeClassEnums.CapAndRes;
                    else
                        if (this.Class == "E")
                            return NominalTypeClassEnums.Expense;
                        else
                            if (this.Class == "F")
                                return NominalTypeClassEnums.FixedAsset;
                            else
                                if (this.Class == "I")
                                    return NominalTypeClassEnums.Income;
                                else
                                    if (this.Class == "L")
                                        return NominalTypeClassEnums.Liability;
                                    else
                                        return NominalTypeClassEnums.Unknown;
            }
            set
            {
                // Assigning Unknown matches no case, so Class keeps its previous value.
                switch (value)
                {
                    case NominalTypeClassEnums.Asset:
                        this.Class = "A";
                        break;
                    case NominalTypeClassEnums.CapAndRes:
                        this.Class = "C";
                        break;
                    case NominalTypeClassEnums.Expense:
                        this.Class = "E";
                        break;
                    case NominalTypeClassEnums.FixedAsset:
                        this.Class = "F";
                        break;
                    case NominalTypeClassEnums.Income:
                        this.Class = "I";
                        break;
                    case NominalTypeClassEnums.Liability:
                        this.Class = "L";
                        break;
                }
            }
        }

        /// <summary>
        /// Display form of Class. "C" gives "CapAndRes" with no spaces, "F" gives "Fixed Asset"
        /// with a space, and an unrecognised code gives "".
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Class")]
        public virtual string ClassDisplayText
        {
            get
            {
                if (this.Class == "A")
                    return "Asset";
                else
                    if (this.Class == "C")
                        return "CapAndRes";
                    else
                        if (this.Class == "E")
                            return "Expense";
                        else
                            if (this.Class == "F")
                                return "Fixed Asset";
                            else
                                if (this.Class == "I")
                                    return "Income";
                                else
                                    if (this.Class == "L")
                                        return "Liability";
                                    else
                                        return "";
            }
        }

        /// <summary>
        /// The fields that the copy request can select. RecordId, the two dates and the navigation
        /// collection are not listed, so Into never copies them.
        /// </summary>
        public enum Fields
        {
            Balance,
            Category,
            Class,
            RecordStatus,
            TypeCode,
            TypeDescription,
        }

        #region Copy Record
        /// <summary>
        /// Replaces RecordId with a value from the base class NewId method.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Returns a builder, and nothing is copied until Into or AsNominalType is called. Example:
        /// CopyRecord().ExceptFields(Fields.TypeCode).Into(other).
        /// </summary>
        public NominalTypeCopyRecordRequest CopyRecord()
        {
            return new NominalTypeCopyRecordRequest(this);
        }

        public class NominalTypeCopyRecordRequest
        {
            /// <summary>
            /// The source record whose values are read during the copy.
            /// </summary>
            private NominalType ParentEntity { get; set; }
            private NominalType TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is included. Exclusions are checked first
            /// for each field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalTypeCopyRecordRequest(NominalType entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it. The required first
            /// parameter means the list never ends up empty through this call. WithFields(Class,
            /// Category) gives the list [Category, Class].
            /// </summary>
            public NominalTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces any earlier exclude list in the same way. An excluded field is skipped even
            /// when it is also in the include list.
            /// </summary>
            public NominalTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each field is copied only when it is not excluded and the include list is either
            /// empty or names it. For example, WithFields(Balance, Class).ExceptFields(Class)
            /// copies only Balance. Fields that are not copied keep the target's existing values.
            /// </summary>
            public void Into(NominalType template)
            {
                if (!ExcludedFields.Contains(Fields.Balance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Balance)))
                    template.Balance = this.ParentEntity.Balance;

                if (!ExcludedFields.Contains(Fields.Category) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Category)))
                    template.Category = this.ParentEntity.Category;

                if (!ExcludedFields.Contains(Fields.Class) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class)))
                    template.Class = this.ParentEntity.Class;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeCode)))
                    template.TypeCode = this.ParentEntity.TypeCode;

                if (!ExcludedFields.Contains(Fields.TypeDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeDescription)))
                    template.TypeDescription = this.ParentEntity.TypeDescription;
            }

            /// <summary>
            /// With a context, the new record comes from the context's GetNewNominalType(false,
            /// true). Without one, a bare NominalType is used, with no defaults and no RecordId
            /// set.
            /// </summary>
            public NominalType AsNominalType()
            {
                NominalType newRec;
                if (this.ParentEntity.ParentContext != null)
                    newRec = (this.ParentEntity.ParentContext as CompanyDatabase).GetNewNominalType(false, true);
                else
                    newRec = new NominalType();

                // The copy runs after the record is created, so copied values replace whatever the
                // new record started with.
                Into(newRec);

                return newRec;
            }
        }
        #endregion
    }
}
