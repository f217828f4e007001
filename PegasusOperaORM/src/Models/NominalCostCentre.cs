/*
 * Maps one row of the ncntr table to a NominalCostCentre. It holds the code, description, external
 * code, credit-budget flag and record bookkeeping columns, plus the NominalAccounts collection on
 * the one-to-many side. PreSave pushes the centre's code down to any accounts already loaded.
 * CopyRecord works as in NominalCalendarHeader: WithFields or ExceptFields choose which Fields
 * members Into copies, and AsNominalCostCentre fills a newly created centre. RecordStatusType
 * translates the numeric state column.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;
using System;
using System.Linq;

using DelegateDecompiler;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("ncntr")]
    [DebuggerDisplay("NominalCostCentre [CostCentreCode={CostCentreCode}, Description={Description}]")]
    public class NominalCostCentre : CoreModelClass
    {
        /// <summary>
        /// The same name appears in the Table attribute and in both methods, so a rename must
        /// change all three.
        /// </summary>
        public override string GetTableName() => "ncntr";
        public static string GetDatabaseTableName() => "ncntr";

        /// <summary>
        /// Leaves strings null, CreditBudget false, RecordStatus 0 (UnknownType) and
        /// NominalAccounts null, with no ParentContext.
        /// </summary>
        public NominalCostCentre() { }
        /// <summary>
        /// ParentContext is stored before the default and id steps. Whether it is set later decides
        /// how AsNominalCostCentre creates copies.
        /// </summary>
        public NominalCostCentre(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// CostCentreCode and Description are required columns but start here as empty strings.
        /// CreditBudget stays false and NominalAccounts is not touched. State 1 reads back as
        /// Active.
        /// </summary>
        public void SetDefaultValues()
        {
            CostCentreCode = "";
            Description = "";
            ExternalCostCentre = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        /// <summary>
        /// The IsLoaded test comes first and &amp;&amp; short-circuits, so an unloaded collection
        /// is never read here, and only accounts already in memory are updated. Example: after
        /// CostCentreCode changes from "A" to "B", calling PreSave with NominalAccounts loaded sets
        /// each loaded account's CostCentreCode to "B". Accounts that were not loaded are not
        /// changed by this method.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (context.Entry(this).Collection(p => p.NominalAccounts).IsLoaded && NominalAccounts != null)
                foreach (var item in NominalAccounts)
                {
                    item.CostCentreCode = CostCentreCode;

                }
        }
        /// <summary>
        /// Replaces any RecordId already set with the result of NewId.
        /// </summary>
        public void SetNewRecordId() => RecordId = NewId();

        /// <summary>
        /// Each call returns a request with empty filters, so an unfiltered copy takes all five
        /// Fields members.
        /// </summary>
        public NominalCostCentreCopyRecordRequest CopyRecord() => new NominalCostCentreCopyRecordRequest(this);

        public class NominalCostCentreCopyRecordRequest
        {
            private NominalCostCentre ParentEntity { get; set; }
            private NominalCostCentre TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields means no restriction. Exclusion wins when a member appears
            /// in both lists.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public NominalCostCentreCopyRecordRequest(NominalCostCentre entity) => ParentEntity = entity;

            /// <summary>
            /// Replaces any earlier inclusion list, and the required first argument goes after the
            /// params. Example: WithFields(Description, CostCentreCode) gives [CostCentreCode,
            /// Description].
            /// </summary>
            public NominalCostCentreCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Replaces any earlier exclusion list in the same way.
            /// </summary>
            public NominalCostCentreCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Copies scalar columns only. NominalAccounts, RecordId and the two record dates are
            /// never copied, so the target keeps its own accounts and key. Example:
            /// ExceptFields(CostCentreCode) copies the other four members and leaves the target's
            /// code as it was.
            /// </summary>
            public void Into(NominalCostCentre template)
            {
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.CreditBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditBudget))) template.CreditBudget = ParentEntity.CreditBudget;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.ExternalCostCentre) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExternalCostCentre))) template.ExternalCostCentre = ParentEntity.ExternalCostCentre;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }
            /// <summary>
            /// Uses the CompanyDatabase factory, called with false and true, when the source has a
            /// ParentContext. Otherwise it uses a bare instance whose uncopied fields stay null,
            /// false or zero.
            /// </summary>
            public NominalCostCentre AsNominalCostCentre()
            {
                NominalCostCentre nominalCostCentre;
                if (ParentEntity.ParentContext != null) nominalCostCentre = ((CompanyDatabase) ParentEntity.ParentContext).GetNewNominalCostCentre(false, true);
                else nominalCostCentre = new NominalCostCentre();

                Into(nominalCostCentre);
                return nominalCostCentre;
            }
        }
        /// <summary>
        /// Adding a copyable column needs a member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            CostCentreCode,
            CreditBudget,
            Description,
            ExternalCostCentre,
            RecordStatus,
        }


        /// <summary>
        /// NC_CNTR
        /// </summary>
        [Column("nc_cntr"), Display(Name = "Cost Centre"), OperaRequired(ErrorMessage = "Cost Centre must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string CostCentreCode { get; set; }

        /// <summary>
        /// These NotMapped underscore aliases are never stored. Because Obsolete is marked as an
        /// error, any use of them fails to compile.
        /// </summary>
        [NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _nc_cntr { get; set; }

        /// <summary>
        /// NC_DESC
        /// </summary>
        [Column("nc_desc"), Display(Name = "Description"), OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [NotMapped, Obsolete("Use property 'Description' instead.", true)]
        public virtual string _nc_desc { get; set; }

        /// <summary>
        /// NC_EXTCODE
        /// </summary>
        [Column("nc_extcode"), Display(Name = "External Cost Centre")]
        public virtual string ExternalCostCentre { get; set; }

        [NotMapped, Obsolete("Use property 'ExternalCostCentre' instead.", true)]
        public virtual string _nc_extcode { get; set; }

        /// <summary>
        /// NC_CRBUDG
        /// </summary>
        [Column("nc_crbudg"), Display(Name = "Credit Budget")]
        public virtual bool CreditBudget { get; set; }

        [NotMapped, Obsolete("Use property 'CreditBudget' instead.", true)]
        public virtual bool _nc_crbudg { get; set; }

        /// <summary>
        /// DATECREATED
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// DATEMODIFIED
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// STATE
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// ONE-TO-MANY: NominalCostCentre.NominalAccounts -> NominalAccount
        /// </summary>
        [Display(Name = "Collection of Accounts (NL)s")]
        public virtual ICollection<NominalAccount> NominalAccounts { get; set; }

        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // zeroValue is 1, oneValue 2 and twoValue 3. State 1 gives Active, 2 gives
                // Deleted, 3 gives Transaction, and any other value gives UnknownType.
                var zeroValue = (short)1;
                var oneValue = (short)2;
                var twoValue = (short)3;

                if (RecordStatus == zeroValue) { return RecordStatusTypes.Active; }
                else if (RecordStatus == oneValue) { return RecordStatusTypes.Deleted; }
                else if (RecordStatus == twoValue) { return RecordStatusTypes.Transaction; }
                else { return RecordStatusTypes.UnknownType; }
            }
            set
            {
                // Only Active (1) and Deleted (2) are written. Any other value leaves RecordStatus
                // as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    default:
                        break;
                }
            }
        } //END property RecordStatusType

    } //END class NominalCostCentre

}
