/*
 * Maps one row of the jcline table to an entity, with validation ranges on every decimal column
 * and links to related costing, purchase, sales and stock records. A record is built either bare
 * or through the context-aware constructor, which can fill blank defaults and assign a new
 * RecordId. Before saving, PreSave pushes its JobNumber, Phase and LineNumber onto any loaded
 * CostingBatchDetails. CopyRecord starts a fluent request that picks which columns, named by the
 * Fields enum, are copied into another record, or into a fresh one made by AsCostingJobDetail.
 * RecordStatusType reads and writes the numeric RecordStatus as an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here is repeated as a literal in GetTableName and GetDatabaseTableName; all
    /// three must name the same table or the mapping and the name reported through the base class
    /// will disagree.
    /// </summary>
    [Table("jcline")]
    // This Class is auto generated and must not be modified
    [DebuggerDisplay("CostingJobDetail [JobNumber={JobNumber}, Phase={Phase}, LineNumber={LineNumber}]")]
    public class CostingJobDetail : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        #region Extra Model Methods

        /// <summary>
        /// Instance override reached through the base class; it returns the same literal as the
        /// static GetDatabaseTableName, which serves callers that have no record in hand.
        /// </summary>
        public override string GetTableName()
        {
            return "jcline";
        }

        public static string GetDatabaseTableName()
        {
            return "jcline";
        }

        /// <summary>
        /// Leaves ParentContext null, every string property null and RecordId unassigned, since
        /// neither SetDefaultValues nor SetNewRecordId runs; AsCostingJobDetail falls back to this
        /// when the source record has no context.
        /// </summary>
        public CostingJobDetail() { }

        /// <summary>
        /// Stores the context before either optional step runs, so both see it set; defaults are
        /// applied before the id. Passing false for both yields a record whose only filled member
        /// is ParentContext.
        /// </summary>
        public CostingJobDetail(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            if (setDefaultValues)
            {
                SetDefaultValues();
            }

            if (setRecordNewId)
            {
                SetNewRecordId();
            }
        }

        /// <summary>
        /// Gives each string column an empty string instead of null and stamps both record dates;
        /// decimals and WorkInProgress keep their CLR defaults of zero and false, and DateCreated
        /// and DateLastAmendment stay null because they are not touched here.
        /// </summary>
        public void SetDefaultValues()
        {
            JobNumber = "";
            Phase = "";
            LineNumber = "";
            CostCode = "";
            FrameworkNumber = "";
            StockReference = "";
            Description = "";
            Memo = "";
            TimeCreated = "";
            UserCreated = "";
            UserLastAmendment = "";
            TimeLastAmendment = "";

            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // Status 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Copies the three key columns down so that a change to JobNumber, Phase or LineNumber on
        /// this record is carried to each loaded child batch detail before the save.
        /// </summary>
        internal override void PreSave(Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext context)
        {
            // IsLoaded is tested first, so no children are fetched just for this step; children
            // not yet loaded are left unchanged, and a null collection is skipped.
            if (context.Entry(this).Collection(p => p.CostingBatchDetails).IsLoaded && this.CostingBatchDetails != null)
            {
                foreach (var child in this.CostingBatchDetails)
                {
                    // Each child takes all three values, so after this loop every loaded child
                    // matches this record's current key even if it held a different one before.
                    child.JobNumber = JobNumber;
                    child.Phase = Phase;
                    child.LineNumber = LineNumber;
                }
            }
        }

        /// <summary>
        /// Replaces RecordId with whatever NewId returns; no check is made for an id already being
        /// set.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a builder bound to this record; nothing is copied until Into or
        /// AsCostingJobDetail is called, and the source values are read at that moment, so edits
        /// made in between are included. Example:
        /// record.CopyRecord().ExceptFields(Fields.JobNumber).AsCostingJobDetail() copies every
        /// listed column except JobNumber.
        /// </summary>
        public CostingJobDetail.CostingJobDetailCopyRecordRequest CopyRecord()
        {
            CostingJobDetail.CostingJobDetailCopyRecordRequest request;

            request = new CostingJobDetail.CostingJobDetailCopyRecordRequest(this);

            return request;
        }

        #endregion

        #region Database Fields

        /// <summary>
        /// Maximum Length=8
        /// </summary>
        [Column("jd_cstdoc")]
        [Display(Name = "Job")]
        public virtual  String JobNumber { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'JobNumber' instead.        /// Maximum Length=8     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual String _jd_cstdoc { get; set; }

        /// <summary>
        /// Maximum Length=8
        /// </summary>
        [Column("jd_phase")]
        [Display(Name = "Phase")]
        public virtual  String Phase { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'Phase' instead.        /// Maximum Length=8     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Phase' instead.", true)]
        public virtual String _jd_phase { get; set; }

        /// <summary>
        /// Maximum Length=60
        /// </summary>
        [Column("jd_line")]
        [Display(Name = "Line Number")]
        public virtual  String LineNumber { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'LineNumber' instead.        /// Maximum Length=60     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LineNumber' instead.", true)]
        public virtual String _jd_line { get; set; }

        /// <summary>
        /// Maximum Length=8
        /// </summary>
        [Column("jd_ccode")]
        [Display(Name = "Cost Code")]
        public virtual  String CostCode { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'CostCode' instead.        /// Maximum Length=8     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual String _jd_ccode { get; set; }

        /// <summary>
        /// Range parses both bounds as decimal and is inclusive, so a CostRate of 999 passes while
        /// 1000 or -100 fails with the shared message wherever DataAnnotations validation runs;
        /// nothing in this class checks it on assignment.
        /// </summary>
        [Column("jd_rate")]
        [Display(Name = "Cost Rate")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal CostRate { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'CostRate' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostRate' instead.", true)]
        public virtual Decimal _jd_rate { get; set; }

        /// <summary>
        /// Maximum Length=20
        /// </summary>
        [Column("jd_profile")]
        [Display(Name = "Framework")]
        public virtual  String FrameworkNumber { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'FrameworkNumber' instead.        /// Maximum Length=20     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FrameworkNumber' instead.", true)]
        public virtual String _jd_profile { get; set; }

        /// <summary>
        /// Maximum Length=20
        /// </summary>
        [Column("jd_stref")]
        [Display(Name = "Stock Reference")]
        public virtual  String StockReference { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'StockReference' instead.        /// Maximum Length=20     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual String _jd_stref { get; set; }

        /// <summary>
        /// Maximum Length=40
        /// </summary>
        [Column("jd_desc")]
        [Display(Name = "Description")]
        public virtual  String Description { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'Description' instead.        /// Maximum Length=40     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual String _jd_desc { get; set; }

        /// <summary>
        /// The upper bound 9999999999 has one digit more than the lower bound -999999999, so
        /// 9999999999 passes and -1000000000 fails; the same pair applies to the three quantity
        /// columns below.
        /// </summary>
        [Column("jd_profqty")]
        [Display(Name = "Framework Quantity")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal FrameworkQuantity { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'FrameworkQuantity' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FrameworkQuantity' instead.", true)]
        public virtual Decimal _jd_profqty { get; set; }

        /// <summary>
        /// Same bounds as FrameworkQuantity; no code here ties Quantity to BudgetQuantity or
        /// RevBudgetQuantity.
        /// </summary>
        [Column("jd_qty")]
        [Display(Name = "Quantity")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal Quantity { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'Quantity' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Quantity' instead.", true)]
        public virtual Decimal _jd_qty { get; set; }

        [Column("jd_qtybg")]
        [Display(Name = "Budget Qty")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal BudgetQuantity { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'BudgetQuantity' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BudgetQuantity' instead.", true)]
        public virtual Decimal _jd_qtybg { get; set; }

        [Column("jd_qtyrv")]
        [Display(Name = "Rev. Budget Qty")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal RevBudgetQuantity { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'RevBudgetQuantity' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RevBudgetQuantity' instead.", true)]
        public virtual Decimal _jd_qtyrv { get; set; }

        /// <summary>
        /// Cost columns have the widest range in the class, from -9999999999999 to 99999999999999,
        /// shared by CostUnit, BudgetCost and RevBudgetCost.
        /// </summary>
        [Column("jd_cstunit")]
        [Display(Name = "Cost/Unit")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal CostUnit { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'CostUnit' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostUnit' instead.", true)]
        public virtual Decimal _jd_cstunit { get; set; }

        [Column("jd_cstbg")]
        [Display(Name = "Budget Cost")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal BudgetCost { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'BudgetCost' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BudgetCost' instead.", true)]
        public virtual Decimal _jd_cstbg { get; set; }

        [Column("jd_cstrv")]
        [Display(Name = "Rev. Budget Cost")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal RevBudgetCost { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'RevBudgetCost' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RevBudgetCost' instead.", true)]
        public virtual Decimal _jd_cstrv { get; set; }

        /// <summary>
        /// Value and its budget columns allow -999999999999 to 9999999999999; no code here derives
        /// Value from Quantity and CostUnit, so each is stored exactly as set.
        /// </summary>
        [Column("jd_value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Value { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'Value' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual Decimal _jd_value { get; set; }

        [Column("jd_valbg")]
        [Display(Name = "Budget Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal BudgetValue { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'BudgetValue' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BudgetValue' instead.", true)]
        public virtual Decimal _jd_valbg { get; set; }

        [Column("jd_valrv")]
        [Display(Name = "Rev. Budget Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal RevBudgetValue { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'RevBudgetValue' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RevBudgetValue' instead.", true)]
        public virtual Decimal _jd_valrv { get; set; }

        /// <summary>
        /// A plain Boolean with no range; SetDefaultValues leaves it false.
        /// </summary>
        [Column("jd_wipr")]
        [Display(Name = "Work In Progress")]
        public virtual  Boolean WorkInProgress { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'WorkInProgress' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorkInProgress' instead.", true)]
        public virtual Boolean _jd_wipr { get; set; }

        /// <summary>
        /// Maximum Length=60
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual  String Memo { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'Memo' instead.        /// Maximum Length=60     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual String _sq_memo { get; set; }

        /// <summary>
        /// Nullable, unlike RecordCreationDate; it stays null unless set or copied, while the
        /// paired TimeCreated is defaulted to an empty string.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual  DateTime? DateCreated { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'DateCreated' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Maximum Length=12
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual  String TimeCreated { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'TimeCreated' instead.        /// Maximum Length=12     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual String _sq_crtime { get; set; }

        /// <summary>
        /// Maximum Length=25
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual  String UserCreated { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'UserCreated' instead.        /// Maximum Length=25     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual String _sq_cruser { get; set; }

        /// <summary>
        /// Nullable like DateCreated, and likewise left null by SetDefaultValues.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual  DateTime? DateLastAmendment { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'DateLastAmendment' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Maximum Length=25
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "User Last Amendment")]
        public virtual  String UserLastAmendment { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'UserLastAmendment' instead.        /// Maximum Length=25     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual String _sq_amuser { get; set; }

        /// <summary>
        /// Maximum Length=12
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual  String TimeLastAmendment { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'TimeLastAmendment' instead.        /// Maximum Length=12     
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual String _sq_amtime { get; set; }

        /// <summary>
        /// Allows -99999999999 to 999999999999, a narrower range than Value.
        /// </summary>
        [Column("jd_comitval")]
        [Display(Name = "Commitment Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual  Decimal CommitmentValue { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'CommitmentValue' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CommitmentValue' instead.", true)]
        public virtual Decimal _jd_comitval { get; set; }

        /// <summary>
        /// Required by OperaRequired and filled by SetDefaultValues; it is absent from Fields, so a
        /// copy keeps the target's own creation date rather than the source's.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual  DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'RecordCreationDate' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Also missing from Fields, so Into never copies it; SetDefaultValues sets it alongside
        /// RecordCreationDate.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual  DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'RecordLastModifiedDate' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as Int16; RecordStatusType maps 1, 2 and 3 to named states and anything else to
        /// UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual  Int16 RecordStatus { get; set; }

        /// <summary>
        /// This property is OBSOLETE. Use property 'RecordStatus' instead.
        /// 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        #endregion

        #region Related Entities - Collections

        /// <summary>
        /// Navigation collections have no entry in Fields, so copies never carry related rows; only
        /// CostingBatchDetails is touched by PreSave.
        /// </summary>
        [Display(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        [Display(Name = "Collection of Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

        [Display(Name = "Collection of PIR Lines Details")]
        public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

        [Display(Name = "Collection of Model Order Lines")]
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

        /// <summary>
        /// A second SOPTransaction collection, separate from SOPTransactions, so the same entity
        /// type is linked to this record through two distinct relationships.
        /// </summary>
        [Display(Name = "Collection of Purchase Job Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactionsPurchaseJobLineId { get; set; }

        #endregion

        #region Related Entities - Properties

        /// <summary>
        /// Single related entities; Into does not copy them, and nothing in this class changes
        /// CostCode, JobNumber or other columns when one of them is set.
        /// </summary>
        [Display(Name = "Cost Code Rate")]
        public virtual CostingCostCodeRate CostingCostCodeRate { get; set; }

        [Display(Name = "Job Header")]
        public virtual CostingJobHeader CostingJobHeader { get; set; }

        [Display(Name = "Framework")]
        public virtual CostingFramework CostingFramework { get; set; }

        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }

        #endregion

        #region Computed Database Fields

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These codes match the numbers the setter writes for Active and Deleted; code 3
                // has no setter branch.
                const short activeCode = 1;
                const short deletedCode = 2;
                const short transCode = 3;

                // Example: RecordStatus 2 returns Deleted, while 0 or 4 falls through to
                // UnknownType.
                if (RecordStatus == activeCode)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedCode)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transCode)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
                // RecordStatus unchanged, so the getter then still returns the earlier state.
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

        #endregion

        #region Copy Fluent Builder

        /// <summary>
        /// Holds the source record and two field lists; both lists start empty, and an empty
        /// include list makes every member of Fields eligible.
        /// </summary>
        public class CostingJobDetailCopyRecordRequest
        {
            /// <summary>
            /// Source of every copied value; it is read only when Into runs.
            /// </summary>
            private CostingJobDetail ParentEntity { get; set; }
            private CostingJobDetail TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingJobDetailCopyRecordRequest(CostingJobDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces rather than extends any earlier include list:
            /// WithFields(Fields.Value).WithFields(Fields.Memo) leaves only Memo. The first
            /// argument is required, so at least one field is named; it is appended after the
            /// params list, and order and duplicates do not matter because Into only tests
            /// membership.
            /// </summary>
            public CostingJobDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list; an excluded field is skipped even when it is
            /// also included, so WithFields(Fields.Value, Fields.Memo).ExceptFields(Fields.Memo)
            /// copies Value alone.
            /// </summary>
            public CostingJobDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes each selected column from the source onto template and leaves every other
            /// column of template as it was; a field is selected when it is not excluded and either
            /// no include list exists or it is listed. RecordCreationDate, RecordLastModifiedDate,
            /// RecordId, ParentContext and related entities are never copied.
            /// </summary>
            public void Into(CostingJobDetail template)
            {
                // Example: with IncludedFields empty and ExcludedFields holding only CostCode, all
                // 28 assignments below run except the CostCode one.
                if (!ExcludedFields.Contains(Fields.BudgetCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BudgetCost))) template.BudgetCost = ParentEntity.BudgetCost;
                if (!ExcludedFields.Contains(Fields.BudgetQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BudgetQuantity))) template.BudgetQuantity = ParentEntity.BudgetQuantity;
                if (!ExcludedFields.Contains(Fields.BudgetValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BudgetValue))) template.BudgetValue = ParentEntity.BudgetValue;
                if (!ExcludedFields.Contains(Fields.CommitmentValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommitmentValue))) template.CommitmentValue = ParentEntity.CommitmentValue;
                if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode))) template.CostCode = ParentEntity.CostCode;
                if (!ExcludedFields.Contains(Fields.CostRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostRate))) template.CostRate = ParentEntity.CostRate;
                if (!ExcludedFields.Contains(Fields.CostUnit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostUnit))) template.CostUnit = ParentEntity.CostUnit;
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.FrameworkNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FrameworkNumber))) template.FrameworkNumber = ParentEntity.FrameworkNumber;
                if (!ExcludedFields.Contains(Fields.FrameworkQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FrameworkQuantity))) template.FrameworkQuantity = ParentEntity.FrameworkQuantity;
                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(Fields.LineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumber))) template.LineNumber = ParentEntity.LineNumber;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase))) template.Phase = ParentEntity.Phase;
                if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity))) template.Quantity = ParentEntity.Quantity;
                // RecordStatus is copied as its raw Int16, so a Deleted or Transaction source
                // yields a target in that same state unless the field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RevBudgetCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevBudgetCost))) template.RevBudgetCost = ParentEntity.RevBudgetCost;
                if (!ExcludedFields.Contains(Fields.RevBudgetQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevBudgetQuantity))) template.RevBudgetQuantity = ParentEntity.RevBudgetQuantity;
                if (!ExcludedFields.Contains(Fields.RevBudgetValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevBudgetValue))) template.RevBudgetValue = ParentEntity.RevBudgetValue;
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))) template.StockReference = ParentEntity.StockReference;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment))) template.UserLastAmendment = ParentEntity.UserLastAmendment;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
                if (!ExcludedFields.Contains(Fields.WorkInProgress) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkInProgress))) template.WorkInProgress = ParentEntity.WorkInProgress;
            }
            /// <summary>
            /// Creates the target, then copies into it; which kind of target is made depends on
            /// whether the source is bound to a context.
            /// </summary>
            public CostingJobDetail AsCostingJobDetail()
            {
                CostingJobDetail template;

                // With a context, the new record comes from GetNewCostingJobDetail with
                // initialiseValues false and initialiseRecordId true, and the cast requires
                // ParentContext to be a CompanyDatabase. Without one, the bare constructor leaves
                // unselected strings null.
                if (this.ParentEntity.ParentContext != null)
                    template = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCostingJobDetail(initialiseValues: false, initialiseRecordId: true);
                else
                    template = new CostingJobDetail();

                // Copying after creation means selected columns overwrite whatever the new record
                // started with, while RecordId, absent from Fields, stays as the creation step
                // left it.
                this.Into(template);
                
                return template;
            }
        }

        /// <summary>
        /// Names the 28 columns the copy builder can select, one per assignment in Into; a column
        /// added to Into needs a member here too. Only membership is tested, so the implicit
        /// numeric values carry no meaning.
        /// </summary>
        public enum Fields
        {
            BudgetCost,
            BudgetQuantity,
            BudgetValue,
            CommitmentValue,
            CostCode,
            CostRate,
            CostUnit,
            DateCreated,
            DateLastAmendment,
            Description,
            FrameworkNumber,
            FrameworkQuantity,
            JobNumber,
            LineNumber,
            Memo,
            Phase,
            Quantity,
            RecordStatus,
            RevBudgetCost,
            RevBudgetQuantity,
            RevBudgetValue,
            StockReference,
            TimeCreated,
            TimeLastAmendment,
            UserCreated,
            UserLastAmendment,
            Value,
            WorkInProgress
        }

        #endregion

    }
}
