using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Object Name: StockRTVHeader
    /// Aurora Table Name: crhead
    /// </summary>
    [Table("crhead")]
    [PrimaryKey("RtvReference")]
    public class StockRTVHeader
    {
        /// <summary>
        /// Database Column Name id
        /// Internal Autocounter Unique Integer
        /// RecordId
        /// </summary>
        [Column("id")]
		[Display ( Name = "RecordId" )]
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
        /// Database Column Name rh_ref
        /// RtvReference Char(10) Nullable
        /// RtvReference
        /// </summary>
        [Column("rh_ref")]
		[Display ( Name = "RtvReference" )]
		[Key]
        public virtual System.String RtvReference {get;set;}

        /// <summary>
        /// Database Column Name rh_status
        /// Status Char(1) Nullable
        /// Status
        /// </summary>
        [Column("rh_status")]
		[Display ( Name = "Status" )]
        public virtual System.String Status {get;set;}

        /// <summary>
        /// Database Column Name rh_dcref
        /// CarrierReference Char(10) Nullable
        /// CarrierReference
        /// </summary>
        [Column("rh_dcref")]
		[Display ( Name = "CarrierReference" )]
        public virtual System.String CarrierReference {get;set;}

        /// <summary>
        /// Database Column Name rh_account
        /// PurchaseAccountCode Char(10) Nullable
        /// PurchaseAccountCode
        /// </summary>
        [Column("rh_account")]
		[Display ( Name = "PurchaseAccountCode" )]
        public virtual System.String PurchaseAccountCode {get;set;}

        /// <summary>
        /// Database Column Name rh_date
        /// DeliveryDate Date Nullable
        /// DeliveryDate
        /// </summary>
        [Column("rh_date")]
		[Display ( Name = "DeliveryDate" )]
        public virtual System.Nullable<System.DateTime> DeliveryDate {get;set;}

        /// <summary>
        /// Database Column Name rh_time
        /// DeliveryTime Char(5) Nullable
        /// DeliveryTime
        /// </summary>
        [Column("rh_time")]
		[Display ( Name = "DeliveryTime" )]
        public virtual System.String DeliveryTime {get;set;}

        /// <summary>
        /// Database Column Name rh_delchg
        /// DeliveryCharge Decimal(10,2) Nullable
        /// DeliveryCharge
        /// </summary>
        [Column("rh_delchg")]
		[Display ( Name = "DeliveryCharge" )]
        public virtual System.Nullable<System.Decimal> DeliveryCharge {get;set;}

        /// <summary>
        /// Database Column Name rh_vat
        /// DeliveryVat Decimal(10,2) Nullable
        /// DeliveryVat
        /// </summary>
        [Column("rh_vat")]
		[Display ( Name = "DeliveryVat" )]
        public virtual System.Nullable<System.Decimal> DeliveryVat {get;set;}

        /// <summary>
        /// Database Column Name rh_user
        /// ReceiversUserId Char(20) Nullable
        /// ReceiversUserId
        /// </summary>
        [Column("rh_user")]
		[Display ( Name = "ReceiversUserId" )]
        public virtual System.String ReceiversUserId {get;set;}

        /// <summary>
        /// Database Column Name rh_dref
        /// DeliveryReference Char(10) Nullable
        /// DeliveryReference
        /// </summary>
        [Column("rh_dref")]
		[Display ( Name = "DeliveryReference" )]
        public virtual System.String DeliveryReference {get;set;}

        /// <summary>
        /// Database Column Name sq_crdate
        /// DateCreated Date Nullable
        /// DateCreated
        /// </summary>
        [Column("sq_crdate")]
		[Display ( Name = "DateCreated" )]
        public virtual System.Nullable<System.DateTime> DateCreated {get;set;}

        /// <summary>
        /// Database Column Name sq_crtime
        /// TimeCreated Char(5) Nullable
        /// TimeCreated
        /// </summary>
        [Column("sq_crtime")]
		[Display ( Name = "TimeCreated" )]
        public virtual System.String TimeCreated {get;set;}

        /// <summary>
        /// Database Column Name sq_cruser
        /// UserCreated Char(15) Nullable
        /// UserCreated
        /// </summary>
        [Column("sq_cruser")]
		[Display ( Name = "UserCreated" )]
        public virtual System.String UserCreated {get;set;}

        /// <summary>
        /// Database Column Name sq_amdate
        /// DateLastAmendment Date Nullable
        /// DateLastAmendment
        /// </summary>
        [Column("sq_amdate")]
		[Display ( Name = "DateLastAmendment" )]
        public virtual System.Nullable<System.DateTime> DateLastAmendment {get;set;}

        /// <summary>
        /// Database Column Name sq_amtime
        /// TimeLastAmendment Char(5) Nullable
        /// TimeLastAmendment
        /// </summary>
        [Column("sq_amtime")]
		[Display ( Name = "TimeLastAmendment" )]
        public virtual System.String TimeLastAmendment {get;set;}

        /// <summary>
        /// Database Column Name sq_amuser
        /// UserLastAmended Char(15) Nullable
        /// UserLastAmended
        /// </summary>
        [Column("sq_amuser")]
		[Display ( Name = "UserLastAmended" )]
        public virtual System.String UserLastAmended {get;set;}

        /// <summary>
        /// Database Column Name sq_memo
        /// Comments List(250) Nullable
        /// Comments
        /// </summary>
        [Column("sq_memo")]
		[Display ( Name = "Comments" )]
        public virtual System.String Comments {get;set;}

		/// <summary>
		/// Navigation paired with PurchaseAccountCode. The entity is keyed on RtvReference rather
		/// than the RecordId autocounter, so a header without a reference cannot be tracked.
		/// </summary>
		public virtual PurchaseAccount PurchaseAccount {get;set;}
		/// <summary>
		/// Navigation paired with CarrierReference. It is named Carrier rather than after its type,
		/// and OData expand queries must use this name.
		/// </summary>
		public virtual StockCarrier Carrier {get;set;}
		/// <summary>
		/// Return lines belonging to this header. They relate to the header's key, RtvReference, so
		/// changing the key changes how lines are matched. The collection can be null when the
		/// lines are not loaded or included.
		/// </summary>
		public virtual ICollection<StockRTVLine> StockRTVLines {get;set;}
    }
}
