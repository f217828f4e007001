using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Object Name: StockItemMinimal
    /// Aurora Table Name: cname
    /// Description: A minimal StockItem entity containing only the StockReference and StockProfileCode fields for the carrier recon veification.
    /// </summary>
    [Table("cname")]
    [PrimaryKey("StockReference")]
    public class StockItemMinimal
    {
        /// <summary>
        /// Database Column Name cn_ref
        /// ItemCoding Char(30) Nullable  Unused. Hide.
        /// StockReference Char(30) Nullable  StockReference
        /// </summary>
        [Column("cn_ref")]
		[Display ( Name = "StockReference" )]
		[Key]
        public virtual System.String StockReference {get;set;}

        /// <summary>
        /// Database Column Name cn_fact
        /// CarriageCalcFactor Char(255) Nullable
        /// StockProfileCode
        /// </summary>
        [Column("cn_fact")]
		[Display ( Name = "StockProfileCode" )]
        public virtual System.String StockProfileCode {get;set;}

		/// <summary>
		/// Navigation to the stock profile, kept virtual so Entity Framework Core can attach it,
		/// for example through lazy-loading proxies when they are enabled. The entity key is
		/// StockReference, a nullable text column, so each row must hold a distinct, non-null value
		/// for the entity to be tracked.
		/// </summary>
		public virtual StockProfileMinimal StockProfileMinimal {get;set;}
    }
}
