/*
 * Maps an order header row of table zwximsdh to an EF Core entity that sits between a batch and
 * its order lines. A header is reachable from its SystemPwxBatchHeader through that entity's
 * order-header collection, and it holds its lines in PegasusWebXchangePwxOrderDetails. A query can
 * therefore walk batch, header and lines through navigations. The header's total and status are
 * plain stored columns and are not computed from the lines.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace ZalreZa.OData.Company.Models;

[Table("zwximsdh")]
[PrimaryKey("RecordId")]
public class PegasusWebXchangePwxOrderHeader
{
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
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
    /// DocImportBatchId is nullable, so a header row can carry no batch id value.
    /// </summary>
    [Column("zsh_btchid")]
    [Display(Name = "DocImportBatchId")]
    public virtual int? DocImportBatchId { get; set; }

    [Column("zsh_doc")]
    [Display(Name = "DocumentNumber")]
    public virtual string? DocumentNumber { get; set; }

    [Column("zsh_account")]
    [Display(Name = "AccountCode")]
    public virtual string? AccountCode { get; set; }

    [Column("zsh_name")]
    [Display(Name = "CustomerName")]
    public virtual string? CustomerName { get; set; }

    [Column("zsh_sgrp")]
    [Display(Name = "PwxSalesGroupCode")]
    public virtual string? PwxSalesGroupCode { get; set; }

    [Column("zsh_sgrpds")]
    [Display(Name = "PwxSalesGroupDescription")]
    public virtual string? PwxSalesGroupDescription { get; set; }

    [Column("zsh_date")]
    [Display(Name = "DocDate")]
    public virtual DateTime? DocDate { get; set; }

    [Column("zsh_cusref")]
    [Display(Name = "CustomerReference")]
    public virtual string? CustomerReference { get; set; }

    [Column("zsh_raised")]
    [Display(Name = "RaisedBy")]
    public virtual string? RaisedBy { get; set; }

    /// <summary>
    /// Stored header total with no Precision attribute and no decimals column, unlike the line's
    /// TotalExcVat_INNER, so it is read as stored with no formatting call; nothing in this class
    /// keeps it in step with the lines.
    /// </summary>
    [Column("zsh_exvat")]
    [Display(Name = "TotalExcVat")]
    public virtual decimal? TotalExcVat { get; set; }

    /// <summary>
    /// Each nullable override flag from here down holds true, false or null on its own; nothing in
    /// the class ties them to the line-level PriceOverride or DiscountOverride.
    /// </summary>
    [Column("zsh_odovr")]
    [Display(Name = "OverallDiscountOvr")]
    public virtual bool? OverallDiscountOvr { get; set; }

    [Column("zsh_s1ovr")]
    [Display(Name = "Sett1DiscountOvr")]
    public virtual bool? Sett1DiscountOvr { get; set; }

    [Column("zsh_sd1ovr")]
    [Display(Name = "Sett1DaysOvr")]
    public virtual bool? Sett1DaysOvr { get; set; }

    [Column("zsh_s2ovr")]
    [Display(Name = "Sett2DiscountOvr")]
    public virtual bool? Sett2DiscountOvr { get; set; }

    [Column("zsh_sd2ovr")]
    [Display(Name = "Sett2DaysOvr")]
    public virtual bool? Sett2DaysOvr { get; set; }

    [Column("zsh_lpovr")]
    [Display(Name = "LinePriceOvr")]
    public virtual bool? LinePriceOvr { get; set; }

    [Column("zsh_ldovr")]
    [Display(Name = "LineDiscountOvr")]
    public virtual bool? LineDiscountOvr { get; set; }

    /// <summary>
    /// Numeric import status; ImportStatusDisplayText beside it is a separately mapped column, so
    /// the text is read from the database and not derived from this number here.
    /// </summary>
    [Column("zsh_status")]
    [Display(Name = "ImportStatus")]
    public virtual decimal? ImportStatus { get; set; }

    [Column("_Calculation_enumdisplay_zwximsdh_ImportStatusDisplayText")]
    [Display(Name = "ImportStatusDisplayText")]
    public virtual string? ImportStatusDisplayText { get; set; }

    [Column("zsh_cmt")]
    [Display(Name = "Comment")]
    public virtual string? Comment { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    /// <summary>
    /// Collection navigation to the order lines with no initializer, so on a newly constructed
    /// header it is null until assigned or filled by EF; create the collection before adding lines
    /// to it.
    /// </summary>
    public virtual ICollection<PegasusWebXchangePwxOrderDetail> PegasusWebXchangePwxOrderDetails { get; set; }

    /// <summary>
    /// Reference navigation to the batch, the inverse side of
    /// SystemPwxBatchHeader.PegasusWebXchangePwxOrderHeaders.
    /// </summary>
    public virtual SystemPwxBatchHeader? SystemPwxBatchHeader { get; set; }
}
