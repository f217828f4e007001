using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Object Name: StockParameter
    /// Aurora Table Name: cparm
    /// </summary>
    [Table("cparm")]
    [PrimaryKey("RecordId")]
    public class StockParameter
    {
        /// <summary>
        /// Database Column Name id
        /// Internal Autocounter Unique Integer
        /// RecordId
        /// </summary>
        [Column("id")]
		[Display ( Name = "RecordId" )]
		[Key]
        public virtual System.Int32 RecordId {get;set;}

        /// <summary>
        /// Database Column Name datecreated
        /// Created Time Date Time
        /// RecordCreationDate
        /// </summary>
        [Column("datecreated")]
		[Display ( Name = "RecordCreationDate" )]
        public virtual System.DateTime RecordCreationDate {get;set;}

        /// <summary>
        /// Database Column Name datemodified
        /// Modified Time Date Time
        /// RecordLastModifiedDate
        /// </summary>
        [Column("datemodified")]
		[Display ( Name = "RecordLastModifiedDate" )]
        public virtual System.DateTime RecordLastModifiedDate {get;set;}

        /// <summary>
        /// Database Column Name state
        /// Status 1 Short Integer
        /// RecordStatus
        /// </summary>
        [Column("state")]
		[Display ( Name = "RecordStatus" )]
        public virtual System.Int16 RecordStatus {get;set;}

        /// <summary>
        /// Database Column Name cp_grnref
        /// GoodsReceivedNote Char(10) Nullable
        /// GoodsReceivedNote
        /// </summary>
        [Column("cp_grnref")]
		[Display ( Name = "GoodsReceivedNote" )]
        public virtual System.String GoodsReceivedNote {get;set;}

        /// <summary>
        /// Database Column Name cp_track
        /// TrackStockHistory Bool Nullable
        /// TrackStockHistory
        /// </summary>
        [Column("cp_track")]
		[Display ( Name = "TrackStockHistory" )]
        public virtual System.Nullable<System.Boolean> TrackStockHistory {get;set;}

        /// <summary>
        /// Database Column Name cp_locflag
        /// UseMultiWarehouse Bool Nullable
        /// UseMultiWarehouse
        /// </summary>
        [Column("cp_locflag")]
		[Display ( Name = "UseMultiWarehouse" )]
        public virtual System.Nullable<System.Boolean> UseMultiWarehouse {get;set;}

        /// <summary>
        /// Database Column Name cp_rtvref
        /// ReturnToVendor Char(8) Nullable
        /// ReturnToVendor
        /// </summary>
        [Column("cp_rtvref")]
		[Display ( Name = "ReturnToVendor" )]
        public virtual System.String ReturnToVendor {get;set;}

        /// <summary>
        /// Database Column Name cp_defware
        /// DefLinkWarehouseReference Char(10) Nullable
        /// DefLinkWarehouseReference
        /// </summary>
        [Column("cp_defware")]
		[Display ( Name = "DefLinkWarehouseReference" )]
        public virtual System.String DefLinkWarehouseReference {get;set;}

        /// <summary>
        /// Database Column Name cp_keeptrc
        /// KeepTraceItems CurrencyNat Nullable
        /// KeepTraceItems
        /// </summary>
        [Column("cp_keeptrc")]
		[Display ( Name = "KeepTraceItems" )]
        public virtual System.Nullable<System.Decimal> KeepTraceItems {get;set;}

        /// <summary>
        /// Database Column Name cp_process
        /// SpecialProcess Char(10) Nullable
        /// SpecialProcess
        /// </summary>
        [Column("cp_process")]
		[Display ( Name = "SpecialProcess" )]
        public virtual System.String SpecialProcess {get;set;}

        /// <summary>
        /// Database Column Name cp_woref
        /// WorksOrderNumber Char(10) Nullable
        /// WorksOrderNumber
        /// </summary>
        [Column("cp_woref")]
		[Display ( Name = "WorksOrderNumber" )]
        public virtual System.String WorksOrderNumber {get;set;}

        /// <summary>
        /// Database Column Name cp_bomlev
        /// BomIssueLevel Short Integer Nullable
        /// BomIssueLevel
        /// </summary>
        [Column("cp_bomlev")]
		[Display ( Name = "BomIssueLevel" )]
        public virtual System.String BomIssueLevel {get;set;}

        /// <summary>
        /// Database Column Name _Calculation_enumdisplay_cparm_BomIssueLevelDisplayText
        /// BomIssueLevelDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_cparm_BomIssueLevelDisplayText")]
		[Display ( Name = "BomIssueLevelDisplayText" )]
        public virtual System.String BomIssueLevelDisplayText {get;set;}

        /// <summary>
        /// Database Column Name cp_bmisal
        /// BomIssueAlloc Short Integer Nullable
        /// BomIssueAlloc
        /// </summary>
        [Column("cp_bmisal")]
		[Display ( Name = "BomIssueAlloc" )]
        public virtual System.String BomIssueAlloc {get;set;}

        /// <summary>
        /// Database Column Name _Calculation_enumdisplay_cparm_BomIssueAllocDisplayText
        /// BomIssueAllocDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_cparm_BomIssueAllocDisplayText")]
		[Display ( Name = "BomIssueAllocDisplayText" )]
        public virtual System.String BomIssueAllocDisplayText {get;set;}

        /// <summary>
        /// Database Column Name cp_woprint
        /// PrintWorksOrder Bool Nullable
        /// PrintWorksOrder
        /// </summary>
        [Column("cp_woprint")]
		[Display ( Name = "PrintWorksOrder" )]
        public virtual System.Nullable<System.Boolean> PrintWorksOrder {get;set;}

        /// <summary>
        /// Database Column Name cp_bmjccst
        /// BomCostingCost CurrencyNat Nullable
        /// BomCostingCost
        /// </summary>
        [Column("cp_bmjccst")]
		[Display ( Name = "BomCostingCost" )]
        public virtual System.Nullable<System.Decimal> BomCostingCost {get;set;}

        /// <summary>
        /// Database Column Name _Calculation_enumdisplay_cparm_BomCostingCostDisplayText
        /// BomCostingCostDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_cparm_BomCostingCostDisplayText")]
		[Display ( Name = "BomCostingCostDisplayText" )]
        public virtual System.String BomCostingCostDisplayText {get;set;}

        /// <summary>
        /// Database Column Name cp_subwko
        /// SubWorksOrder Bool Nullable
        /// SubWorksOrder
        /// </summary>
        [Column("cp_subwko")]
		[Display ( Name = "SubWorksOrder" )]
        public virtual System.Nullable<System.Boolean> SubWorksOrder {get;set;}

        /// <summary>
        /// Database Column Name cp_frcgrn
        /// ForceQuarantineWarehouse Bool Nullable
        /// ForceQuarantineWarehouse
        /// </summary>
        [Column("cp_frcgrn")]
		[Display ( Name = "ForceQuarantineWarehouse" )]
        public virtual System.Nullable<System.Boolean> ForceQuarantineWarehouse {get;set;}

        /// <summary>
        /// Database Column Name cp_asgnrct
        /// PromptAssignment Short Integer Nullable
        /// PromptAssignment
        /// </summary>
        [Column("cp_asgnrct")]
		[Display ( Name = "PromptAssignment" )]
        public virtual System.Nullable<System.Decimal> PromptAssignment {get;set;}

        /// <summary>
        /// Database Column Name _Calculation_enumdisplay_cparm_PromptAssignmentDisplayText
        /// PromptAssignmentDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_cparm_PromptAssignmentDisplayText")]
		[Display ( Name = "PromptAssignmentDisplayText" )]
        public virtual System.String PromptAssignmentDisplayText {get;set;}

        /// <summary>
        /// Database Column Name cp_qrnrel
        /// AutoReleaseFromQuarantine Bool Nullable
        /// AutoReleaseFromQuarantine
        /// </summary>
        [Column("cp_qrnrel")]
		[Display ( Name = "AutoReleaseFromQuarantine" )]
        public virtual System.Nullable<System.Boolean> AutoReleaseFromQuarantine {get;set;}

        /// <summary>
        /// Database Column Name cp_showsp
        /// ShowSellingPrice Bool Nullable
        /// ShowSellingPrice
        /// </summary>
        [Column("cp_showsp")]
		[Display ( Name = "ShowSellingPrice" )]
        public virtual System.Nullable<System.Boolean> ShowSellingPrice {get;set;}

        /// <summary>
        /// Database Column Name cp_showqty
        /// ShowQuantity Bool Nullable
        /// ShowQuantity
        /// </summary>
        [Column("cp_showqty")]
		[Display ( Name = "ShowQuantity" )]
        public virtual System.Nullable<System.Boolean> ShowQuantity {get;set;}

        /// <summary>
        /// Database Column Name cp_showrf1
        /// ShowSearchReference1 Bool Nullable
        /// ShowSearchReference1
        /// </summary>
        [Column("cp_showrf1")]
		[Display ( Name = "ShowSearchReference1" )]
        public virtual System.Nullable<System.Boolean> ShowSearchReference1 {get;set;}

        /// <summary>
        /// Database Column Name cp_showrf2
        /// ShowSearchReference2 Bool Nullable
        /// ShowSearchReference2
        /// </summary>
        [Column("cp_showrf2")]
		[Display ( Name = "ShowSearchReference2" )]
        public virtual System.Nullable<System.Boolean> ShowSearchReference2 {get;set;}

        /// <summary>
        /// Database Column Name cp_incdormant
        /// IncludeDormantItems Bool Nullable
        /// IncludeDormantItems
        /// </summary>
        [Column("cp_incdormant")]
		[Display ( Name = "IncludeDormantItems" )]
        public virtual System.Nullable<System.Boolean> IncludeDormantItems {get;set;}

        /// <summary>
        /// Database Column Name cp_nlcoid
        /// StockNominalLink Char(10) Nullable  Chart. Use CNACNT Table with FNAMM and CN_NLC.
        /// StockNominalLink
        /// </summary>
        [Column("cp_nlcoid")]
		[Display ( Name = "StockNominalLink" )]
        public virtual System.String StockNominalLink {get;set;}

        /// <summary>
        /// Database Column Name cp_opawarn
        /// WarnIfPostingNonCurrent Bool Nullable
        /// WarnIfPostingNonCurrent
        /// </summary>
        [Column("cp_opawarn")]
		[Display ( Name = "WarnIfPostingNonCurrent" )]
        public virtual System.Nullable<System.Boolean> WarnIfPostingNonCurrent {get;set;}

        /// <summary>
        /// Database Column Name cp_takepr
        /// StocktakeProfileCode Char(10) Nullable Relationship
        /// StocktakeProfileCode
        /// </summary>
        [Column("cp_takepr")]
		[Display ( Name = "StocktakeProfileCode" )]
        public virtual System.String StocktakeProfileCode {get;set;}

        /// <summary>
        /// Database Column Name cp_wipvtrc
        /// WipValAtTraceCost Bool Nullable
        /// WipValAtTraceCost
        /// </summary>
        [Column("cp_wipvtrc")]
		[Display ( Name = "WipValAtTraceCost" )]
        public virtual System.Nullable<System.Boolean> WipValAtTraceCost {get;set;}

        /// <summary>
        /// Database Column Name cp_rtnwip
        /// ReturnsAtComponentWip Bool Nullable
        /// ReturnsAtComponentWip
        /// </summary>
        [Column("cp_rtnwip")]
		[Display ( Name = "ReturnsAtComponentWip" )]
        public virtual System.Nullable<System.Boolean> ReturnsAtComponentWip {get;set;}

		/// <summary>
		/// Navigation paired with StocktakeProfileCode, the column the schema notes mark as a
		/// relationship. The property is named StocktakeProfile while the type is StockTakeProfile,
		/// so keep the casing as is when writing OData expand paths. The navigation is virtual so
		/// Entity Framework Core can load it through a proxy or by Include. When
		/// StocktakeProfileCode is null, the navigation stays null.
		/// </summary>
		public virtual StockTakeProfile StocktakeProfile {get;set;}
    }
}
