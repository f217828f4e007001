/*
 * Maps rows of the seqpeopl table to an EF Core entity for a person record: name, postal address,
 * phone and email contacts, and role flags. Every property is a plain column mapping with no
 * validation attributes, so formats of postcodes, phone numbers or emails are not enforced by this
 * class.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.SystemData.Models {

    [Table("seqpeopl")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemPeopleTable
    {

        /// <summary>
        /// Both [Key] and the class-level [PrimaryKey] name RecordId; keep them in step. By EF Core
        /// convention this int key is store-generated on insert.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate {get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate {get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set; }

        [Column("pe_ref")]
        [Display(Name="Reference")]
        public virtual string Reference {get; set; }

        [Column("pe_title")]
        [Display(Name="Title")]
        public virtual string Title {get; set; }

        [Column("pe_surnam")]
        [Display(Name="Surname")]
        public virtual string Surname {get; set; }

        [Column("pe_fstnam")]
        [Display(Name="ForenameS")]
        public virtual string ForenameS {get; set; }

        /// <summary>
        /// The address is four free-text line columns plus PostCode. Each is a separate string that
        /// may be null, so no line can be assumed filled.
        /// </summary>
        [Column("pe_addr1")]
        [Display(Name="AddressLine1")]
        public virtual string AddressLine1 {get; set; }

        [Column("pe_addr2")]
        [Display(Name="AddressLine2")]
        public virtual string AddressLine2 {get; set; }

        [Column("pe_addr3")]
        [Display(Name="AddressLine3")]
        public virtual string AddressLine3 {get; set; }

        [Column("pe_addr4")]
        [Display(Name="AddressLine4")]
        public virtual string AddressLine4 {get; set; }

        [Column("pe_pstcde")]
        [Display(Name="PostCode")]
        public virtual string PostCode {get; set; }

        /// <summary>
        /// Comments maps sq_memo. Apart from the shared record columns and sysid, it is the only
        /// column here without the pe_ prefix.
        /// </summary>
        [Column("sq_memo")]
        [Display(Name="Comments")]
        public virtual string Comments {get; set; }

        [Column("pe_phone")]
        [Display(Name="Telephone")]
        public virtual string Telephone {get; set; }

        [Column("pe_fax")]
        [Display(Name="Fax")]
        public virtual string Fax {get; set; }

        [Column("pe_mobile")]
        [Display(Name="Mobile")]
        public virtual string Mobile {get; set; }

        [Column("pe_email")]
        [Display(Name="Email")]
        public virtual string Email {get; set; }

        /// <summary>
        /// The three role flags are bool?, so each can be true, false or null, and null must be
        /// handled apart from false. Nothing here stops one person holding several roles at once.
        /// </summary>
        [Column("pe_emp")]
        [Display(Name="Employee")]
        public virtual bool? Employee {get; set; }

        [Column("pe_subc")]
        [Display(Name="SubContracter")]
        public virtual bool? SubContracter {get; set; }

        [Column("pe_projl")]
        [Display(Name="ProjectLeader")]
        public virtual bool? ProjectLeader {get; set; }

        [Column("sysid")]
        [Display(Name="SystemId")]
        public virtual string SystemId {get; set; }

    }
}
