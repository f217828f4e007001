/*
 * Maps rows of the seqpwxns table to an EF Core entity linking a service code to the users and
 * groups it notifies and to a system. UserList and GroupList are single string columns, so any
 * list inside them is held as text and must be split by whatever reads it.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.SystemData.Models {

    [Table("seqpwxns")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemPwxPssNotification
    {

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

        /// <summary>
        /// RecordStatus is a short whose values are not interpreted anywhere in this class.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set; }

        [Column("sw_service")]
        [Display(Name="PssServiceCode")]
        public virtual string PssServiceCode {get; set; }

        [Column("sw_users")]
        [Display(Name="UserList")]
        public virtual string UserList {get; set; }

        [Column("sw_groups")]
        [Display(Name="GroupList")]
        public virtual string GroupList {get; set; }

        [Column("sw_system")]
        [Display(Name="Opera3System")]
        public virtual string Opera3System {get; set; }

    }
}
