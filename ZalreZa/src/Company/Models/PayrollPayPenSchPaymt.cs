/*
 * Maps one row of table wpnsc's child table wpnpy to an EF Core entity that links a pension scheme
 * code to a payment profile code, with audit fields, a status, a free-text comment and a reference
 * back to the scheme.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using Microsoft.EntityFrameworkCore;
    
    /// <summary>
    /// The composite key allows one row per pair, so a scheme with two payment profiles has two
    /// rows, and EF Core will not track two entities with the same pair.
    /// </summary>
    [Table("wpnpy")]
    [PrimaryKey("PensionSchemeCode", "PaymentProfCode")]

    public class PayrollPayPenSchPaymt {
        #region Primitive Properties
        
    	
    	/// <summary>
    	/// The id column is mapped but is not part of the key, so EF Core lookups such as Find take
    	/// the two codes rather than this value.
    	/// </summary>
    	[Column("id")]
    	[Display(Name = "RecordId")]
        public virtual int RecordId
        {
            get;
            set;
        }
        
    	
    	[Column("datecreated")]
    	[Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }
        
    	
    	[Column("datemodified")]
    	[Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }
        
    	
    	[Column("state")]
    	[Display(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }
        
    	
    	/// <summary>
    	/// Key order follows the PrimaryKey attribute: scheme code first, then payment profile
    	/// code, which is the order Find expects.
    	/// </summary>
    	[Column("wpn_code")]
    	[Display(Name = "PensionSchemeCode")]
        [Key]
        public virtual string PensionSchemeCode
        {
            get;
            set;
        }
        
    	
    	[Column("wpn_paycde")]
    	[Display(Name = "PaymentProfCode")]
        [Key]
        public virtual string PaymentProfCode
        {
            get;
            set;
        }
        
    	
    	[Column("wpn_comment")]
    	[Display(Name = "Comment")]
        public virtual string Comment
        {
            get;
            set;
        }
    	
        #endregion

         
        #region Navigation Properties
        
        /// <summary>
        /// Reference to the owning scheme; it pairs with that class's PayrollPayPenSchPaymts
        /// collection, and is null unless set, loaded or lazily filled through a proxy.
        /// </summary>
        public virtual PayrollPayPensionScheme PayrollPayPensionScheme
        {
            get;
            set;
        }
        
        #endregion

    }
}
