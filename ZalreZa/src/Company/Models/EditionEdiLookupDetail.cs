using System;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
		/// <summary>
		/// Lookups Maintenance
		/// </summary>
		[Table("ldetl")]
		[PrimaryKey("RecordId")]

		    public class EditionEdiLookupDetail
			{
                /// <summary>
                /// Record Id
                /// </summary>

                [Display(Name="RecordId")]

                [Key]
                [Column("id")]
                public virtual int RecordId { get; set; }

                /// <summary>
                /// Date Created
                /// </summary>

                [Display(Name="RecordCreationDate")]

                [Column("datecreated")]
                public virtual System.DateTime RecordCreationDate { get; set; }

                /// <summary>
                /// Date Last Modified
                /// </summary>

                [Display(Name="RecordLastModifiedDate")]

                [Column("datemodified")]
                public virtual System.DateTime RecordLastModifiedDate { get; set; }

                /// <summary>
                /// Record Status (Obsolete)
                /// </summary>

                [Display(Name="RecordStatus")]

                [Column("state")]
                public virtual short RecordStatus { get; set; }

                /// <summary>
                /// Table Name
                /// </summary>

                [Display(Name="TableName")]

                [Column("ll_code")]
                public virtual string TableName { get; set; }

                /// <summary>
                /// Table Entry Code
                /// </summary>

                [Display(Name="TableEntryCode")]

                [Column("ll_entry")]
                public virtual string TableEntryCode { get; set; }

                /// <summary>
                /// Table Entry Description
                /// </summary>

                [Display(Name="TableEntryDescription")]

                [Column("ll_desc")]
                public virtual string TableEntryDescription { get; set; }

                /// <summary>
                /// Special Use
                /// </summary>

                [Display(Name="SpecialUse")]

                [Column("ll_special")]
                public virtual string SpecialUse { get; set; }

            }
}
