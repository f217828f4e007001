/*
 * Maps rows of the wcontacts table to per-employee contact settings through Entity Framework Core,
 * keyed by the string EmployeeReference rather than by the id column. Besides two email addresses
 * it holds paired work and home flags for each kind of message, and a navigation to the related
 * PayrollEmployee.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("wcontacts")]
    [PrimaryKey("EmployeeReference")]
    public class PayrollEmployeeContact
    {
        /// <summary>
        /// Mapped to id but not the key, so EF Core does not use it for identity; two objects with
        /// equal RecordId but different EmployeeReference are tracked as different entities.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual Int32 RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// A string key is not generated by EF Core, so it must be set before adding an object, and
        /// tracking two objects with the same reference in one context throws.
        /// </summary>
        [Column("wcn_ref")]
        [Display(Name="EmployeeReference")]
        [Key]
        public virtual string EmployeeReference { get; set; }

        [Column("wcn_empay")]
        [Display(Name="EmailPayslipsIndicator")]
        public virtual bool? EmailPayslipsIndicator { get; set; }

        [Column("wcn_ework")]
        [Display(Name="WorkEmailAddress")]
        public virtual string WorkEmailAddress { get; set; }

        [Column("wcn_ehome")]
        [Display(Name="HomeEmailAddress")]
        public virtual string HomeEmailAddress { get; set; }

        /// <summary>
        /// Stored and read as given; this class performs no encryption or decryption itself.
        /// </summary>
        [Column("wcn_pswrd")]
        [Display(Name="PasswordEncrypted")]
        public virtual string PasswordEncrypted { get; set; }

        [Column("wcn_wrkpay")]
        [Display(Name="WorkEmailPayslipIndicator")]
        public virtual bool? WorkEmailPayslipIndicator { get; set; }

        [Column("wcn_hmepay")]
        [Display(Name="HomeEmailPayslipIndicator")]
        public virtual bool? HomeEmailPayslipIndicator { get; set; }

        [Column("wcn_wrkpwd")]
        [Display(Name="WorkEmailPasswordIndicator")]
        public virtual bool? WorkEmailPasswordIndicator { get; set; }

        [Column("wcn_hmepwd")]
        [Display(Name="HomeEmailPasswordIndicator")]
        public virtual bool? HomeEmailPasswordIndicator { get; set; }

        [Column("wcn_cnfdte")]
        [Display(Name="ConfirmationDate")]
        public virtual DateTime? ConfirmationDate { get; set; }

        [Column("pwxid")]
        [Display(Name="PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }

        [Column("wcn_pencom")]
        [Display(Name="EmailPensionCommsIndicator")]
        public virtual bool? EmailPensionCommsIndicator { get; set; }

        [Column("wcn_wrkpen")]
        [Display(Name="WorkEmailPensionCommsIndicator")]
        public virtual bool? WorkEmailPensionCommsIndicator { get; set; }

        [Column("wcn_hmepen")]
        [Display(Name="HomeEmailPensionCommsIndicator")]
        public virtual bool? HomeEmailPensionCommsIndicator { get; set; }

        /// <summary>
        /// Virtual so lazy-loading proxies can load it on first access; no foreign key is declared
        /// in this class, so the link comes from EF Core conventions or model configuration, and
        /// without Include or lazy loading it stays null.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }

    }

}
