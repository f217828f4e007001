/*
 * Maps the bacsstyle table to an EF Core entity that names a style id and three format ids for
 * header, body and footer. It also holds a set of nullable required-field flags, a required valid
 * character set and optional replacement characters. The entity holds only the ids and declares no
 * navigation properties, so joining to SystemBacsFormat or SystemBacsBank is left to queries that
 * compare the decimal id values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("bacsstyle")]
public class SystemBacsStyle
{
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

    [Column("styleid")]
    [Display(Name = "BacsStyleId")]
    public virtual decimal? BacsStyleId { get; set; }

    [Column("hdrformid")]
    [Display(Name = "BacsHeaderFormatId")]
    public virtual decimal? BacsHeaderFormatId { get; set; }

    [Column("bodyformid")]
    [Display(Name = "BacsBodyFormatId")]
    public virtual decimal? BacsBodyFormatId { get; set; }

    [Column("footformid")]
    [Display(Name = "BacsFooterFormatId")]
    public virtual decimal? BacsFooterFormatId { get; set; }

    /// <summary>
    /// Each of these bool? flags has three states; a NULL in the database is neither true nor
    /// false, so callers must decide how to treat it.
    /// </summary>
    [Column("valuedate")]
    [Display(Name = "ValueDateRequired")]
    public virtual bool? ValueDateRequired { get; set; }

    [Column("volid")]
    [Display(Name = "VolumeIdRequired")]
    public virtual bool? VolumeIdRequired { get; set; }

    [Column("authid")]
    [Display(Name = "AuthorisationIdRequired")]
    public virtual bool? AuthorisationIdRequired { get; set; }

    [Column("volno")]
    [Display(Name = "VolumeNumberRequired")]
    public virtual bool? VolumeNumberRequired { get; set; }

    /// <summary>
    /// ValidCharacterSet is a non-nullable string, so EF Core treats it as required, while
    /// ReplacementCharacters below stays optional.
    /// </summary>
    [Column("validchr")]
    [Display(Name = "ValidCharacterSet")]
    public virtual string ValidCharacterSet { get; set; } = null!;

    [Column("currencypr")]
    [Display(Name = "CurrencyPromptRequired")]
    public virtual bool? CurrencyPromptRequired { get; set; }

    [Column("replacechr")]
    [Display(Name = "ReplacementCharacters")]
    public virtual string? ReplacementCharacters { get; set; }

}
