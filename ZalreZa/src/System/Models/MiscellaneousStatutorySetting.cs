/*
 * Maps each row of the frwmisc table to one MiscellaneousStatutorySetting entity for Entity
 * Framework Core. Apart from the RecordId key and three record fields, every column is nullable,
 * and most come in pairs: an "old" or "o"-prefixed value stored next to a "new" or unprefixed
 * counterpart in the same row. The class holds no logic, so any rule linking a pair's two values
 * lives outside it. Each Column attribute fixes the database name, so renaming a property changes
 * the entity's property name but not the column it reads.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#pragma warning disable 1591

namespace ZalreZa.OData.SystemData.Models
{
    /// <summary>
    /// Table, PrimaryKey and Key all point at RecordId, so changing the key means updating both
    /// attributes together.
    /// </summary>
    [Table("frwmisc")]
    [PrimaryKey("RecordId")]
    public class MiscellaneousStatutorySetting
    {
        /// <summary>
        /// By EF Core convention an int key is generated on insert unless configured otherwise, so
        /// new entities can leave it at 0.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name = "RecordId" )]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// These two dates and RecordStatus are non-nullable and nothing in this class sets them.
        /// An unset date holds DateTime.MinValue, and an unset status holds 0.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate" )]
        public virtual global::System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate" )]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// The meaning of each short value is not defined in this class.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus" )]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// A null here means no value is stored, which is different from 0. Code reading these
        /// fields must handle null before doing arithmetic.
        /// </summary>
        [Column("wp_oldlel")]
        [Display(Name = "WpOldlel" )]
        public virtual decimal? WpOldlel { get; set; }
        [Column("wp_newlel")]
        [Display(Name = "WpNewlel" )]
        public virtual decimal? WpNewlel { get; set; }
        [Column("wp_olduel")]
        [Display(Name = "WpOlduel" )]
        public virtual decimal? WpOlduel { get; set; }
        [Column("wp_newuel")]
        [Display(Name = "WpNewuel" )]
        public virtual decimal? WpNewuel { get; set; }
        /// <summary>
        /// The date pair is nullable like the decimals, so either side may be missing on its own.
        /// </summary>
        [Column("wp_olddte")]
        [Display(Name = "WpOlddte" )]
        public virtual global::System.DateTime? WpOlddte { get; set; }
        [Column("wp_newdte")]
        [Display(Name = "WpNewdte" )]
        public virtual global::System.DateTime? WpNewdte { get; set; }
        [Column("wp_oldweek")]
        [Display(Name = "WpOldweek" )]
        public virtual decimal? WpOldweek { get; set; }
        [Column("wp_newweek")]
        [Display(Name = "WpNewweek" )]
        public virtual decimal? WpNewweek { get; set; }
        [Column("wp_oldmth")]
        [Display(Name = "WpOldmth" )]
        public virtual decimal? WpOldmth { get; set; }
        [Column("wp_newmth")]
        [Display(Name = "WpNewmth" )]
        public virtual decimal? WpNewmth { get; set; }
        /// <summary>
        /// Unlike the other pairs, the year pair is stored as text. Ordering or comparing these
        /// values compares characters, so "9" sorts after "10".
        /// </summary>
        [Column("wp_oldyear")]
        [Display(Name = "WpOldyear" )]
        public virtual string WpOldyear { get; set; }
        [Column("wp_newyear")]
        [Display(Name = "WpNewyear" )]
        public virtual string WpNewyear { get; set; }
        [Column("wp_oldtl")]
        [Display(Name = "WpOldtl" )]
        public virtual decimal? WpOldtl { get; set; }
        [Column("wp_newtl")]
        [Display(Name = "WpNewtl" )]
        public virtual decimal? WpNewtl { get; set; }
        [Column("wp_oldetl")]
        [Display(Name = "WpOldetl" )]
        public virtual decimal? WpOldetl { get; set; }
        [Column("wp_newetl")]
        [Display(Name = "WpNewetl" )]
        public virtual decimal? WpNewetl { get; set; }
        [Column("wp_oldst")]
        [Display(Name = "WpOldst" )]
        public virtual decimal? WpOldst { get; set; }
        [Column("wp_newst")]
        [Display(Name = "WpNewst" )]
        public virtual decimal? WpNewst { get; set; }
        /// <summary>
        /// WpBsrtpnt, WpPrevlel and WpOssprte have no old/new partner in this class.
        /// </summary>
        [Column("wp_bsrtpnt")]
        [Display(Name = "WpBsrtpnt" )]
        public virtual decimal? WpBsrtpnt { get; set; }
        [Column("wp_prevlel")]
        [Display(Name = "WpPrevlel" )]
        public virtual decimal? WpPrevlel { get; set; }
        [Column("wp_ossprte")]
        [Display(Name = "WpOssprte" )]
        public virtual decimal? WpOssprte { get; set; }
        /// <summary>
        /// From here, pairs use a leading "o" for one side instead of old/new. For example,
        /// WpOslthr goes with WpSlthr and WpOslperc goes with WpSlperc.
        /// </summary>
        [Column("wp_oslthr")]
        [Display(Name = "WpOslthr" )]
        public virtual decimal? WpOslthr { get; set; }
        [Column("wp_slthr")]
        [Display(Name = "WpSlthr" )]
        public virtual decimal? WpSlthr { get; set; }
        [Column("wp_oslperc")]
        [Display(Name = "WpOslperc" )]
        public virtual decimal? WpOslperc { get; set; }
        [Column("wp_slperc")]
        [Display(Name = "WpSlperc" )]
        public virtual decimal? WpSlperc { get; set; }
        /// <summary>
        /// This pair is held as strings. The matching WpEtcdes and WpOetcdes strings appear further
        /// down.
        /// </summary>
        [Column("wp_oetcode")]
        [Display(Name = "WpOetcode" )]
        public virtual string WpOetcode { get; set; }
        [Column("wp_etcode")]
        [Display(Name = "WpEtcode" )]
        public virtual string WpEtcode { get; set; }
        [Column("wp_oealimt")]
        [Display(Name = "WpOealimt" )]
        public virtual decimal? WpOealimt { get; set; }
        [Column("wp_ealimt")]
        [Display(Name = "WpEalimt" )]
        public virtual decimal? WpEalimt { get; set; }
        /// <summary>
        /// The numbered sets repeat the thr/per pattern. The unnumbered percentage column is
        /// spelled "slperc", while the numbered ones use "slper", so names cannot be built by
        /// appending a suffix.
        /// </summary>
        [Column("wp_oslthr2")]
        [Display(Name = "WpOslthr2" )]
        public virtual decimal? WpOslthr2 { get; set; }
        [Column("wp_oslper2")]
        [Display(Name = "WpOslper2" )]
        public virtual decimal? WpOslper2 { get; set; }
        [Column("wp_slthr2")]
        [Display(Name = "WpSlthr2" )]
        public virtual decimal? WpSlthr2 { get; set; }
        [Column("wp_slper2")]
        [Display(Name = "WpSlper2" )]
        public virtual decimal? WpSlper2 { get; set; }
        /// <summary>
        /// WpBsrtpt2, WpBsrtps and WpBsrts2 stand alone, and so do WpKlimit2 and the two WpLimits
        /// columns that follow.
        /// </summary>
        [Column("wp_bsrtpt2")]
        [Display(Name = "WpBsrtpt2" )]
        public virtual decimal? WpBsrtpt2 { get; set; }
        [Column("wp_bsrtps")]
        [Display(Name = "WpBsrtps" )]
        public virtual decimal? WpBsrtps { get; set; }
        [Column("wp_bsrts2")]
        [Display(Name = "WpBsrts2" )]
        public virtual decimal? WpBsrts2 { get; set; }
        [Column("wp_klimit2")]
        [Display(Name = "WpKlimit2" )]
        public virtual decimal? WpKlimit2 { get; set; }
        [Column("wp_limits1")]
        [Display(Name = "WpLimits1" )]
        public virtual decimal? WpLimits1 { get; set; }
        [Column("wp_limits2")]
        [Display(Name = "WpLimits2" )]
        public virtual decimal? WpLimits2 { get; set; }
        /// <summary>
        /// Here the unprefixed column comes before its "o" counterpart. Property order has no
        /// effect on mapping because every column is named explicitly.
        /// </summary>
        [Column("wp_etcdes")]
        [Display(Name = "WpEtcdes" )]
        public virtual string WpEtcdes { get; set; }
        [Column("wp_oetcdes")]
        [Display(Name = "WpOetcdes" )]
        public virtual string WpOetcdes { get; set; }
        [Column("wp_olvrate")]
        [Display(Name = "WpOlvrate" )]
        public virtual decimal? WpOlvrate { get; set; }
        [Column("wp_lvrate")]
        [Display(Name = "WpLvrate" )]
        public virtual decimal? WpLvrate { get; set; }
        [Column("wp_olvalw")]
        [Display(Name = "WpOlvalw" )]
        public virtual decimal? WpOlvalw { get; set; }
        [Column("wp_lvalw")]
        [Display(Name = "WpLvalw" )]
        public virtual decimal? WpLvalw { get; set; }
        /// <summary>
        /// WpKlimit is declared here, well after WpKlimit2, and has no "o" counterpart.
        /// </summary>
        [Column("wp_klimit")]
        [Display(Name = "WpKlimit" )]
        public virtual decimal? WpKlimit { get; set; }
        [Column("wp_oplthr")]
        [Display(Name = "WpOplthr" )]
        public virtual decimal? WpOplthr { get; set; }
        [Column("wp_oplper")]
        [Display(Name = "WpOplper" )]
        public virtual decimal? WpOplper { get; set; }
        [Column("wp_plthr")]
        [Display(Name = "WpPlthr" )]
        public virtual decimal? WpPlthr { get; set; }
        [Column("wp_plper")]
        [Display(Name = "WpPlper" )]
        public virtual decimal? WpPlper { get; set; }
        /// <summary>
        /// WpOeaer and WpEaaer sit together like the other pairs, but their names differ beyond the
        /// leading "o".
        /// </summary>
        [Column("wp_oeaer")]
        [Display(Name = "WpOeaer" )]
        public virtual decimal? WpOeaer { get; set; }
        [Column("wp_eaaer")]
        [Display(Name = "WpEaaer" )]
        public virtual decimal? WpEaaer { get; set; }
        /// <summary>
        /// The three "o" values are declared first, followed by the three unprefixed values in the
        /// same order.
        /// </summary>
        [Column("wp_otrmr1a")]
        [Display(Name = "WpOtrmr1a" )]
        public virtual decimal? WpOtrmr1a { get; set; }
        [Column("wp_otrmthr")]
        [Display(Name = "WpOtrmthr" )]
        public virtual decimal? WpOtrmthr { get; set; }
        [Column("wp_otstthr")]
        [Display(Name = "WpOtstthr" )]
        public virtual decimal? WpOtstthr { get; set; }
        [Column("wp_trmr1a")]
        [Display(Name = "WpTrmr1a" )]
        public virtual decimal? WpTrmr1a { get; set; }
        [Column("wp_trmthr")]
        [Display(Name = "WpTrmthr" )]
        public virtual decimal? WpTrmthr { get; set; }
        [Column("wp_tstthr")]
        [Display(Name = "WpTstthr" )]
        public virtual decimal? WpTstthr { get; set; }
        [Column("wp_oslthr4")]
        [Display(Name = "WpOslthr4" )]
        public virtual decimal? WpOslthr4 { get; set; }
        [Column("wp_oslper4")]
        [Display(Name = "WpOslper4" )]
        public virtual decimal? WpOslper4 { get; set; }
        [Column("wp_slthr4")]
        [Display(Name = "WpSlthr4" )]
        public virtual decimal? WpSlthr4 { get; set; }
        [Column("wp_slper4")]
        [Display(Name = "WpSlper4" )]
        public virtual decimal? WpSlper4 { get; set; }
        /// <summary>
        /// As a nullable bool, this flag has three states: null, true and false. Treating null as
        /// false has to be done explicitly.
        /// </summary>
        [Column("wp_onlm")]
        [Display(Name = "WpOnlm" )]
        public virtual bool? WpOnlm { get; set; }
        [Column("wp_nlm")]
        [Display(Name = "WpNlm" )]
        public virtual bool? WpNlm { get; set; }
        /// <summary>
        /// From here, the pairs go back to old/new word prefixes.
        /// </summary>
        [Column("wp_oldfust")]
        [Display(Name = "WpOldfust" )]
        public virtual decimal? WpOldfust { get; set; }
        [Column("wp_newfust")]
        [Display(Name = "WpNewfust" )]
        public virtual decimal? WpNewfust { get; set; }
        [Column("wp_oldvdur")]
        [Display(Name = "WpOldvdur" )]
        public virtual decimal? WpOldvdur { get; set; }
        [Column("wp_newvdur")]
        [Display(Name = "WpNewvdur" )]
        public virtual decimal? WpNewvdur { get; set; }
        [Column("wp_oldfdur")]
        [Display(Name = "WpOldfdur" )]
        public virtual decimal? WpOldfdur { get; set; }
        [Column("wp_newfdur")]
        [Display(Name = "WpNewfdur" )]
        public virtual decimal? WpNewfdur { get; set; }
        [Column("wp_oldzust")]
        [Display(Name = "WpOldzust" )]
        public virtual decimal? WpOldzust { get; set; }
        [Column("wp_newzust")]
        [Display(Name = "WpNewzust" )]
        public virtual decimal? WpNewzust { get; set; }
        [Column("wp_oldzdur")]
        [Display(Name = "WpOldzdur" )]
        public virtual decimal? WpOldzdur { get; set; }
        [Column("wp_newzdur")]
        [Display(Name = "WpNewzdur" )]
        public virtual decimal? WpNewzdur { get; set; }
        /// <summary>
        /// Set 5 lists the unprefixed per/thr values before their "o" counterparts, which is the
        /// reverse of sets 2 and 4.
        /// </summary>
        [Column("wp_slper5")]
        [Display(Name = "WpSlper5" )]
        public virtual decimal? WpSlper5 { get; set; }
        [Column("wp_slthr5")]
        [Display(Name = "WpSlthr5" )]
        public virtual decimal? WpSlthr5 { get; set; }
        [Column("wp_oslper5")]
        [Display(Name = "WpOslper5" )]
        public virtual decimal? WpOslper5 { get; set; }
        [Column("wp_oslthr5")]
        [Display(Name = "WpOslthr5" )]
        public virtual decimal? WpOslthr5 { get; set; }
    }
}
