/*
 * Maps rows of the aparm table to cashbook option records for Entity Framework Core, one virtual
 * property per column, with no computed members or navigations. Apart from the four record
 * columns, every property is nullable, so a setting with no value reads as null rather than as a
 * default. Most settings come in pairs. A column whose name is another column's name plus a
 * trailing a maps to an Additional or Add property of the same type, holding a second copy of that
 * setting.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// RecordId is declared as the key twice, by PrimaryKey on the class and by Key on the property.
/// Both name the id column.
/// </summary>
[Table("aparm")]
[PrimaryKey("RecordId")]
public class CashbookOption 
{
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
    public virtual Int32 RecordId
    { get; set; }

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate
    { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate
    { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus
    { get; set; }

    /// <summary>
    /// Every Boolean? here has three states, so null must be handled apart from false when reading
    /// any of these flags.
    /// </summary>
    [Column("ap_prnpost")]
    [Display(Name = "PrintPostings")]
    public virtual Boolean? PrintPostings
    { get; set; }

    /// <summary>
    /// BacsSoftware pairs with AdditionalBacsSys on ap_bacsa. The retention settings, the two Irish
    /// BACS identifiers and BacsPaymentReference between them have no counterpart.
    /// </summary>
    [Column("ap_bacs")]
    [Display(Name = "BacsSoftware")]
    public virtual String? BacsSoftware
    { get; set; }

    [Column("ap_nextrec")]
    [Display(Name = "NextRecurringEntry")]
    public virtual String? NextRecurringEntry
    { get; set; }

    /// <summary>
    /// The five retention settings are nullable decimals with no Precision attribute in this class,
    /// unlike the amounts in the other models that set Precision(12, 0).
    /// </summary>
    [Column("ap_keeptrn")]
    [Display(Name = "RetainTransactions")]
    public virtual Decimal? RetainTransactions
    { get; set; }

    [Column("ap_bkbal")]
    [Display(Name = "RetainBalsMths")]
    public virtual Decimal? RetainBalsMths
    { get; set; }

    [Column("ap_outpy")]
    [Display(Name = "RetainPaymsMths")]
    public virtual Decimal? RetainPaymsMths
    { get; set; }

    [Column("ap_stent")]
    [Display(Name = "RetainStatsMths")]
    public virtual Decimal? RetainStatsMths
    { get; set; }

    [Column("ap_alog")]
    [Display(Name = "RetainALogMths")]
    public virtual Decimal? RetainALogMths
    { get; set; }

    [Column("ap_bcvolid")]
    [Display(Name = "BacsVolIdIrish")]
    public virtual String? BacsVolIdIrish
    { get; set; }

    [Column("ap_bcautid")]
    [Display(Name = "BacsAuthIdIrish")]
    public virtual String? BacsAuthIdIrish
    { get; set; }

    [Column("ap_bacsref")]
    [Display(Name = "BacsPaymentReference")]
    public virtual String? BacsPaymentReference
    { get; set; }

    [Column("ap_bacsa")]
    [Display(Name = "AdditionalBacsSys")]
    public virtual String? AdditionalBacsSys
    { get; set; }

    /// <summary>
    /// From here to the end of the class, every setting has a counterpart on the same column name
    /// plus a, such as ap_bpyref with ap_bpyrefa. In each pair both properties have the same type,
    /// here String?.
    /// </summary>
    [Column("ap_bpyref")]
    [Display(Name = "SepaPaymentReference")]
    public virtual String? SepaPaymentReference
    { get; set; }

    [Column("ap_bpyrefa")]
    [Display(Name = "AdditionalSepaPaymentReference")]
    public virtual String? AdditionalSepaPaymentReference
    { get; set; }

    [Column("ap_bintid")]
    [Display(Name = "SepaInitId")]
    public virtual String? SepaInitId
    { get; set; }

    [Column("ap_bintida")]
    [Display(Name = "AdditionalSepaInitId")]
    public virtual String? AdditionalSepaInitId
    { get; set; }

    [Column("ap_bidt")]
    [Display(Name = "SepaIdType")]
    public virtual Decimal? SepaIdType
    { get; set; }

    [Column("ap_bidta")]
    [Display(Name = "AdditionalSepaIdType")]
    public virtual Decimal? AdditionalSepaIdType
    { get; set; }

    /// <summary>
    /// In this group the two primary flags come first and their counterparts follow. ap_bbtch pairs
    /// with ap_bbtcha, and ap_bbtcht pairs with ap_bbtchta. The priority and category groups below
    /// use the same order.
    /// </summary>
    [Column("ap_bbtch")]
    [Display(Name = "SpecifyBatchBook")]
    public virtual Boolean? SpecifyBatchBook
    { get; set; }

    [Column("ap_bbtcht")]
    [Display(Name = "BatchBookType")]
    public virtual Boolean? BatchBookType
    { get; set; }

    [Column("ap_bbtcha")]
    [Display(Name = "AdditionalSpecBatchBook")]
    public virtual Boolean? AdditionalSpecBatchBook
    { get; set; }

    [Column("ap_bbtchta")]
    [Display(Name = "AdditionalSepaBatchType")]
    public virtual Boolean? AdditionalSepaBatchType
    { get; set; }

    [Column("ap_bprty")]
    [Display(Name = "SpecifyPayPriority")]
    public virtual Boolean? SpecifyPayPriority
    { get; set; }

    [Column("ap_bprtyt")]
    [Display(Name = "SepaPaymentPriorityType")]
    public virtual Boolean? SepaPaymentPriorityType
    { get; set; }

    [Column("ap_bprtya")]
    [Display(Name = "AdditionalSpecPayPriority")]
    public virtual Boolean? AdditionalSpecPayPriority
    { get; set; }

    /// <summary>
    /// Counterpart property names do not always mirror their partners, as with AddSepaPriorityType
    /// for SepaPaymentPriorityType and AdditionalSepaBatchType for BatchBookType. Pairs are matched
    /// reliably by column name, not property name.
    /// </summary>
    [Column("ap_bprtyta")]
    [Display(Name = "AddSepaPriorityType")]
    public virtual Boolean? AddSepaPriorityType
    { get; set; }

    [Column("ap_bcatp")]
    [Display(Name = "SpecifyCategoryPurp")]
    public virtual Boolean? SpecifyCategoryPurp
    { get; set; }

    /// <summary>
    /// Within the category group, the code and its counterpart on ap_bcatpca are String?, while the
    /// two Specify flags beside them are Boolean?.
    /// </summary>
    [Column("ap_bcatpc")]
    [Display(Name = "SepaCategoryPurpCode")]
    public virtual String? SepaCategoryPurpCode
    { get; set; }

    [Column("ap_bcatpa")]
    [Display(Name = "AdditionalSpecCategoryPurp")]
    public virtual Boolean? AdditionalSpecCategoryPurp
    { get; set; }

    [Column("ap_bcatpca")]
    [Display(Name = "AdditionalSepaCategoryPurp")]
    public virtual String? AdditionalSepaCategoryPurp
    { get; set; }

    /// <summary>
    /// The test setting pair is text, while the test file indicator pair below is Boolean?, so the
    /// two test-related groups are read differently.
    /// </summary>
    [Column("ap_btest")]
    [Display(Name = "SepaTestSetting")]
    public virtual String? SepaTestSetting
    { get; set; }

    [Column("ap_btesta")]
    [Display(Name = "AdditionalSepaTestSetting")]
    public virtual String? AdditionalSepaTestSetting
    { get; set; }

    [Column("ap_btfile")]
    [Display(Name = "SepaTestFileIndicator")]
    public virtual Boolean? SepaTestFileIndicator
    { get; set; }

    [Column("ap_btfilea")]
    [Display(Name = "AdditionalSepaTestFileIndicator")]
    public virtual Boolean? AdditionalSepaTestFileIndicator
    { get; set; }
}
