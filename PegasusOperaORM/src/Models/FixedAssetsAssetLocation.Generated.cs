/*
 * Maps one row of the "fasslc" table onto typed properties, and adds two lazily loaded links, to a
 * nominal cost centre and a nominal account, read through the parent context's
 * FixedAssetsToNominalCompany. Each link getter runs its query once and caches the result behind a
 * fetched flag. Each link setter marks the record as modified and fills the cache. PreSave then
 * writes the cached entities' codes back into CostCentreCode and NominalAccountCode. CopyRecord
 * starts a copy request: WithFields and ExceptFields choose columns, and Into or
 * AsFixedAssetsAssetLocation copies them onto another record.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Entity for one asset-location row. The Table attribute and GetDatabaseTableName hold the
    /// same literal, so the two must change together.
    /// </summary>
    [Table("fasslc")]
    [System.Diagnostics.DebuggerDisplay("FixedAssetsAssetLocation [AssetCode={AssetCode}, SubAssetCode={SubAssetCode}, LocationCode={LocationCode}, CostCentreCode={CostCentreCode}]")]
    public class FixedAssetsAssetLocation : CoreModelClass
    {
        public override string GetTableName() => GetDatabaseTableName();
        public static string GetDatabaseTableName() => "fasslc";

        /// <summary>
        /// Lists only the columns a copy request can copy. RecordCreationDate,
        /// RecordLastModifiedDate and RecordId are absent, so a copy never carries them over.
        /// </summary>
        public enum Fields
        {
            AssetCode,
            CostCentreCode,
            LocationCode,
            Memo,
            NominalAccountCode,
            OldNominalAccountCode,
            Quantity,
            RecordStatus,
            SubAssetCode,
            TemporaryWorkArea
        }
        /// <summary>
        /// Together with its flag, this caches the cost centre lookup. The flag separates "looked
        /// up and nothing found" (null, flag true) from "not yet looked up" (null, flag false), so
        /// a missing row is not queried again.
        /// </summary>
        NominalCostCentre __NominalCostCentre = null;
        Boolean __FetchedNominalCostCentre = false;

        NominalAccount __NominalAccount = null;
        Boolean __FetchedNominalAccount = false;

        public FixedAssetsAssetLocation() { }
        /// <summary>
        /// Either flag may be false. With both false, the record has only its context, and its
        /// strings stay null rather than empty.
        /// </summary>
        public FixedAssetsAssetLocation(Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// Strings start empty rather than null. Quantity and TemporaryWorkArea keep the decimal
        /// default of 0. RecordStatus 1 reads back as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            AssetCode = "";
            SubAssetCode = "";
            LocationCode = "";
            CostCentreCode = "";
            NominalAccountCode = "";
            OldNominalAccountCode = "";
            Memo = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Runs each copy only when its link was fetched or assigned and is non-null. Assigning
        /// null to a link therefore leaves the stored code as it was.
        /// </summary>
        internal override void PreSave(Core.CoreContext context)
        {
            if (__FetchedNominalCostCentre && __NominalCostCentre != null)
            {
                CostCentreCode = __NominalCostCentre.CostCentreCode;
            }
            if (__FetchedNominalAccount && __NominalAccount != null)
            {
                // Uses the same layout the NominalAccount getter reads back. ___InsertText is
                // called with start 0 and length 8 for the account's code, then start 8 and length
                // 4 for its cost centre.
                NominalAccountCode = ___InsertText(__NominalAccount.NominalAccountCode, NominalAccountCode, ___startPosition: 0, ___length: 8);
                NominalAccountCode = ___InsertText(__NominalAccount.CostCentreCode, NominalAccountCode, ___startPosition: 8, ___length: 4);
            }
        }

        public void SetNewRecordId() => RecordId = NewId();
        public FixedAssetsAssetLocationCopyRecordRequest CopyRecord() => new FixedAssetsAssetLocationCopyRecordRequest(this);

        #region Properties

        /// <summary>
        /// Database Column Name 'fs_asset'
        /// </summary>
        [Column("fs_asset")]
        [Display(Name = "Asset")]
        public virtual System.String AssetCode { get; set; }
        /// <summary>
        /// Obsolete with error set to true makes any use of this column-named alias a compile
        /// error. NotMapped keeps it out of the mapping. Every underscore-prefixed property below
        /// follows the same pattern.
        /// </summary>
        [Obsolete("Use property 'AssetCode' instead.", true)]
        [NotMapped]
        public virtual System.String _fs_asset { get; set; }

        /// <summary>
        /// Database Column Name 'fs_sub'
        /// </summary>
        [Column("fs_sub")]
        [Display(Name = "Sub Asset")]
        public virtual System.String SubAssetCode { get; set; }
        [Obsolete("Use property 'SubAssetCode' instead.", true)]
        [NotMapped]
        public virtual System.String _fs_sub { get; set; }

        /// <summary>
        /// Database Column Name 'fs_loc'
        /// </summary>
        [Column("fs_loc")]
        [Display(Name = "Location")]
        public virtual System.String LocationCode { get; set; }
        [Obsolete("Use property 'LocationCode' instead.", true)]
        [NotMapped]
        public virtual System.String _fs_loc { get; set; }

        /// <summary>
        /// Database Column Name 'fs_cntr'
        /// </summary>
        [Column("fs_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual System.String CostCentreCode { get; set; }
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        [NotMapped]
        public virtual System.String _fs_cntr { get; set; }

        /// <summary>
        /// Database Column Name 'fs_qty'
        /// </summary>
        [Column("fs_qty")]
        [Display(Name = "Quantity")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal Quantity { get; set; }
        [Obsolete("Use property 'Quantity' instead.", true)]
        [NotMapped]
        public virtual System.Decimal _fs_qty { get; set; }

        /// <summary>
        /// Database Column Name 'fs_nldp'
        /// </summary>
        [Column("fs_nldp")]
        [Display(Name = "Nominal Account")]
        public virtual System.String NominalAccountCode { get; set; }
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        [NotMapped]
        public virtual System.String _fs_nldp { get; set; }

        /// <summary>
        /// Database Column Name 'fs_oldnldp'
        /// </summary>
        [Column("fs_oldnldp")]
        [Display(Name = "Old Nominal Account")]
        public virtual System.String OldNominalAccountCode { get; set; }
        [Obsolete("Use property 'OldNominalAccountCode' instead.", true)]
        [NotMapped]
        public virtual System.String _fs_oldnldp { get; set; }

        /// <summary>
        /// Database Column Name 'fs_tmpwrk'
        /// </summary>
        [Column("fs_tmpwrk")]
        [Display(Name = "Temporary Work Area")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal TemporaryWorkArea { get; set; }
        [Obsolete("Use property 'TemporaryWorkArea' instead.", true)]
        [NotMapped]
        public virtual System.Decimal _fs_tmpwrk { get; set; }

        /// <summary>
        /// Database Column Name 'sq_memo'
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual System.String Memo { get; set; }
        [Obsolete("Use property 'Memo' instead.", true)]
        [NotMapped]
        public virtual System.String _sq_memo { get; set; }

        /// <summary>
        /// Database Column Name 'datecreated'
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Database Column Name 'datemodified'
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Database Column Name 'state'
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual System.Int16 _state { get; set; }
        /// <summary>
        /// Linked cost centre. No column backs it; its value reaches the row only through
        /// CostCentreCode in PreSave.
        /// </summary>
        [NotMapped]
        [Display(Name = "Cost Centre")]
        public virtual NominalCostCentre NominalCostCentre
        {
            get
            {
                // The lookup needs a parent context with a non-null FixedAssetsToNominalCompany.
                // Without one, the getter returns whatever is cached, which is null unless the
                // setter was used.
                if (__FetchedNominalCostCentre == false && ParentContext != null && (ParentContext as Company.Context.CompanyDatabase).FixedAssetsToNominalCompany != null)
                {
                    if (__NominalCostCentre == null)
                    {
                        var parentContext = (ParentContext as Company.Context.CompanyDatabase);
                        if (parentContext == null) throw new Exception("Unable to obtain parent context");
                        // Matches on the current CostCentreCode. FirstOrDefault yields null when
                        // no cost centre has that code, and the flag is still set, so later reads
                        // skip the query.
                        __NominalCostCentre = parentContext.FixedAssetsToNominalCompany.NominalCostCentres.Where(p => p.CostCentreCode == CostCentreCode).FirstOrDefault();
                        __FetchedNominalCostCentre = true;
                    }
                }
                return __NominalCostCentre;
            }
            set
            {
                // Assigning a link changes no mapped column. Switching an Unchanged entry to
                // Modified makes the record count as changed, so PreSave can copy the code in.
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;
                __FetchedNominalCostCentre = true;
                __NominalCostCentre = value;
            }
        }
        [NotMapped]
        [Display(Name = "Accounts (NL)")]
        public virtual NominalAccount NominalAccount
        {
            get
            {
                if (__FetchedNominalAccount == false && ParentContext != null && (ParentContext as Company.Context.CompanyDatabase).FixedAssetsToNominalCompany != null)
                {
                    if (__NominalAccount == null)
                    {
                        var parentContext = (ParentContext as Company.Context.CompanyDatabase);
                        if (parentContext == null) throw new Exception("Unable to obtain parent context");
                        // Splits the composite code. For "12345678AB01", the first eight
                        // characters "12345678" must match the account code and characters 8 to
                        // 11, "AB01", must match its cost centre.
                        __NominalAccount = parentContext.FixedAssetsToNominalCompany.NominalAccounts.Where(p => p.NominalAccountCode == NominalAccountCode.Substring(0, 8) && p.CostCentreCode == NominalAccountCode.Substring(8, 4)).FirstOrDefault();
                        __FetchedNominalAccount = true;
                    }
                }
                return __NominalAccount;
            }
            set
            {
                // Same dirty-marking as the cost centre setter. Setting the flag here stops a
                // later read from replacing the assigned account with a fresh query.
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;
                __FetchedNominalAccount = true;
                __NominalAccount = value;
            }
        }

        #region Intergration Properties

        /// <summary>
        /// Read-only view of the numeric RecordStatus as an enum. Computed lets the getter's logic
        /// be used inside LINQ queries, which is why it compares plain local constants.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var activeStatus = (short)1;
                var deletedStatus = (short)2;
                var transactionStatus = (short)3;

                // Only 1, 2 and 3 have names. Any other stored value, such as 0, reads as
                // UnknownType.
                if (RecordStatus == activeStatus) return RecordStatusTypes.Active;
                if (RecordStatus == deletedStatus) return RecordStatusTypes.Deleted;
                if (RecordStatus == transactionStatus) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Handles only Active and Deleted. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged.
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
        #endregion

        #region Copy Request

        /// <summary>
        /// Builder returned by CopyRecord. It holds the source record and the include and exclude
        /// lists, then writes the chosen columns onto a target.
        /// </summary>
        public class FixedAssetsAssetLocationCopyRecordRequest
        {
            FixedAssetsAssetLocation ParentEntity { get; set; }
            FixedAssetsAssetLocation TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every field is a candidate. Exclusions are checked first
            /// and win over inclusions.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public FixedAssetsAssetLocationCopyRecordRequest(FixedAssetsAssetLocation entity) => ParentEntity = entity;
            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The required first
            /// argument guarantees the list has at least one entry, so calling this always switches
            /// from "all fields" to an explicit list.
            /// </summary>
            public FixedAssetsAssetLocationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Also replaces any earlier exclude list. Chaining ExceptFields twice keeps only the
            /// second call's fields.
            /// </summary>
            public FixedAssetsAssetLocationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Supplied record will be updated with values from this record.
            /// </summary>
            /// <param name="template">The record that will be updated.</param>
            public void Into(FixedAssetsAssetLocation template)
            {
                // Copy each property using whitelisting, blacklisting
                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.AssetCode) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.AssetCode))
                )
                    template.AssetCode = ParentEntity.AssetCode;

                // Each block applies the same test. For example, WithFields(Memo,
                // Quantity).ExceptFields(Quantity) copies only Memo: Quantity is excluded, and
                // every field outside the list is skipped.
                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.CostCentreCode) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.CostCentreCode))
                )
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.LocationCode) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.LocationCode))
                )
                    template.LocationCode = ParentEntity.LocationCode;

                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.Memo) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.Memo))
                )
                    template.Memo = ParentEntity.Memo;

                // Copies the composite code string only. The source's cached NominalAccount and
                // NominalCostCentre are not copied, so the target looks them up again from its own
                // codes.
                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.NominalAccountCode) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.NominalAccountCode))
                )
                    template.NominalAccountCode = ParentEntity.NominalAccountCode;

                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.OldNominalAccountCode) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.OldNominalAccountCode))
                )
                    template.OldNominalAccountCode = ParentEntity.OldNominalAccountCode;

                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.Quantity) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.Quantity))
                )
                    template.Quantity = ParentEntity.Quantity;

                // Copies the raw status number as it is. Even an unrecognised value is copied,
                // rather than going through RecordStatusType.
                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.RecordStatus) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.RecordStatus))
                )
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.SubAssetCode) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.SubAssetCode))
                )
                    template.SubAssetCode = ParentEntity.SubAssetCode;

                // Last copyable field. The creation and modification dates are not in Fields, so
                // the target keeps its own.
                if (
                    !ExcludedFields.Contains(FixedAssetsAssetLocation.Fields.TemporaryWorkArea) &&
                    (IncludedFields.Count() == 0 || IncludedFields.Contains(FixedAssetsAssetLocation.Fields.TemporaryWorkArea))
                )
                    template.TemporaryWorkArea = ParentEntity.TemporaryWorkArea;
            }
            /// <summary>
            /// With a parent context, the new record comes from the context with initialiseValues
            /// false and initialiseRecordId true. Without one, the parameterless constructor sets
            /// neither defaults nor an id. In both cases, fields the request skips keep whatever
            /// the new record started with.
            /// </summary>
            public FixedAssetsAssetLocation AsFixedAssetsAssetLocation()
            {
                var result = ParentEntity.ParentContext != null ? (ParentEntity.ParentContext as Company.Context.CompanyDatabase).GetNewFixedAssetsAssetLocation(initialiseValues: false, initialiseRecordId: true) : new FixedAssetsAssetLocation();
                Into(result);
                return result;
            }
        }
        #endregion

    }
}
