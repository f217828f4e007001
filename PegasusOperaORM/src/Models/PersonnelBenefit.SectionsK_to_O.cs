/*
 * Maps one row of the payroll personnel benefits table onto typed properties for the section K to
 * O columns and the creation and amendment columns, as one part of a partial class whose parts all
 * describe the same object. Each real property pairs a Column attribute, which binds it to the
 * stored column name, with a Display label and, for decimal amounts, a Range check that a
 * data-annotations validator applies when one is run. After each real property comes a shadow
 * property named after the raw column, excluded from mapping and marked obsolete as an error, so
 * code still written against the column name fails to compile and its message names the property
 * to use. No logic runs here; values move only through auto-properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Class to represent the payroll personnel benefits file (hbenft).<br />
    /// </summary>
    public partial class PersonnelBenefit : CoreModelClass
    {
        /// <summary>
        /// Because the second Obsolete argument is true, any read or write of this member is a
        /// compile error rather than a warning. NotMapped stops the mapper from looking for a
        /// column under this name, so the property never holds stored data.
        /// </summary>
        [NotMapped, Obsolete("Use property 'CommentsJ' instead.", true)]
        public virtual string _hf_jcomnt { get; set; }

        /// <summary>
        /// The Range bounds are strings parsed as decimals, so the limits are -99999999 and
        /// 999999999 and they are not symmetrical. For example, 999999999 passes, 1000000000 fails,
        /// and -100000000 also fails although it has one digit fewer than the upper bound. The
        /// fixed ErrorMessage has no {0} placeholder, so the Display name never appears in the
        /// failure text. The same limits repeat on every decimal amount below.
        /// </summary>
        [Column("hf_kcostu")]
        [Display(Name = "Cst to You/Amt Frgn. (K)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CstToYouAmtFrgnK { get; set; } // hf_kcostu
        /// <summary>
        /// This follows the same shadow pattern as the other obsolete members. Its getter and
        /// setter are both errors to use, so this property cannot carry a value into the record
        /// from code.
        /// </summary>
        [NotMapped, Obsolete("Use property 'CstToYouAmtFrgnK' instead.", true)]
        public virtual decimal _hf_kcostu { get; set; }

        /// <summary>
        /// Range is checked only when validation runs, not when the property is set. Assigning
        /// 2000000000 here succeeds, and the value is reported only once the object is validated.
        /// </summary>
        [Column("hf_kamtgd")]
        [Display(Name = "Amt Mde Good/Tax Ded. (K)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountMdeGoodTaxDedK { get; set; } // hf_kamtgd
        [NotMapped, Obsolete("Use property 'AmountMdeGoodTaxDedK' instead.", true)]
        public virtual decimal _hf_kamtgd { get; set; }

        [Column("hf_kcashe")]
        [Display(Name = "Csh Eqv./Rlvt Amt (K)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CshEqvRlvtAmountK { get; set; } // hf_kcashe
        [NotMapped, Obsolete("Use property 'CshEqvRlvtAmountK' instead.", true)]
        public virtual decimal _hf_kcashe { get; set; }

        /// <summary>
        /// Comment columns are plain strings with no length attribute in this part of the class.
        /// Nothing here limits their size, and a null reference is accepted like any other value.
        /// </summary>
        [Column("hf_kcomnt")]
        [Display(Name = "Comments (K)")]
        public virtual string CommentsK { get; set; } // hf_kcomnt
        [NotMapped, Obsolete("Use property 'CommentsK' instead.", true)]
        public virtual string _hf_kcomnt { get; set; }

        /// <summary>
        /// Section L properties carry a SectionL suffix, while section K uses a bare K. Only the
        /// Column name decides which column a property maps to. Renaming a property therefore
        /// leaves storage unchanged, but it breaks callers and the text of the matching obsolete
        /// message.
        /// </summary>
        [Column("hf_ldesc")]
        [Display(Name = "Asset Description (L)")]
        public virtual string AssetDescriptionSectionL { get; set; } // hf_ldesc
        [NotMapped, Obsolete("Use property 'AssetDescriptionSectionL' instead.", true)]
        public virtual string _hf_ldesc { get; set; }

        /// <summary>
        /// The column name here ends in annval, while the property name and label speak of cost.
        /// The Column attribute is what binds them, so it must stay with the property if the
        /// property is renamed or moved.
        /// </summary>
        [Column("hf_lannval")]
        [Display(Name = "Cst of the Benf./Amt Frgn. (L)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CstOfTheBenfAmtFrgnSectionL { get; set; } // hf_lannval
        [NotMapped, Obsolete("Use property 'CstOfTheBenfAmtFrgnSectionL' instead.", true)]
        public virtual decimal _hf_lannval { get; set; }

        [Column("hf_lamtgd")]
        [Display(Name = "Amt Mde Good/Tax Ded. (L)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountMdeGoodTaxDedSectionL { get; set; } // hf_lamtgd
        [NotMapped, Obsolete("Use property 'AmountMdeGoodTaxDedSectionL' instead.", true)]
        public virtual decimal _hf_lamtgd { get; set; }

        [Column("hf_lcashe")]
        [Display(Name = "Csh Eqv. /Rlvt Amt (L)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CshEqvRlvtAmountSectionL { get; set; } // hf_lcashe
        [NotMapped, Obsolete("Use property 'CshEqvRlvtAmountSectionL' instead.", true)]
        public virtual decimal _hf_lcashe { get; set; }

        [Column("hf_lcomnt")]
        [Display(Name = "Comments (L)")]
        public virtual string CommentsSectionL { get; set; } // hf_lcomnt
        [NotMapped, Obsolete("Use property 'CommentsSectionL' instead.", true)]
        public virtual string _hf_lcomnt { get; set; }

        /// <summary>
        /// A bool property defaults to false on a new instance. An unset flag therefore reads the
        /// same as an explicit false until a stored value is loaded.
        /// </summary>
        [Column("hf_mshare")]
        [Display(Name = "Share-Related Benefits (M)")]
        public virtual bool ShareRelatedBenefitsM { get; set; } // hf_mshare
        [NotMapped, Obsolete("Use property 'ShareRelatedBenefitsM' instead.", true)]
        public virtual bool _hf_mshare { get; set; }

        /// <summary>
        /// The Display label marks this comment column as old. The property still reads and writes
        /// its column like any other, and nothing here stops code from using it.
        /// </summary>
        [Column("hf_mcomnt")]
        [Display(Name = "Comments (M) - Old")]
        public virtual string CommentsMOld { get; set; } // hf_mcomnt
        [NotMapped, Obsolete("Use property 'CommentsMOld' instead.", true)]
        public virtual string _hf_mcomnt { get; set; }

        /// <summary>
        /// These item columns are labelled section M but use n1 and n2 prefixes. Items 1 and 2 each
        /// have the same four columns in the same order: description, cost, made-good amount and
        /// cash-equivalent amount. The two groups differ only in the digit.
        /// </summary>
        [Column("hf_n1desc")]
        [Display(Name = "Item 1 Description (M)")]
        public virtual string Item1DescriptionM { get; set; } // hf_n1desc
        [NotMapped, Obsolete("Use property 'Item1DescriptionM' instead.", true)]
        public virtual string _hf_n1desc { get; set; }

        [Column("hf_n1costu")]
        [Display(Name = "Itm 1 Cst to You/Amt Frgn. (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm1CstToYouAmtFrgnM { get; set; } // hf_n1costu
        [NotMapped, Obsolete("Use property 'Itm1CstToYouAmtFrgnM' instead.", true)]
        public virtual decimal _hf_n1costu { get; set; }

        [Column("hf_n1amtgd")]
        [Display(Name = "Itm 1 Amt Mde Gd/Tax Ded. (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm1AmountMdeGdTaxDedM { get; set; } // hf_n1amtgd
        [NotMapped, Obsolete("Use property 'Itm1AmountMdeGdTaxDedM' instead.", true)]
        public virtual decimal _hf_n1amtgd { get; set; }

        [Column("hf_n1cashe")]
        [Display(Name = "Itm 1 Csh Eqv./Rlvt Amt (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm1CshEqvRlvtAmountM { get; set; } // hf_n1cashe
        [NotMapped, Obsolete("Use property 'Itm1CshEqvRlvtAmountM' instead.", true)]
        public virtual decimal _hf_n1cashe { get; set; }

        /// <summary>
        /// Item 2 repeats item 1 column for column. The two items are independent stored values,
        /// and no property here adds or compares them.
        /// </summary>
        [Column("hf_n2desc")]
        [Display(Name = "Item 2 Description (M)")]
        public virtual string Item2DescriptionM { get; set; } // hf_n2desc
        [NotMapped, Obsolete("Use property 'Item2DescriptionM' instead.", true)]
        public virtual string _hf_n2desc { get; set; }

        [Column("hf_n2costu")]
        [Display(Name = "Itm 2 Cst to You/Amt Frgn. (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm2CstToYouAmtFrgnM { get; set; } // hf_n2costu
        [NotMapped, Obsolete("Use property 'Itm2CstToYouAmtFrgnM' instead.", true)]
        public virtual decimal _hf_n2costu { get; set; }

        [Column("hf_n2amtgd")]
        [Display(Name = "Itm 2 Amt Mde Gd/Tax Ded. (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm2AmountMdeGdTaxDedM { get; set; } // hf_n2amtgd
        [NotMapped, Obsolete("Use property 'Itm2AmountMdeGdTaxDedM' instead.", true)]
        public virtual decimal _hf_n2amtgd { get; set; }

        [Column("hf_n2cashe")]
        [Display(Name = "Itm 2 Csh Eqv./Rlvt Amt (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm2CshEqvRlvtAmountM { get; set; } // hf_n2cashe
        [NotMapped, Obsolete("Use property 'Itm2CshEqvRlvtAmountM' instead.", true)]
        public virtual decimal _hf_n2cashe { get; set; }

        /// <summary>
        /// There is one tax-paid amount for both items, not one per item. It is bound by the same
        /// Range limits as the other amounts.
        /// </summary>
        [Column("hf_ntaxpd")]
        [Display(Name = "Tax Paid (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxPaidM { get; set; } // hf_ntaxpd
        [NotMapped, Obsolete("Use property 'TaxPaidM' instead.", true)]
        public virtual decimal _hf_ntaxpd { get; set; }

        /// <summary>
        /// From here the columns carry an o prefix, but the labels say section N. The letter after
        /// that prefix groups the Tvl, Ent., Gen., Tel., Non-Qual. and Other sets named in the
        /// labels. Each set holds a cost amount, a made-good amount and a taxable-payment amount.
        /// </summary>
        [Column("hf_ncomnt")]
        [Display(Name = "Comments (N)")]
        public virtual string CommentsSectionN { get; set; } // hf_ncomnt
        [NotMapped, Obsolete("Use property 'CommentsSectionN' instead.", true)]
        public virtual string _hf_ncomnt { get; set; }

        /// <summary>
        /// Each set's three amounts are separate stored values. Nothing here derives one from
        /// another or totals them, so any combined figure has to be worked out outside these
        /// properties.
        /// </summary>
        [Column("hf_ovcostu")]
        [Display(Name = "Tvl Cst to You/Amt Frgn. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TvlCstToYouAmtFrgnSectionN { get; set; } // hf_ovcostu
        [NotMapped, Obsolete("Use property 'TvlCstToYouAmtFrgnSectionN' instead.", true)]
        public virtual decimal _hf_ovcostu { get; set; }

        [Column("hf_ovamtgd")]
        [Display(Name = "Tvl Amt Mde Good/Tax Ded. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TvlAmountMdeGoodTaxDedSectionN { get; set; } // hf_ovamtgd
        [NotMapped, Obsolete("Use property 'TvlAmountMdeGoodTaxDedSectionN' instead.", true)]
        public virtual decimal _hf_ovamtgd { get; set; }

        [Column("hf_ovtxpay")]
        [Display(Name = "Tvl Taxable Pay./Rlvt Amt (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TvlTaxablePaymentRlvtAmountSectionN { get; set; } // hf_ovtxpay
        [NotMapped, Obsolete("Use property 'TvlTaxablePaymentRlvtAmountSectionN' instead.", true)]
        public virtual decimal _hf_ovtxpay { get; set; }

        /// <summary>
        /// Among the o-prefixed sets, only Ent. has a flag column beside its amounts. Like the
        /// other bools, it reads false on a new instance until a stored value is loaded.
        /// </summary>
        [Column("hf_oetrad")]
        [Display(Name = "Entertain Trading Org (N)")]
        public virtual bool EntertainTradingOrgSectionN { get; set; } // hf_oetrad
        [NotMapped, Obsolete("Use property 'EntertainTradingOrgSectionN' instead.", true)]
        public virtual bool _hf_oetrad { get; set; }

        /// <summary>
        /// These three Ent. amounts follow the same cost, made-good and taxable-payment order as
        /// the Tvl set above. The same order repeats for the Gen., Tel., Non-Qual. and Other sets.
        /// </summary>
        [Column("hf_oecostu")]
        [Display(Name = "Ent. Cst to You/Amt Frgn. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EntCstToYouAmtFrgnSectionN { get; set; } // hf_oecostu
        [NotMapped, Obsolete("Use property 'EntCstToYouAmtFrgnSectionN' instead.", true)]
        public virtual decimal _hf_oecostu { get; set; }

        [Column("hf_oeamtgd")]
        [Display(Name = "Ent. Amt Mde Good/Tax Ded. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EntAmountMdeGoodTaxDedSectionN { get; set; } // hf_oeamtgd
        [NotMapped, Obsolete("Use property 'EntAmountMdeGoodTaxDedSectionN' instead.", true)]
        public virtual decimal _hf_oeamtgd { get; set; }

        [Column("hf_oetxpay")]
        [Display(Name = "Ent. Taxable Pay./Rlvt Amt (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EntTaxablePaymentRlvtAmountSectionN { get; set; } // hf_oetxpay
        [NotMapped, Obsolete("Use property 'EntTaxablePaymentRlvtAmountSectionN' instead.", true)]
        public virtual decimal _hf_oetxpay { get; set; }

        /// <summary>
        /// The Gen. set has the same three-column shape as its neighbours. Only its column letter,
        /// g, and its labels set it apart.
        /// </summary>
        [Column("hf_ogcostu")]
        [Display(Name = "Gen. Cst to You/Amt Frgn. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GenCstToYouAmtFrgnSectionN { get; set; } // hf_ogcostu
        [NotMapped, Obsolete("Use property 'GenCstToYouAmtFrgnSectionN' instead.", true)]
        public virtual decimal _hf_ogcostu { get; set; }

        [Column("hf_ogamtgd")]
        [Display(Name = "Gen. Amt Mde Good/Tax Ded. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GenAmountMdeGoodTaxDedSectionN { get; set; } // hf_ogamtgd
        [NotMapped, Obsolete("Use property 'GenAmountMdeGoodTaxDedSectionN' instead.", true)]
        public virtual decimal _hf_ogamtgd { get; set; }

        [Column("hf_ogtxpay")]
        [Display(Name = "Gen. Taxable Pay./Rlvt Amt (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GenTaxablePaymentRlvtAmountSectionN { get; set; } // hf_ogtxpay
        [NotMapped, Obsolete("Use property 'GenTaxablePaymentRlvtAmountSectionN' instead.", true)]
        public virtual decimal _hf_ogtxpay { get; set; }

        /// <summary>
        /// The Tel. set uses the column letter p. The letter does not match the label's initial, so
        /// search by column name, not label, when tracing this set.
        /// </summary>
        [Column("hf_opcostu")]
        [Display(Name = "Tel. Cst to You/Amt Frgn. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TelCstToYouAmtFrgnSectionN { get; set; } // hf_opcostu
        [NotMapped, Obsolete("Use property 'TelCstToYouAmtFrgnSectionN' instead.", true)]
        public virtual decimal _hf_opcostu { get; set; }

        [Column("hf_opamtgd")]
        [Display(Name = "Tel. Amt Mde Good/Tax Ded. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TelAmountMdeGoodTaxDedSectionN { get; set; } // hf_opamtgd
        [NotMapped, Obsolete("Use property 'TelAmountMdeGoodTaxDedSectionN' instead.", true)]
        public virtual decimal _hf_opamtgd { get; set; }

        [Column("hf_optxpay")]
        [Display(Name = "Tel. Taxable Pay./Rlvt Amt (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TelTaxablePaymentRlvtAmountSectionN { get; set; } // hf_optxpay
        [NotMapped, Obsolete("Use property 'TelTaxablePaymentRlvtAmountSectionN' instead.", true)]
        public virtual decimal _hf_optxpay { get; set; }

        /// <summary>
        /// The Non-Qual. labels are abbreviated differently from their neighbours to fit the label
        /// text, but they map exactly like the other sets.
        /// </summary>
        [Column("hf_oncostu")]
        [Display(Name = "Non-Qual. Cst You/Amt Frgn.(N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NonQualCstYouAmtFrgnSectionN { get; set; } // hf_oncostu
        [NotMapped, Obsolete("Use property 'NonQualCstYouAmtFrgnSectionN' instead.", true)]
        public virtual decimal _hf_oncostu { get; set; }

        [Column("hf_onamtgd")]
        [Display(Name = "Non-Ql. Amt Mde Gd/Tax Ded.(N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NonQlAmountMdeGdTaxDedSectionN { get; set; } // hf_onamtgd
        [NotMapped, Obsolete("Use property 'NonQlAmountMdeGdTaxDedSectionN' instead.", true)]
        public virtual decimal _hf_onamtgd { get; set; }

        /// <summary>
        /// This property name lacks the SectionN suffix its neighbours use. The binding still comes
        /// from the Column attribute alone.
        /// </summary>
        [Column("hf_ontxpay")]
        [Display(Name = "Non-Qual. Tax. Py./Rlvt Amt(N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NonQualTaxPyRlvtAmtN { get; set; } // hf_ontxpay
        [NotMapped, Obsolete("Use property 'NonQualTaxPyRlvtAmtN' instead.", true)]
        public virtual decimal _hf_ontxpay { get; set; }

        /// <summary>
        /// Only the Other set has a free-text description column beside its three amounts.
        /// </summary>
        [Column("hf_oodesc")]
        [Display(Name = "Desc of Other Expenses (N)")]
        public virtual string DescOfOtherExpensesSectionN { get; set; } // hf_oodesc
        [NotMapped, Obsolete("Use property 'DescOfOtherExpensesSectionN' instead.", true)]
        public virtual string _hf_oodesc { get; set; }

        /// <summary>
        /// The Other amounts follow the same cost, made-good and taxable-payment order and the same
        /// Range limits as every other set.
        /// </summary>
        [Column("hf_oocostu")]
        [Display(Name = "Other Cst to You/Amt Frgn. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OtherCstToYouAmtFrgnSectionN { get; set; } // hf_oocostu
        [NotMapped, Obsolete("Use property 'OtherCstToYouAmtFrgnSectionN' instead.", true)]
        public virtual decimal _hf_oocostu { get; set; }

        [Column("hf_ooamtgd")]
        [Display(Name = "Oth. Amt Mde Good/Tax Ded. (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OthAmountMdeGoodTaxDedSectionN { get; set; } // hf_ooamtgd
        [NotMapped, Obsolete("Use property 'OthAmountMdeGoodTaxDedSectionN' instead.", true)]
        public virtual decimal _hf_ooamtgd { get; set; }

        [Column("hf_ootxpay")]
        [Display(Name = "Oth. Taxable Pay./Rlvt Amt (N)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OthTaxablePaymentRlvtAmountSectionN { get; set; } // hf_ootxpay
        [NotMapped, Obsolete("Use property 'OthTaxablePaymentRlvtAmountSectionN' instead.", true)]
        public virtual decimal _hf_ootxpay { get; set; }

        /// <summary>
        /// This comment column is labelled old, like the section M one. It remains fully mapped and
        /// writable.
        /// </summary>
        [Column("hf_ocomnt")]
        [Display(Name = "Comments (O) - Old")]
        public virtual string CommentsSectionOOld { get; set; } // hf_ocomnt
        [NotMapped, Obsolete("Use property 'CommentsSectionOOld' instead.", true)]
        public virtual string _hf_ocomnt { get; set; }

        /// <summary>
        /// The creation date is nullable, so a record with no stored date reads as null rather than
        /// DateTime.MinValue. The time of day is held separately as a string, so a full timestamp
        /// needs both values combined. Nothing here checks the format of that time string.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; } // sq_crdate
        [NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// The creation time is a free string, not a TimeSpan. No format or length is enforced in
        /// this part of the class.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; } // sq_crtime
        [NotMapped, Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// This is the user recorded at creation, stored as a plain string. Nothing here sets it
        /// automatically.
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; } // sq_cruser
        [NotMapped, Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// The amendment columns mirror the creation columns: a nullable date, a string time and a
        /// string user. No code in this part of the class updates them when the record changes.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; } // sq_amdate
        [NotMapped, Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// The amendment time is held as text, like the creation time. Comparing two amendments
        /// needs this value parsed together with its date.
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; } // sq_amtime
        [NotMapped, Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        /// <summary>
        /// This is the last mapped column in this part of the class. Its shadow property below
        /// follows the same compile-error pattern as all the others.
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; } // sq_amuser
        [NotMapped, Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }
    }
}
