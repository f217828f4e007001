/*
 * Maps each row of the dmactcont table to a CRMContactActivity entity for Entity Framework Core.
 * Each row links one activity to one contact through the ActivityID and ContactID columns and also
 * carries Outlook entry and store identifiers. The CRMActivity and CRMContact navigations sit
 * beside those integer IDs, but no foreign key attribute in this class ties them together.
 */
namespace ZalreZa.OData.Company.Models {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    
    
    [Table("dmactcont")]
    [PrimaryKey("RecordId")]
    public class CRMContactActivity {
        
        /// <summary>
        /// Both [Key] and the class-level [PrimaryKey] name RecordId, so the id column is the key,
        /// while ActivityContactID is a separate plain column.
        /// </summary>
        [Key()]
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }
        
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        [Column("actcontid")]
        [Display(Name="ActivityContactID")]
        public virtual int ActivityContactID { get; set; }
        
        [Column("activid")]
        [Display(Name="ActivityID")]
        public virtual int ActivityID { get; set; }
        
        [Column("contid")]
        [Display(Name="ContactID")]
        public virtual int ContactID { get; set; }
        
        [Column("ctentryid")]
        [Display(Name="OutlookEntryID")]
        public virtual string OutlookEntryID { get; set; }
        
        [Column("ctstoreid")]
        [Display(Name="OutlookStoreID")]
        public virtual string OutlookStoreID { get; set; }
        
        /// <summary>
        /// This navigation is virtual, so a lazy-loading proxy can fill it if one is enabled;
        /// otherwise it is null until loaded, for example with Include.
        /// </summary>
        public virtual ZalreZa.OData.Company.Models.CRMActivity CRMActivity { get; set; }
        
        public virtual ZalreZa.OData.Company.Models.CRMContact CRMContact { get; set; }
    }
}
