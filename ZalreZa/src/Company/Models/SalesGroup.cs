/*
 * Maps each row of the swxsgrp table to a SalesGroup entity for EF Core, with RecordId as the
 * primary key and each property bound to a named column by its Column attribute. Every Display
 * name here equals its property name, so anything that reads Display metadata shows the same text
 * as the code.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    [Table("swxsgrp")]
    [PrimaryKey(nameof(RecordId))]
    public class SalesGroup
    {
        /// <summary>
        /// Key and PrimaryKey both name RecordId, so the two ways EF Core reads key metadata agree.
        /// </summary>
        [Column("id"), Display(Name = "RecordId"), Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("sz_group"), Display(Name = "PwxSalesGroupCode")]
        public virtual string PwxSalesGroupCode { get; set; }
        [Column("sz_desc"), Display(Name = "PwxSalesGroupDescription")]
        public virtual string PwxSalesGroupDescription { get; set; }
        [Column("pwxid"), Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }

    }
}
