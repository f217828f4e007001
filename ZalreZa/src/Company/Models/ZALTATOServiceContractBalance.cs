/*
 * Maps the dmcbal table to ZALTATOServiceContractBalance, an EF Core entity keyed by the integer
 * id column. Each row holds one balance for a contract id, made up of a balance type, a date
 * window, a purchase-order value, free call and hour counts, and a rounding interval.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("dmcbal")]
    [PrimaryKey(nameof(RecordId))]
    
    public class ZALTATOServiceContractBalance
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId {get; set;}
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate {get; set;}
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate {get; set;}
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus {get; set;}
        /// <summary>
        /// A nullable plain integer with no navigation, so the contract must be joined explicitly
        /// and a balance row may exist with no contract set.
        /// </summary>
        [Column("servid")]
        [Display(Name = "dmcbalContractId")]
        public virtual int? dmcbalContractId {get; set;}
        [Column("baltype")]
        [Display(Name = "BalanceType")]
        public virtual string BalanceType {get; set;}
        /// <summary>
        /// Both dates are nullable and are not checked against each other, so code reading the
        /// window must handle either bound being absent.
        /// </summary>
        [Column("startdate")]
        [Display(Name = "dmcbalStartDate")]
        public virtual DateTime? dmcbalStartDate {get; set;}
        [Column("enddate")]
        [Display(Name = "dmcbalEndDate")]
        public virtual DateTime? dmcbalEndDate {get; set;}
        [Column("resetbal")]
        [Display(Name = "ResetBalanceAtEndDate")]
        public virtual bool? ResetBalanceAtEndDate {get; set;}
        [Column("reference")]
        [Display(Name = "dmcbalCustomerReference")]
        public virtual string dmcbalCustomerReference {get; set;}
        [Column("poval")]
        [Display(Name = "PurchaseOrderValue")]
        public virtual decimal? PurchaseOrderValue {get; set;}
        /// <summary>
        /// The counts are decimals, so fractional values such as 1.5 hours can be held; nothing in
        /// this class deducts from them.
        /// </summary>
        [Column("callcount")]
        [Display(Name = "FreeCallCount")]
        public virtual decimal? FreeCallCount {get; set;}
        [Column("hourcount")]
        [Display(Name = "FreeHourCount")]
        public virtual decimal? FreeHourCount {get; set;}
        [Column("roundmins")]
        [Display(Name = "MinutesToRoundTo")]
        public virtual decimal? MinutesToRoundTo {get; set;}
        [Column("cnotes")]
        [Display(Name = "dmcbalNotes")]
        public virtual string dmcbalNotes {get; set;}

        
    }
}
