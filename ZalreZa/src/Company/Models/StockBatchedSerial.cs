/*
 * Maps rows of the cbatse table to an EF Core entity keyed by the integer RecordId. Each row ties
 * a serial number to a stock reference, batch, warehouse and bin location. The stock reference and
 * batch number are plain strings with no navigation property, so loading a serial never brings in
 * its StockBatchNumber.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("cbatse")]
    [PrimaryKey("RecordId")]
    public class StockBatchedSerial
    {
        /// <summary>
        /// Both PrimaryKey("RecordId") and [Key] name this column. Unlike cbatch, the key is the
        /// integer id, so nothing in the key stops a serial value from repeating.
        /// </summary>
        [Key]
        [Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        [Column("ca_cnref"), Display(Name = "StockReference")]
        public virtual string StockReference { get; set; }

        [Column("ca_cubref"), Display(Name = "BatchNumber")]
        public virtual string BatchNumber { get; set; }

        [Column("ca_cusref"), Display(Name = "SerialNumberValue")]
        public virtual string SerialNumberValue { get; set; }

        [Column("ca_cwref"), Display(Name = "WarehouseReference")]
        public virtual string WarehouseReference { get; set; }

        [Column("ca_slotno"), Display(Name = "SuppliersLotNumber")]
        public virtual string SuppliersLotNumber { get; set; }

        [Column("ca_suppsn"), Display(Name = "SuppliersSerialNo")]
        public virtual string SuppliersSerialNo { get; set; }

        /// <summary>
        /// Nullable, so a row can hold no value as well as true or false.
        /// </summary>
        [Column("ca_relsed"), Display(Name = "ReleasedToStock")]
        public virtual bool? ReleasedToStock { get; set; }

        [Column("ca_loc"), Display(Name = "LocationBinNumber")]
        public virtual string LocationBinNumber { get; set; }       
    }
}
