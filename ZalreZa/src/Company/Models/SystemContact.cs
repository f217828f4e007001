using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    //zcontacts

    [Table("zcontacts")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemContact
    {
        ///<summary>
        /// Record Id
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]  
        public virtual int RecordId { get; set;}

        ///<summary>
        /// TAB0064R
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set;}

        ///<summary>
        /// TAB0064R
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set;}

        ///<summary>
        /// TAB0064R
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set;}

        ///<summary>
        /// text(2)
        /// </summary>
        [Column("zc_module")]
        [Display(Name = "Ledger")]
        public virtual string Ledger { get; set;}

        ///<summary>
        /// Calculated based on enumerated types
        /// </summary>
        [Column("_Calculation_enumdisplay_zcontacts_LedgerDisplayText")]
        [Display(Name = "LedgerDisplayText")]
        public virtual string LedgerDisplayText { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("zc_account")]
        [Display(Name = "AccountCode")]
        public virtual string AccountCode { get; set;}

        ///<summary>
        /// text(50)
        /// </summary>
        [Column("zc_contact")]
        [Display(Name = "Salutation")]
        public virtual string Salutation { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("zc_title")]
        [Display(Name = "Title")]
        public virtual string Title { get; set;}

        ///<summary>
        /// text(15)
        /// </summary>
        [Column("zc_fornam")]
        [Display(Name = "Forename")]
        public virtual string Forename { get; set;}

        ///<summary>
        /// text(30)
        /// </summary>
        [Column("zc_surname")]
        [Display(Name = "Surname")]
        public virtual string Surname { get; set;}

        ///<summary>
        /// dec(2,0)
        /// </summary>
        [Column("zc_optcont")]
        [Display(Name = "ContactOption")]
        public virtual decimal? ContactOption { get; set;}

        ///<summary>
        /// Calculated based on enumerated types
        /// </summary>
        [Column("_Calculation_enumdisplay_zcontacts_ContactOptionDisplayText")]
        [Display(Name = "ContactOptionDisplayText")]
        public virtual string ContactOptionDisplayText { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("zc_dob")]
        [Display(Name = "DateOfBirth")]
        public virtual DateTime? DateOfBirth { get; set;}

        ///<summary>
        /// yes/no(1)
        /// </summary>
        [Column("zc_allwph")]
        [Display(Name = "AllowPhone")]
        public virtual bool? AllowPhone { get; set;}

        ///<summary>
        /// phone(30)
        /// </summary>
        [Column("zc_phone")]
        [Display(Name = "Phone")]
        public virtual string Phone { get; set;}

        ///<summary>
        /// yes/no(1)
        /// </summary>
        [Column("zc_allwfax")]
        [Display(Name = "AllowFax")]
        public virtual bool? AllowFax { get; set;}

        ///<summary>
        /// phone(30)
        /// </summary>
        [Column("zc_fax")]
        [Display(Name = "Fax")]
        public virtual string Fax { get; set;}

        ///<summary>
        /// yes/no(1)
        /// </summary>
        [Column("zc_allwmob")]
        [Display(Name = "AllowMobile")]
        public virtual bool? AllowMobile { get; set;}

        ///<summary>
        /// phone(30)
        /// </summary>
        [Column("zc_mobile")]
        [Display(Name = "Mobile")]
        public virtual string Mobile { get; set;}

        ///<summary>
        /// yes/no(1)
        /// </summary>
        [Column("zc_allwmal")]
        [Display(Name = "AllowEmail")]
        public virtual bool? AllowEmail { get; set;}

        ///<summary>
        /// email(80)
        /// </summary>
        [Column("zc_email")]
        [Display(Name = "Email")]
        public virtual string Email { get; set;}

        ///<summary>
        /// text(30)
        /// </summary>
        [Column("zc_attr1")]
        [Display(Name = "Attribute1")]
        public virtual string Attribute1 { get; set;}

        ///<summary>
        /// text(30)
        /// </summary>
        [Column("zc_attr2")]
        [Display(Name = "Attribute2")]
        public virtual string Attribute2 { get; set;}

        ///<summary>
        /// text(30)
        /// </summary>
        [Column("zc_attr3")]
        [Display(Name = "Attribute3")]
        public virtual string Attribute3 { get; set;}

        ///<summary>
        /// text(30)
        /// </summary>
        [Column("zc_attr4")]
        [Display(Name = "Attribute4")]
        public virtual string Attribute4 { get; set;}

        ///<summary>
        /// text(30)
        /// </summary>
        [Column("zc_attr5")]
        [Display(Name = "Attribute5")]
        public virtual string Attribute5 { get; set;}

        ///<summary>
        /// text(30)
        /// </summary>
        [Column("zc_attr6")]
        [Display(Name = "Attribute6")]
        public virtual string Attribute6 { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("sq_user")]
        [Display(Name = "User")]
        public virtual string User { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("sq_date")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set;}

        ///<summary>
        /// text(8)
        /// </summary>
        [Column("sq_time")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "AmendedUser")]
        public virtual string AmendedUser { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendedCreationDate")]
        public virtual DateTime? AmendedCreationDate { get; set;}

        ///<summary>
        /// text(8)
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "AmendedCreationTime")]
        public virtual string AmendedCreationTime { get; set;}

        ///<summary>
        /// text(100)
        /// </summary>
        [Column("zc_pos")]
        [Display(Name = "Position")]
        public virtual string Position { get; set;}

        ///<summary>
        /// Link zcontacts - zsa
        /// </summary>
        public virtual ICollection<SalesCreditManagementDiaryAction> SalesCreditManagementDiaryActions { get; set;}

        ///<summary>
        /// Link zcontacts - zpa
        /// </summary>
        public virtual PurchaseAccount PurchaseAccountsPl { get; set;}

        ///<summary>
        /// Link zcontacts - zsa
        /// </summary>
        public virtual SalesAccount SalesAccountsSl { get; set;}
    }

}
