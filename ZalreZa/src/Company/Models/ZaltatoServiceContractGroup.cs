/*
 * Maps the dmsgroup table to an EF Core entity that holds a group's code, descriptions, notes,
 * four contract address lines, post code and two site names, plus integer ids for a contact, an
 * owner and a creator. The ids are plain nullable integers with no navigation properties, so
 * related rows must be loaded by separate queries. The row carries two date pairs: the
 * non-nullable datecreated/datemodified and the nullable createdon/changedon.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmsgroup")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
    public class ZaltatoServiceContractGroup
    {
        /// <summary>
        /// By EF Core convention a single Int32 key is generated on add, so a new group left at
        /// RecordId 0 gets its id from the database on save.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual Int32 RecordId { get; set; }

        /// <summary>
        /// Non-nullable, and nothing here marks it as database-generated. A new entity saved
        /// without setting it writes DateTime.MinValue, and a NULL in the column cannot be read
        /// into this property.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        [Column("sgroupid")]
        [Display(Name="dmsgroupItem")]
        public virtual Int32? dmsgroupItem { get; set; }

        [Column("groupcode")]
        [Display(Name="dmsgroupCode")]
        public virtual String dmsgroupCode { get; set; }

        [Column("groupdesc")]
        [Display(Name="dmsgroupDescription")]
        public virtual String dmsgroupDescription { get; set; }

        [Column("groupnotes")]
        [Display(Name="ServiceGroupNotes")]
        public virtual String ServiceGroupNotes { get; set; }

        [Column("contrdesc")]
        [Display(Name="dmsgroupContractDescription")]
        public virtual String dmsgroupContractDescription { get; set; }

        /// <summary>
        /// The four address lines and the post code are independent strings. No attribute limits
        /// their length or makes them required, so only the database column constrains them.
        /// </summary>
        [Column("contradd1")]
        [Display(Name="ContractAddressLine1")]
        public virtual String ContractAddressLine1 { get; set; }

        [Column("contradd2")]
        [Display(Name="ContractAddressLine2")]
        public virtual String ContractAddressLine2 { get; set; }

        [Column("contradd3")]
        [Display(Name="ContractAddressLine3")]
        public virtual String ContractAddressLine3 { get; set; }

        [Column("contradd4")]
        [Display(Name="ContractAddressLine4")]
        public virtual String ContractAddressLine4 { get; set; }

        [Column("contrpcode")]
        [Display(Name="ContractPostCode")]
        public virtual String ContractPostCode { get; set; }

        [Column("contrsite1")]
        [Display(Name="ContractSiteName1")]
        public virtual String ContractSiteName1 { get; set; }

        [Column("contrsite2")]
        [Display(Name="ContractSiteName2")]
        public virtual String ContractSiteName2 { get; set; }

        [Column("contid")]
        [Display(Name="dmsgroupContactId")]
        public virtual Int32? dmsgroupContactId { get; set; }

        [Column("ownerid")]
        [Display(Name="dmsgroupOwnerId")]
        public virtual Int32? dmsgroupOwnerId { get; set; }

        [Column("createdid")]
        [Display(Name="dmsgroupCreatedId")]
        public virtual Int32? dmsgroupCreatedId { get; set; }

        [Column("createdon")]
        [Display(Name="dmsgroupCreatedOn")]
        public virtual DateTime? dmsgroupCreatedOn { get; set; }

        [Column("changedon")]
        [Display(Name="dmsgroupChangedOn")]
        public virtual DateTime? dmsgroupChangedOn { get; set; }

        [Column("servarea")]
        [Display(Name="dmsgroupServiceArea")]
        public virtual String dmsgroupServiceArea { get; set; }
    }
}
