/*
 * Maps one stock profile row of the "cfact" table to an entity, with one property per column. It
 * also sets default values for a new record and offers a fluent request that copies chosen columns
 * from one profile into another. A profile is built either bare or through the constructor that
 * attaches a CompanyDatabase and can also fill defaults and a new record id. CopyRecord starts a
 * copy request, WithFields and ExceptFields narrow which columns travel, and Into or
 * AsStockProfile applies them. Unmapped computed properties turn the raw status number and the
 * one-letter decimal/factor code into enum values and display text.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name in this attribute is repeated as a literal in GetTableName and
    /// GetDatabaseTableName, so renaming the table means changing all three places together.
    /// </summary>
    [Table("cfact")]
    [DebuggerDisplay("StockProfile [StockProfileCode={StockProfileCode}, Description={Description}]")]
    public class StockProfile : CoreModelClass
    {
        /// <summary>
        /// Instance hook for the base class that returns the same literal as the Table attribute.
        /// </summary>
        public override string GetTableName()
        {
            return "cfact";
        }
        /// <summary>
        /// Static counterpart for callers that need the table name without holding an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "cfact";
        }

        /// <summary>
        /// Leaves every property at its CLR default: strings null, decimals zero, booleans false,
        /// no ParentContext and no record id. AsStockProfile uses it when the source profile has no
        /// context.
        /// </summary>
        public StockProfile()
        {
        }

        /// <summary>
        /// ParentContext is always assigned first, then defaults, then the id. The two flags are
        /// independent, so (false, false) only attaches the context.
        /// </summary>
        public StockProfile(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Fills blank codes and texts, "D" decimal mode, two quantity and two price decimal
        /// places, average costing and stock item on, no selling-price uplift, issue price code
        /// "C", and status 1, which RecordStatusType reads as Active. Properties not listed here,
        /// such as Factor, SplitPack, Fifo, BatchTraceable or LastModified, keep whatever value
        /// they already hold.
        /// </summary>
        public void SetDefaultValues()
        {
            StockProfileCode = "";
            Description = "";
            UnitDescription = "";
            ForeignDecimalOrFactor = "D";
            QDecimalPlaces = 2M;
            PDecimalPlaces = 2M;
            AverageCost = true;
            StockItem = true;
            SpUpLift = 0.00M;
            DefaultIssuePrice = "C";
            StocktakeProfileCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any RecordId the profile already holds with the value from NewId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied here. The request keeps a reference to this profile and reads its
        /// values only when Into or AsStockProfile runs, so changes made to the source in between
        /// are included.
        /// </summary>
        public StockProfileCopyRecordRequest CopyRecord()
        {
            return new StockProfileCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source profile and two field lists. Both lists start empty, and an empty
        /// inclusion list means every field in Fields is copied.
        /// </summary>
        public class StockProfileCopyRecordRequest
        {
            /// <summary>
            /// The source of every copied value; Into reads it live rather than from a snapshot.
            /// </summary>
            private StockProfile ParentEntity { get; set; }

            private StockProfile TemplateSalesAccount { get; set; }

            /// <summary>
            /// Empty means no restriction; once filled, only the listed fields are eligible for
            /// copying.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Fields named here are never copied, even when they also appear in IncludedFields.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockProfileCopyRecordRequest(StockProfile entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The required first parameter guarantees at least one field. The list is rebuilt on
            /// every call, so a second WithFields replaces the first instead of adding to it.
            /// Duplicates and order do not matter because Into only tests membership.
            /// </summary>
            public StockProfileCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Works like WithFields for exclusions and also replaces any earlier list. Exclusion
            /// wins: WithFields(Description, Factor).ExceptFields(Factor) copies only Description.
            /// </summary>
            public StockProfileCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each of the 22 Fields members has one test: copy when not excluded and either the
            /// inclusion list is empty or it contains the field. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate and the navigation properties have no Fields member, so the
            /// target keeps its own values. A null target fails at the first field that passes its
            /// test.
            /// </summary>
            public void Into(StockProfile template)
            {
                if (!ExcludedFields.Contains(Fields.AverageCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AverageCost)))
                    template.AverageCost = ParentEntity.AverageCost;
                if (!ExcludedFields.Contains(Fields.BatchTraceable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchTraceable)))
                    template.BatchTraceable = ParentEntity.BatchTraceable;
                if (!ExcludedFields.Contains(Fields.DefaultIssuePrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultIssuePrice)))
                    template.DefaultIssuePrice = ParentEntity.DefaultIssuePrice;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Factor)))
                    template.Factor = ParentEntity.Factor;
                if (!ExcludedFields.Contains(Fields.Fifo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Fifo)))
                    template.Fifo = ParentEntity.Fifo;
                if (!ExcludedFields.Contains(Fields.FifoAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FifoAdjustment)))
                    template.FifoAdjustment = ParentEntity.FifoAdjustment;
                if (!ExcludedFields.Contains(Fields.ForeignDecimalOrFactor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalOrFactor)))
                    template.ForeignDecimalOrFactor = ParentEntity.ForeignDecimalOrFactor;
                if (!ExcludedFields.Contains(Fields.IssueQuantityDefault) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IssueQuantityDefault)))
                    template.IssueQuantityDefault = ParentEntity.IssueQuantityDefault;
                if (!ExcludedFields.Contains(Fields.LabourItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LabourItem)))
                    template.LabourItem = ParentEntity.LabourItem;
                // LastModified is copied, but RecordLastModifiedDate, which SetDefaultValues
                // fills, is not.
                if (!ExcludedFields.Contains(Fields.LastModified) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastModified)))
                    template.LastModified = ParentEntity.LastModified;
                if (!ExcludedFields.Contains(Fields.PDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PDecimalPlaces)))
                    template.PDecimalPlaces = ParentEntity.PDecimalPlaces;
                if (!ExcludedFields.Contains(Fields.QDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QDecimalPlaces)))
                    template.QDecimalPlaces = ParentEntity.QDecimalPlaces;
                // RecordStatus is copied too, so copying from a profile with status 2 gives a
                // target whose RecordStatusType reads Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SerialTraceable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SerialTraceable)))
                    template.SerialTraceable = ParentEntity.SerialTraceable;
                if (!ExcludedFields.Contains(Fields.SplitPack) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SplitPack)))
                    template.SplitPack = ParentEntity.SplitPack;
                if (!ExcludedFields.Contains(Fields.SplitPackSurcharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SplitPackSurcharge)))
                    template.SplitPackSurcharge = ParentEntity.SplitPackSurcharge;
                if (!ExcludedFields.Contains(Fields.SpUpLift) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpUpLift)))
                    template.SpUpLift = ParentEntity.SpUpLift;
                if (!ExcludedFields.Contains(Fields.StockItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockItem)))
                    template.StockItem = ParentEntity.StockItem;
                // The code is copied by default, so a plain CopyRecord().AsStockProfile() gives a
                // second profile with the same StockProfileCode. Exclude this field or set the
                // code afterwards when the copy needs its own.
                if (!ExcludedFields.Contains(Fields.StockProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockProfileCode)))
                    template.StockProfileCode = ParentEntity.StockProfileCode;
                if (!ExcludedFields.Contains(Fields.StocktakeProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StocktakeProfileCode)))
                    template.StocktakeProfileCode = ParentEntity.StocktakeProfileCode;
                if (!ExcludedFields.Contains(Fields.UnitDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnitDescription)))
                    template.UnitDescription = ParentEntity.UnitDescription;
            }

            /// <summary>
            /// Builds the target and then fills it through Into, so inclusion and exclusion work
            /// exactly as they do for Into.
            /// </summary>
            public StockProfile AsStockProfile()
            {
                StockProfile template;

                // A source attached to a context gets its target from that context's
                // GetNewStockProfile(false, true). A detached source gets a bare instance with no
                // context, defaults or id, and any field left out of the copy keeps its CLR
                // default there.
                if (!(ParentEntity.ParentContext is null))
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockProfile(false, true);
                else
                    template = new StockProfile();

                Into(template);
                return template;
            }
        }

        /// <summary>
        /// One member per copyable property. A new member also needs a matching test in Into;
        /// without it, WithFields and ExceptFields accept the member but no value ever moves.
        /// </summary>
        public enum Fields
        {
            AverageCost,
            BatchTraceable,
            DefaultIssuePrice,
            Description,
            Factor,
            Fifo,
            FifoAdjustment,
            ForeignDecimalOrFactor,
            IssueQuantityDefault,
            LabourItem,
            LastModified,
            PDecimalPlaces,
            QDecimalPlaces,
            RecordStatus,
            SerialTraceable,
            SplitPack,
            SplitPackSurcharge,
            SpUpLift,
            StockItem,
            StockProfileCode,
            StocktakeProfileCode,
            UnitDescription
        }



        /// <summary>
        /// Required text column that identifies the profile; SetDefaultValues leaves it as "" for
        /// the caller to fill.
        /// </summary>
        [Column("cf_code")]
        [Display(Name = "Profile Code")]
        [OperaRequired(ErrorMessage = "Profile Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string StockProfileCode { get; set; }

        /// <summary>
        /// NotMapped keeps this alias out of the table mapping, and Obsolete with error set to true
        /// makes any reference a compile-time error that names the property to use. Every
        /// underscore-prefixed property below follows the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockProfileCode' instead.", true)]
        public virtual string _cf_code { get; set; }

        [Column("cf_name")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _cf_name { get; set; }

        /// <summary>
        /// Limited to -99999 to 999999 by validation; neither SetDefaultValues nor the constructors
        /// set it, so a new profile holds zero unless assigned.
        /// </summary>
        [Column("cf_factor")]
        [Display(Name = "Factor")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Factor { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Factor' instead.", true)]
        public virtual decimal _cf_factor { get; set; }

        [Column("cf_desc")]
        [Display(Name = "Unit Description")]
        public virtual string UnitDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UnitDescription' instead.", true)]
        public virtual string _cf_desc { get; set; }

        /// <summary>
        /// Expected to hold "D" or "F". The two computed properties below turn any other value,
        /// including null, into Unknown or empty text.
        /// </summary>
        [Column("cf_factdp")]
        [Display(Name = "F.Decimal or Factor")]
        public virtual string ForeignDecimalOrFactor { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignDecimalOrFactor' instead.", true)]
        public virtual string _cf_factdp { get; set; }

        [Column("cf_split")]
        [Display(Name = "Split Pack")]
        public virtual bool SplitPack { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SplitPack' instead.", true)]
        public virtual bool _cf_split { get; set; }

        /// <summary>
        /// Quantity decimal places, limited to 0 to 9 by validation; new records default to 2.
        /// </summary>
        [Column("cf_dps")]
        [Display(Name = "Q.Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QDecimalPlaces { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QDecimalPlaces' instead.", true)]
        public virtual decimal _cf_dps { get; set; }

        /// <summary>
        /// Stored in cf_uplift but copied under the SplitPackSurcharge field. It is separate from
        /// SpUpLift, which maps to cf_sellupl.
        /// </summary>
        [Column("cf_uplift")]
        [Display(Name = "Split Pack Surcharge")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SplitPackSurcharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SplitPackSurcharge' instead.", true)]
        public virtual decimal _cf_uplift { get; set; }

        /// <summary>
        /// Price decimal places, also limited to 0 to 9 by validation and defaulting to 2.
        /// </summary>
        [Column("cf_selldps")]
        [Display(Name = "P.Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PDecimalPlaces { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PDecimalPlaces' instead.", true)]
        public virtual decimal _cf_selldps { get; set; }

        [Column("cf_fifo")]
        [Display(Name = "FIFO")]
        public virtual bool Fifo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Fifo' instead.", true)]
        public virtual bool _cf_fifo { get; set; }

        [Column("cf_aver")]
        [Display(Name = "Average Cost")]
        public virtual bool AverageCost { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AverageCost' instead.", true)]
        public virtual bool _cf_aver { get; set; }

        [Column("cf_stock")]
        [Display(Name = "Stock Item")]
        public virtual bool StockItem { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockItem' instead.", true)]
        public virtual bool _cf_stock { get; set; }

        [Column("cf_sellupl")]
        [Display(Name = "SP.Up Lift")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpUpLift { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpUpLift' instead.", true)]
        public virtual decimal _cf_sellupl { get; set; }

        /// <summary>
        /// Allows the widest range in the class, -99999999 to 999999999.
        /// </summary>
        [Column("cf_isqty")]
        [Display(Name = "Issue Qty Default")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal IssueQuantityDefault { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IssueQuantityDefault' instead.", true)]
        public virtual decimal _cf_isqty { get; set; }

        /// <summary>
        /// Nullable, unlike RecordCreationDate and RecordLastModifiedDate, which are required.
        /// </summary>
        [Column("cf_moddate")]
        [Display(Name = "Last Modified")]
        public virtual DateTime? LastModified { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LastModified' instead.", true)]
        public virtual DateTime? _cf_moddate { get; set; }

        /// <summary>
        /// SetDefaultValues sets this to "C".
        /// </summary>
        [Column("cf_dfprice")]
        [Display(Name = "Default Issue Price")]
        public virtual string DefaultIssuePrice { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DefaultIssuePrice' instead.", true)]
        public virtual string _cf_dfprice { get; set; }

        [Column("cf_batch")]
        [Display(Name = "Batch Traceable")]
        public virtual bool BatchTraceable { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BatchTraceable' instead.", true)]
        public virtual bool _cf_batch { get; set; }

        [Column("cf_serial")]
        [Display(Name = "Serial Traceable")]
        public virtual bool SerialTraceable { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SerialTraceable' instead.", true)]
        public virtual bool _cf_serial { get; set; }

        [Column("cf_labour")]
        [Display(Name = "Labour Item")]
        public virtual bool LabourItem { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LabourItem' instead.", true)]
        public virtual bool _cf_labour { get; set; }

        /// <summary>
        /// Foreign key value behind the StocktakeProfile navigation property; defaults to "".
        /// </summary>
        [Column("cf_takepr")]
        [Display(Name = "Stocktake Profile")]
        public virtual string StocktakeProfileCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StocktakeProfileCode' instead.", true)]
        public virtual string _cf_takepr { get; set; }

        [Column("cf_adjfifo")]
        [Display(Name = "FIFO Adjustment")]
        public virtual bool FifoAdjustment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FifoAdjustment' instead.", true)]
        public virtual bool _cf_adjfifo { get; set; }


        /// <summary>
        /// Required; SetDefaultValues fills it from Now(), and Into never copies it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// Required; SetDefaultValues fills it from its own Now() call, and Into never copies it.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// Raw status number, which RecordStatusType reads as 1 Active, 2 Deleted or 3 Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        /// <summary>
        /// Navigation collections and the stocktake profile reference below have no Fields member,
        /// so a copied profile never shares or duplicates them.
        /// </summary>
        [Display(Name = "Collection of Names (Stk)s")]
        public virtual ICollection<StockItem> StockItems { get; set; }

        [Display(Name = "Collection of Supplier Products")]
        public virtual ICollection<POPSupplierProduct> POPSupplierProducts { get; set; }

        [Display(Name = "Stock Take Profile")]
        public virtual StockTakeProfile StocktakeProfile { get; set; }



        /// <summary>
        /// Unmapped view of RecordStatus for use in code.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Any number other than 1, 2 or 3, including the zero of a bare instance, reads as
            // UnknownType.
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;

                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;

            }
            // Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
            // leaves it as it was, so reading the property back returns the earlier type.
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
        /// Unmapped enum view of ForeignDecimalOrFactor for use in code.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "F.Decimal or Factor")]
        public StockProfileForeignDecimalOrFactorEnums ForeignDecimalOrFactorEnum
        {
            get
            {
                // The string comparison is exact and case-sensitive, so "d" or null reads as
                // Unknown.
                if (ForeignDecimalOrFactor == "D")
                    return StockProfileForeignDecimalOrFactorEnums.Decimal;
                else if (ForeignDecimalOrFactor == "F")
                    return StockProfileForeignDecimalOrFactorEnums.Factor;
                else
                    return StockProfileForeignDecimalOrFactorEnums.Unknown;
            }
            set
            {
                // Assigning Unknown matches no case and leaves the stored letter unchanged.
                switch (value)
                {
                    case StockProfileForeignDecimalOrFactorEnums.Factor:
                        ForeignDecimalOrFactor = "F";
                        break;
                    case StockProfileForeignDecimalOrFactorEnums.Decimal:
                        ForeignDecimalOrFactor = "D";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only text for display. It gives "Decimal" for "D", "Factor" for "F", and an empty
        /// string for anything else, including null.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "F.Decimal or Factor")]
        public virtual string ForeignDecimalOrFactorDisplayText
        {
            get
            {
                if (ForeignDecimalOrFactor == "D")
                    return "Decimal";
                else if (ForeignDecimalOrFactor == "F")
                    return "Factor";
                else
                    return "";
            }
        }
    }
}
