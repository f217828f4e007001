/*
 * Maps each row of the nclndh table to one calendar year, with its end date, description and audit
 * fields, for Entity Framework Core. No navigation property ties it to NominalCalendarDetail rows,
 * so any link between a year and its periods has to be written into the query.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models {
	/// <summary>
	/// Same double key declaration on RecordId as the period class; the class-level and
	/// property-level attributes must stay in step.
	/// </summary>
	[PrimaryKey(nameof(RecordId))]
	[Table("nclndh")]
	public class NominalCalendarHeader {
		[Key]
		[Column("id")]
		[Display(Name = "RecordId")]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Year is non-nullable here, unlike the nullable Year on the period rows, so a NULL in
		/// nch_year makes materializing the row fail.
		/// </summary>
		[Column("nch_year")]
		[Display(Name = "Year")]
		public virtual decimal Year { get; set; }

		[Column("nch_yedate")]
		[Display(Name = "YearEndDate")]
		public virtual DateTime? YearEndDate { get; set; }

		[Column("nch_desc")]
		[Display(Name = "YearDescription")]
		public virtual string YearDescription { get; set; }

		[Column("sq_crdate")]
		[Display(Name = "CreationDate")]
		public virtual DateTime? CreationDate { get; set; }

		[Column("sq_crtime")]
		[Display(Name = "CreationTime")]
		public virtual string CreationTime { get; set; }

		[Column("sq_cruser")]
		[Display(Name = "CreationUser")]
		public virtual string CreationUser { get; set; }

		[Column("sq_amdate")]
		[Display(Name = "AmendmentDate")]
		public virtual DateTime? AmendmentDate { get; set; }

		[Column("sq_amtime")]
		[Display(Name = "AmendmentTime")]
		public virtual string AmendmentTime { get; set; }

		[Column("sq_amuser")]
		[Display(Name = "AmendmentUser")]
		public virtual string AmendmentUser { get; set; }

	}
}
