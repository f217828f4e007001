using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Object Name: StockNameExtra
    /// Aurora Table Name: cnxtra
    /// Description: A table for holding extra details on StockCodes that ar not available on the policy system. For example, codes for landed costs types.
    /// </summary>
    [Table("cnxtra")]
    [PrimaryKey("RecordId")]
    public class StockNameExtra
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
        /// Database Column Name cnx_ref
        /// StockReference Char(30) Nullable
        /// StockReference
        /// </summary>
        [Column("cnx_ref")]
		[Display ( Name = "StockReference" )]
        public virtual System.String StockReference {get;set;}

        /// <summary>
        /// Database Column Name cnx_type
        /// RecordType CurrencyNat Nullable
        /// RecordType
        /// </summary>
        [Column("cnx_type")]
		[Display ( Name = "RecordType" )]
        public virtual System.Nullable<System.Decimal> RecordType {get;set;}

        /// <summary>
        /// Database Column Name cnx_code01
        /// LookupCode01 Char(20) Nullable
        /// LookupCode01
        /// </summary>
        [Column("cnx_code01")]
		[Display ( Name = "LookupCode01" )]
        public virtual System.String LookupCode01 {get;set;}

        /// <summary>
        /// Database Column Name cnx_val01
        /// RecordValue01 Decimal(10,2) Nullable
        /// RecordValue01
        /// </summary>
        [Column("cnx_val01")]
		[Display ( Name = "RecordValue01" )]
        public virtual System.Nullable<System.Decimal> RecordValue01 {get;set;}

        /// <summary>
        /// Database Column Name cnx_log01
        /// RecordFlag01 Bool Nullable
        /// RecordFlag01
        /// </summary>
        [Column("cnx_log01")]
		[Display ( Name = "RecordFlag01" )]
        public virtual System.Nullable<System.Boolean> RecordFlag01 {get;set;}

        /// <summary>
        /// Database Column Name cnx_mem01
        /// RecordMemo01 Memo(250) Nullable
        /// RecordMemo01
        /// </summary>
        [Column("cnx_mem01")]
		[Display ( Name = "RecordMemo01" )]
        public virtual System.String RecordMemo01 {get;set;}

        /// <summary>
        /// Database Column Name cnx_log02
        /// RecordFlag02 Bool Nullable
        /// RecordFlag02
        /// </summary>
        [Column("cnx_log02")]
		[Display ( Name = "RecordFlag02" )]
        public virtual System.Nullable<System.Boolean> RecordFlag02 {get;set;}

		/// <summary>
		/// Navigation to the landed-cost type. It is virtual so Entity Framework Core can supply it
		/// through a proxy or load it by Include. The join columns for this relationship are not
		/// set in this class.
		/// </summary>
		public virtual StockLandedCostType StockLandedCostType {get;set;}

		/// <summary>
		/// NotMapped makes Entity Framework Core ignore this property, so the Column name is never
		/// used to read or write it. The value stays null unless code sets it after the query.
		/// </summary>
		[Column("_Calculation_joinfield_cnxtra_StockLandedCostType_3b3457cbb7b545afb944cd3c3930a03b")]
		[Display ( Name = "_Calculation_joinfield_cnxtra_StockLandedCostType_3b3457cbb7b545afb944cd3c3930a03b" ) ]
		[NotMapped]
		 public virtual System.String _Calculation_joinfield_cnxtra_StockLandedCostType_3b3457cbb7b545afb944cd3c3930a03b {get;set;}

		/// <summary>
		/// Navigation to the full stock item. This row carries StockReference, and the table allows
		/// several rows per reference, told apart by RecordType. Treat the item as possibly missing
		/// when no relationship is configured for it.
		/// </summary>
		public virtual StockItem StockItem {get;set;}
    }
}
