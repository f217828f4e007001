/*
 * Maps the dmaddr table to CRMContactAddress, an EF Core entity keyed by the integer addrid
 * column. It holds address lines, postcode, site name, and region, territory and service area
 * codes for a company. It links up to one CRMCompany through a reference navigation and down to
 * the contacts at the address through a collection navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("dmaddr")]
    [PrimaryKey(nameof(AddressID))]
    
    public class CRMContactAddress
    {
        [Column("id")]
        [Display(Name = "RecordId")]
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
        [Column("ldelivery")]
        [Display(Name = "IsSalesLedgerDeliveryAccount")]
        public virtual bool? IsSalesLedgerDeliveryAccount {get; set;}
        [Column("dm_region")]
        [Display(Name = "RegionCode")]
        public virtual string RegionCode {get; set;}
        [Column("dm_terrtry")]
        [Display(Name = "TerritoryCode")]
        public virtual string TerritoryCode {get; set;}
        /// <summary>
        /// As a single integer key, AddressID is treated by EF Core convention as generated by the
        /// database on insert, unless the model configures it otherwise.
        /// </summary>
        [Column("addrid")]
        [Display(Name = "AddressID")]
        [Key]
        public virtual int AddressID {get; set;}
        /// <summary>
        /// Non-nullable, so every address row must carry a company id; a NULL here would make
        /// materialization fail.
        /// </summary>
        [Column("compid")]
        [Display(Name = "CompanyID")]
        public virtual int CompanyID {get; set;}
        [Column("address1")]
        [Display(Name = "AddressLine1")]
        public virtual string AddressLine1 {get; set;}
        [Column("address2")]
        [Display(Name = "AddressLine2")]
        public virtual string AddressLine2 {get; set;}
        [Column("address3")]
        [Display(Name = "AddressLine3")]
        public virtual string AddressLine3 {get; set;}
        [Column("address4")]
        [Display(Name = "AddressLine4")]
        public virtual string AddressLine4 {get; set;}
        [Column("postcode")]
        [Display(Name = "PostCode")]
        public virtual string PostCode {get; set;}
        /// <summary>
        /// CompanyName and CompanyReference are read from dmaddr itself, not through the CRMCompany
        /// navigation, so nothing here keeps them in line with that company's own record.
        /// </summary>
        [Column("comp_name")]
        [Display(Name = "CompanyName")]
        public virtual string CompanyName {get; set;}
        [Column("comp_no")]
        [Display(Name = "CompanyReference")]
        public virtual string CompanyReference {get; set;}
        [Column("site_name")]
        [Display(Name = "SiteName")]
        public virtual string SiteName {get; set;}
        [Column("servarea")]
        [Display(Name = "ServiceAreaCode")]
        public virtual string ServiceAreaCode {get; set;}
        [Column("priorty")]
        [Display(Name = "BillingPriority")]
        public virtual string BillingPriority {get; set;}

        
        /// <summary>
        /// Null unless the related company is loaded with Include, already tracked in the same
        /// context, or loaded lazily through the virtual property.
        /// </summary>
        public virtual CRMCompany CRMCompany  { get; set; }

        
        public virtual ICollection<CRMContact> CRMContacts  { get; set; }
    }
}
