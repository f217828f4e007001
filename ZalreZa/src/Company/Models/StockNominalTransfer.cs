using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Object Name: StockNominalTransfer
    /// Aurora Table Name: cnoml
    /// </summary>
    [Table("cnoml")]
    [PrimaryKey("RecordId")]
    public class StockNominalTransfer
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
        /// Database Column Name cx_nacnt
        /// NominalAccountCode Char(10) Nullable
        /// NominalAccountCode
        /// </summary>
        [Column("cx_nacnt")]
		[Display ( Name = "NominalAccountCode" )]
        public virtual System.String NominalAccountCode {get;set;}

        /// <summary>
        /// Database Column Name cx_ncntr
        /// CostCentreCode Char(10) Nullable
        /// CostCentreCode
        /// </summary>
        [Column("cx_ncntr")]
		[Display ( Name = "CostCentreCode" )]
        public virtual System.String CostCentreCode {get;set;}

        /// <summary>
        /// Database Column Name cx_type
        /// StockType Char(1) Nullable
        /// StockType
        /// </summary>
        [Column("cx_type")]
		[Display ( Name = "StockType" )]
        public virtual System.String StockType {get;set;}

        /// <summary>
        /// Database Column Name _Calculation_enumdisplay_cnoml_StockTypeDisplayText
        /// StockTypeDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_cnoml_StockTypeDisplayText")]
		[Display ( Name = "StockTypeDisplayText" )]
        public virtual System.String StockTypeDisplayText {get;set;}

        /// <summary>
        /// Database Column Name cx_date
        /// StockTranDate Date Nullable
        /// StockTranDate
        /// </summary>
        [Column("cx_date")]
		[Display ( Name = "StockTranDate" )]
        public virtual System.Nullable<System.DateTime> StockTranDate {get;set;}

        /// <summary>
        /// Database Column Name cx_value
        /// Value Decimal(10,2) Nullable
        /// Value
        /// </summary>
        [Column("cx_value")]
		[Display ( Name = "Value" )]
        public virtual System.Nullable<System.Decimal> Value {get;set;}

        /// <summary>
        /// Database Column Name cx_tref
        /// Reference Char(15) Nullable
        /// Reference
        /// </summary>
        [Column("cx_tref")]
		[Display ( Name = "Reference" )]
        public virtual System.String Reference {get;set;}

        /// <summary>
        /// Database Column Name cx_comment
        /// Comment Char(100) Nullable
        /// Comment
        /// </summary>
        [Column("cx_comment")]
		[Display ( Name = "Comment" )]
        public virtual System.String Comment {get;set;}

        /// <summary>
        /// Database Column Name cx_done
        /// Transferred Char(1) Nullable
        /// Transferred
        /// </summary>
        [Column("cx_done")]
		[Display ( Name = "Transferred" )]
        public virtual System.String Transferred {get;set;}

        /// <summary>
        /// Database Column Name _Calculation_enumdisplay_cnoml_TransferredDisplayText
        /// TransferredDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_cnoml_TransferredDisplayText")]
		[Display ( Name = "TransferredDisplayText" )]
        public virtual System.String TransferredDisplayText {get;set;}

        /// <summary>
        /// Database Column Name cx_srcco
        /// SourceCompany Char(10) Nullable
        /// SourceCompany
        /// </summary>
        [Column("cx_srcco")]
		[Display ( Name = "SourceCompany" )]
        public virtual System.String SourceCompany {get;set;}

        /// <summary>
        /// Database Column Name cx_cdesc
        /// ItemDescription Char(40) Nullable
        /// ItemDescription
        /// </summary>
        [Column("cx_cdesc")]
		[Display ( Name = "ItemDescription" )]
        public virtual System.String ItemDescription {get;set;}

        /// <summary>
        /// Database Column Name cx_unique
        /// UniqueId Decimal(4,0) Nullable
        /// UniqueId
        /// </summary>
        [Column("cx_unique")]
		[Display ( Name = "UniqueId" )]
        public virtual System.String UniqueId {get;set;}

        /// <summary>
        /// Database Column Name cx_jrnl
        /// JournalNumber CurrencyNat Nullable
        /// JournalNumber
        /// </summary>
        [Column("cx_jrnl")]
		[Display ( Name = "JournalNumber" )]
        public virtual System.Nullable<System.Decimal> JournalNumber {get;set;}

        /// <summary>
        /// Database Column Name cx_tranid
        /// TransactionId Dec19 Nullable
        /// TransactionId
        /// </summary>
        [Column("cx_tranid")]
		[Display ( Name = "TransactionId" )]
        public virtual System.String TransactionId {get;set;}

        /// <summary>
        /// Database Column Name cx_project
        /// NominalProjectCode Char(10) Nullable
        /// NominalProjectCode
        /// </summary>
        [Column("cx_project")]
		[Display ( Name = "NominalProjectCode" )]
        public virtual System.String NominalProjectCode {get;set;}

        /// <summary>
        /// Database Column Name cx_job
        /// NominalDepartmentCode Char(10) Nullable
        /// NominalDepartmentCode
        /// </summary>
        [Column("cx_job")]
		[Display ( Name = "NominalDepartmentCode" )]
        public virtual System.String NominalDepartmentCode {get;set;}

        /// <summary>
        /// Database Column Name cx_mtype
        /// MovementType Char(30) Nullable
        /// MovementType
        /// </summary>
        [Column("cx_mtype")]
		[Display ( Name = "MovementType" )]
        public virtual System.String MovementType {get;set;}

        /// <summary>
        /// Database Column Name cx_nlpdate
        /// NominalLedgerPostingDate Date Nullable
        /// NominalLedgerPostingDate
        /// </summary>
        [Column("cx_nlpdate")]
		[Display ( Name = "NominalLedgerPostingDate" )]
        public virtual System.Nullable<System.DateTime> NominalLedgerPostingDate {get;set;}
    }
}
