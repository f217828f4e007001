namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    using EntityFrameworkCore.Projectables;
    using ZalreZa.OData.Company.Models;
    using ZalreZa.OData.Company.Context;


    /// <summary>
    /// There is no documentation for this table in the MSDN documentation library.
    /// </summary>
    [Table("nbudg")]
    [PrimaryKey(nameof(NominalAccountCode))]
    public class NominalBudget : IUserNominalAccountMinimal
    {
        /// <summary>
        /// There is no documentation for RecordId in the MSDN documentation library.
        /// </summary>
        [Display(Name = "RecordId")]
        [Column("id")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// There is no documentation for RecordCreationDate in the MSDN documentation library.
        /// </summary>
        [Display(Name = "RecordCreationDate")]
        [Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// There is no documentation for RecordLastModifiedDate in the MSDN documentation library.
        /// </summary>
        [Display(Name = "RecordLastModifiedDate")]
        [Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// There is no documentation for RecordStatus in the MSDN documentation library.
        /// </summary>
        [Display(Name = "RecordStatus")]
        [Column("state")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// There is no documentation for NominalAccountCode in the MSDN documentation library.
        /// </summary>
        [Display(Name = "NominalAccountCode")]
        [Column("nb_account")]
        [Key]
        public virtual string NominalAccountCode { get; set; }

        /// <summary>
        /// There is no documentation for Method in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Method")]
        [Column("nb_meth")]
        public virtual string Method { get; set; }

        /// <summary>
        /// There is no documentation for MethodDisplayText in the MSDN documentation library.
        /// </summary>
        [Display(Name = "MethodDisplayText")]
        [Column("_Calculation_enumdisplay_nbudg_MethodDisplayText")]
        public virtual string MethodDisplayText { get; set; }

        /// <summary>
        /// There is no documentation for StockProfileCode in the MSDN documentation library.
        /// </summary>
        [Display(Name = "StockProfileCode")]
        [Column("nb_fact")]
        public virtual string StockProfileCode { get; set; }

        /// <summary>
        /// There is no documentation for TotalBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "TotalBudget")]
        [Column("nb_budg")]
        public virtual decimal? TotalBudget { get; set; }

        /// <summary>
        /// There is no documentation for Percentage in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Percentage")]
        [Column("nb_aperc")]
        public virtual decimal? Percentage { get; set; }

        /// <summary>
        /// There is no documentation for Per01CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per01CurrentBudget")]
        [Column("nb_cbp01")]
        public virtual decimal? Per01CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per02CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per02CurrentBudget")]
        [Column("nb_cbp02")]
        public virtual decimal? Per02CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per03CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per03CurrentBudget")]
        [Column("nb_cbp03")]
        public virtual decimal? Per03CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per04CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per04CurrentBudget")]
        [Column("nb_cbp04")]
        public virtual decimal? Per04CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per05CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per05CurrentBudget")]
        [Column("nb_cbp05")]
        public virtual decimal? Per05CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per06CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per06CurrentBudget")]
        [Column("nb_cbp06")]
        public virtual decimal? Per06CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per07CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per07CurrentBudget")]
        [Column("nb_cbp07")]
        public virtual decimal? Per07CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per08CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per08CurrentBudget")]
        [Column("nb_cbp08")]
        public virtual decimal? Per08CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per09CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per09CurrentBudget")]
        [Column("nb_cbp09")]
        public virtual decimal? Per09CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per10CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per10CurrentBudget")]
        [Column("nb_cbp10")]
        public virtual decimal? Per10CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per11CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per11CurrentBudget")]
        [Column("nb_cbp11")]
        public virtual decimal? Per11CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per12CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per12CurrentBudget")]
        [Column("nb_cbp12")]
        public virtual decimal? Per12CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per13CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per13CurrentBudget")]
        [Column("nb_cbp13")]
        public virtual decimal? Per13CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per01RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per01RevBudget")]
        [Column("nb_rbp01")]
        public virtual decimal? Per01RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per02RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per02RevBudget")]
        [Column("nb_rbp02")]
        public virtual decimal? Per02RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per03RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per03RevBudget")]
        [Column("nb_rbp03")]
        public virtual decimal? Per03RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per04RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per04RevBudget")]
        [Column("nb_rbp04")]
        public virtual decimal? Per04RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per05RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per05RevBudget")]
        [Column("nb_rbp05")]
        public virtual decimal? Per05RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per06RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per06RevBudget")]
        [Column("nb_rbp06")]
        public virtual decimal? Per06RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per07RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per07RevBudget")]
        [Column("nb_rbp07")]
        public virtual decimal? Per07RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per08RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per08RevBudget")]
        [Column("nb_rbp08")]
        public virtual decimal? Per08RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per09RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per09RevBudget")]
        [Column("nb_rbp09")]
        public virtual decimal? Per09RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per10RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per10RevBudget")]
        [Column("nb_rbp10")]
        public virtual decimal? Per10RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per11RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per11RevBudget")]
        [Column("nb_rbp11")]
        public virtual decimal? Per11RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per12RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per12RevBudget")]
        [Column("nb_rbp12")]
        public virtual decimal? Per12RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per13RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per13RevBudget")]
        [Column("nb_rbp13")]
        public virtual decimal? Per13RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per01PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per01PreviousBudget")]
        [Column("nb_pb01")]
        public virtual decimal? Per01PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per02PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per02PreviousBudget")]
        [Column("nb_pb02")]
        public virtual decimal? Per02PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per03PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per03PreviousBudget")]
        [Column("nb_pb03")]
        public virtual decimal? Per03PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per04PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per04PreviousBudget")]
        [Column("nb_pb04")]
        public virtual decimal? Per04PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per05PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per05PreviousBudget")]
        [Column("nb_pb05")]
        public virtual decimal? Per05PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per06PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per06PreviousBudget")]
        [Column("nb_pb06")]
        public virtual decimal? Per06PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per07PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per07PreviousBudget")]
        [Column("nb_pb07")]
        public virtual decimal? Per07PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per08PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per08PreviousBudget")]
        [Column("nb_pb08")]
        public virtual decimal? Per08PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per09PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per09PreviousBudget")]
        [Column("nb_pb09")]
        public virtual decimal? Per09PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per10PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per10PreviousBudget")]
        [Column("nb_pb10")]
        public virtual decimal? Per10PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per11PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per11PreviousBudget")]
        [Column("nb_pb11")]
        public virtual decimal? Per11PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per12PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per12PreviousBudget")]
        [Column("nb_pb12")]
        public virtual decimal? Per12PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per13PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per13PreviousBudget")]
        [Column("nb_pb13")]
        public virtual decimal? Per13PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per01PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per01PrrvBudget")]
        [Column("nb_pr01")]
        public virtual decimal? Per01PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per02PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per02PrrvBudget")]
        [Column("nb_pr02")]
        public virtual decimal? Per02PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per03PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per03PrrvBudget")]
        [Column("nb_pr03")]
        public virtual decimal? Per03PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per04PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per04PrrvBudget")]
        [Column("nb_pr04")]
        public virtual decimal? Per04PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per05PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per05PrrvBudget")]
        [Column("nb_pr05")]
        public virtual decimal? Per05PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per06PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per06PrrvBudget")]
        [Column("nb_pr06")]
        public virtual decimal? Per06PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per07PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per07PrrvBudget")]
        [Column("nb_pr07")]
        public virtual decimal? Per07PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per08PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per08PrrvBudget")]
        [Column("nb_pr08")]
        public virtual decimal? Per08PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per09PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per09PrrvBudget")]
        [Column("nb_pr09")]
        public virtual decimal? Per09PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per10PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per10PrrvBudget")]
        [Column("nb_pr10")]
        public virtual decimal? Per10PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per11PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per11PrrvBudget")]
        [Column("nb_pr11")]
        public virtual decimal? Per11PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per12PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per12PrrvBudget")]
        [Column("nb_pr12")]
        public virtual decimal? Per12PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per13PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per13PrrvBudget")]
        [Column("nb_pr13")]
        public virtual decimal? Per13PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per01NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per01NYearBudget")]
        [Column("nb_nb01")]
        public virtual decimal? Per01NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per02NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per02NYearBudget")]
        [Column("nb_nb02")]
        public virtual decimal? Per02NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per03NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per03NYearBudget")]
        [Column("nb_nb03")]
        public virtual decimal? Per03NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per04NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per04NYearBudget")]
        [Column("nb_nb04")]
        public virtual decimal? Per04NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per05NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per05NYearBudget")]
        [Column("nb_nb05")]
        public virtual decimal? Per05NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per06NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per06NYearBudget")]
        [Column("nb_nb06")]
        public virtual decimal? Per06NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per07NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per07NYearBudget")]
        [Column("nb_nb07")]
        public virtual decimal? Per07NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per08NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per08NYearBudget")]
        [Column("nb_nb08")]
        public virtual decimal? Per08NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per09NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per09NYearBudget")]
        [Column("nb_nb09")]
        public virtual decimal? Per09NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per10NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per10NYearBudget")]
        [Column("nb_nb10")]
        public virtual decimal? Per10NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per11NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per11NYearBudget")]
        [Column("nb_nb11")]
        public virtual decimal? Per11NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per12NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per12NYearBudget")]
        [Column("nb_nb12")]
        public virtual decimal? Per12NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per13NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per13NYearBudget")]
        [Column("nb_nb13")]
        public virtual decimal? Per13NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per01NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per01NYearRevisedBudget")]
        [Column("nb_nr01")]
        public virtual decimal? Per01NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per02NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per02NYearRevisedBudget")]
        [Column("nb_nr02")]
        public virtual decimal? Per02NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per03NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per03NYearRevisedBudget")]
        [Column("nb_nr03")]
        public virtual decimal? Per03NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per04NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per04NYearRevisedBudget")]
        [Column("nb_nr04")]
        public virtual decimal? Per04NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per05NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per05NYearRevisedBudget")]
        [Column("nb_nr05")]
        public virtual decimal? Per05NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per06NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per06NYearRevisedBudget")]
        [Column("nb_nr06")]
        public virtual decimal? Per06NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per07NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per07NYearRevisedBudget")]
        [Column("nb_nr07")]
        public virtual decimal? Per07NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per08NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per08NYearRevisedBudget")]
        [Column("nb_nr08")]
        public virtual decimal? Per08NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per09NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per09NYearRevisedBudget")]
        [Column("nb_nr09")]
        public virtual decimal? Per09NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per10NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per10NYearRevisedBudget")]
        [Column("nb_nr10")]
        public virtual decimal? Per10NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per11NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per11NYearRevisedBudget")]
        [Column("nb_nr11")]
        public virtual decimal? Per11NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per12NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per12NYearRevisedBudget")]
        [Column("nb_nr12")]
        public virtual decimal? Per12NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per13NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per13NYearRevisedBudget")]
        [Column("nb_nr13")]
        public virtual decimal? Per13NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for MethodNYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "MethodNYearBudget")]
        [Column("nb_nmeth")]
        public virtual string MethodNYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for FactorNYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "FactorNYearBudget")]
        [Column("nb_nfact")]
        public virtual string FactorNYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for TotalNYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "TotalNYearBudget")]
        [Column("nb_nbudg")]
        public virtual decimal? TotalNYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for NYearPercentage in the MSDN documentation library.
        /// </summary>
        [Display(Name = "NYearPercentage")]
        [Column("nb_naperc")]
        public virtual decimal? NYearPercentage { get; set; }

        /// <summary>
        /// There is no documentation for Per14CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per14CurrentBudget")]
        [Column("nb_cbp14")]
        public virtual decimal? Per14CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per15CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per15CurrentBudget")]
        [Column("nb_cbp15")]
        public virtual decimal? Per15CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per16CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per16CurrentBudget")]
        [Column("nb_cbp16")]
        public virtual decimal? Per16CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per17CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per17CurrentBudget")]
        [Column("nb_cbp17")]
        public virtual decimal? Per17CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per18CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per18CurrentBudget")]
        [Column("nb_cbp18")]
        public virtual decimal? Per18CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per19CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per19CurrentBudget")]
        [Column("nb_cbp19")]
        public virtual decimal? Per19CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per20CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per20CurrentBudget")]
        [Column("nb_cbp20")]
        public virtual decimal? Per20CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per14RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per14RevBudget")]
        [Column("nb_rbp14")]
        public virtual decimal? Per14RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per15RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per15RevBudget")]
        [Column("nb_rbp15")]
        public virtual decimal? Per15RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per16RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per16RevBudget")]
        [Column("nb_rbp16")]
        public virtual decimal? Per16RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per17RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per17RevBudget")]
        [Column("nb_rbp17")]
        public virtual decimal? Per17RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per18RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per18RevBudget")]
        [Column("nb_rbp18")]
        public virtual decimal? Per18RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per19RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per19RevBudget")]
        [Column("nb_rbp19")]
        public virtual decimal? Per19RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per20RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per20RevBudget")]
        [Column("nb_rbp20")]
        public virtual decimal? Per20RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per14PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per14PreviousBudget")]
        [Column("nb_pb14")]
        public virtual decimal? Per14PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per15PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per15PreviousBudget")]
        [Column("nb_pb15")]
        public virtual decimal? Per15PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per16PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per16PreviousBudget")]
        [Column("nb_pb16")]
        public virtual decimal? Per16PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per17PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per17PreviousBudget")]
        [Column("nb_pb17")]
        public virtual decimal? Per17PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per18PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per18PreviousBudget")]
        [Column("nb_pb18")]
        public virtual decimal? Per18PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per19PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per19PreviousBudget")]
        [Column("nb_pb19")]
        public virtual decimal? Per19PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per20PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per20PreviousBudget")]
        [Column("nb_pb20")]
        public virtual decimal? Per20PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per14PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per14PrrvBudget")]
        [Column("nb_pr14")]
        public virtual decimal? Per14PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per15PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per15PrrvBudget")]
        [Column("nb_pr15")]
        public virtual decimal? Per15PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per16PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per16PrrvBudget")]
        [Column("nb_pr16")]
        public virtual decimal? Per16PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per17PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per17PrrvBudget")]
        [Column("nb_pr17")]
        public virtual decimal? Per17PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per18PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per18PrrvBudget")]
        [Column("nb_pr18")]
        public virtual decimal? Per18PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per19PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per19PrrvBudget")]
        [Column("nb_pr19")]
        public virtual decimal? Per19PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per20PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per20PrrvBudget")]
        [Column("nb_pr20")]
        public virtual decimal? Per20PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per14NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per14NYearBudget")]
        [Column("nb_nb14")]
        public virtual decimal? Per14NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per15NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per15NYearBudget")]
        [Column("nb_nb15")]
        public virtual decimal? Per15NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per16NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per16NYearBudget")]
        [Column("nb_nb16")]
        public virtual decimal? Per16NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per17NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per17NYearBudget")]
        [Column("nb_nb17")]
        public virtual decimal? Per17NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per18NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per18NYearBudget")]
        [Column("nb_nb18")]
        public virtual decimal? Per18NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per19NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per19NYearBudget")]
        [Column("nb_nb19")]
        public virtual decimal? Per19NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per20NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per20NYearBudget")]
        [Column("nb_nb20")]
        public virtual decimal? Per20NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per14NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per14NYearRevisedBudget")]
        [Column("nb_nr14")]
        public virtual decimal? Per14NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per15NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per15NYearRevisedBudget")]
        [Column("nb_nr15")]
        public virtual decimal? Per15NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per16NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per16NYearRevisedBudget")]
        [Column("nb_nr16")]
        public virtual decimal? Per16NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per17NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per17NYearRevisedBudget")]
        [Column("nb_nr17")]
        public virtual decimal? Per17NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per18NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per18NYearRevisedBudget")]
        [Column("nb_nr18")]
        public virtual decimal? Per18NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per19NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per19NYearRevisedBudget")]
        [Column("nb_nr19")]
        public virtual decimal? Per19NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per20NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per20NYearRevisedBudget")]
        [Column("nb_nr20")]
        public virtual decimal? Per20NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per21CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per21CurrentBudget")]
        [Column("nb_cbp21")]
        public virtual decimal? Per21CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per22CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per22CurrentBudget")]
        [Column("nb_cbp22")]
        public virtual decimal? Per22CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per23CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per23CurrentBudget")]
        [Column("nb_cbp23")]
        public virtual decimal? Per23CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per24CurrentBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per24CurrentBudget")]
        [Column("nb_cbp24")]
        public virtual decimal? Per24CurrentBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per21RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per21RevBudget")]
        [Column("nb_rbp21")]
        public virtual decimal? Per21RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per22RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per22RevBudget")]
        [Column("nb_rbp22")]
        public virtual decimal? Per22RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per23RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per23RevBudget")]
        [Column("nb_rbp23")]
        public virtual decimal? Per23RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per24RevBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per24RevBudget")]
        [Column("nb_rbp24")]
        public virtual decimal? Per24RevBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per21PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per21PreviousBudget")]
        [Column("nb_pb21")]
        public virtual decimal? Per21PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per22PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per22PreviousBudget")]
        [Column("nb_pb22")]
        public virtual decimal? Per22PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per23PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per23PreviousBudget")]
        [Column("nb_pb23")]
        public virtual decimal? Per23PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per24PreviousBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per24PreviousBudget")]
        [Column("nb_pb24")]
        public virtual decimal? Per24PreviousBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per21PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per21PrrvBudget")]
        [Column("nb_pr21")]
        public virtual decimal? Per21PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per22PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per22PrrvBudget")]
        [Column("nb_pr22")]
        public virtual decimal? Per22PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per23PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per23PrrvBudget")]
        [Column("nb_pr23")]
        public virtual decimal? Per23PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per24PrrvBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per24PrrvBudget")]
        [Column("nb_pr24")]
        public virtual decimal? Per24PrrvBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per21NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per21NYearBudget")]
        [Column("nb_nb21")]
        public virtual decimal? Per21NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per22NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per22NYearBudget")]
        [Column("nb_nb22")]
        public virtual decimal? Per22NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per23NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per23NYearBudget")]
        [Column("nb_nb23")]
        public virtual decimal? Per23NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per24NYearBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per24NYearBudget")]
        [Column("nb_nb24")]
        public virtual decimal? Per24NYearBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per21NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per21NYearRevisedBudget")]
        [Column("nb_nr21")]
        public virtual decimal? Per21NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per22NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per22NYearRevisedBudget")]
        [Column("nb_nr22")]
        public virtual decimal? Per22NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per23NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per23NYearRevisedBudget")]
        [Column("nb_nr23")]
        public virtual decimal? Per23NYearRevisedBudget { get; set; }

        /// <summary>
        /// There is no documentation for Per24NYearRevisedBudget in the MSDN documentation library.
        /// </summary>
        [Display(Name = "Per24NYearRevisedBudget")]
        [Column("nb_nr24")]
        public virtual decimal? Per24NYearRevisedBudget { get; set; }

        /// <summary>
        /// Related factor record, reachable only as a navigation because no foreign key property is
        /// declared next to it. Both StockProfileCode (nb_fact) and FactorNYearBudget (nb_nfact)
        /// hold factor-like codes, and nothing here says which one the relationship uses, so check
        /// the model configuration before changing either column. The property is virtual, so EF
        /// Core can override it in a proxy when lazy loading is switched on. Without Include or
        /// lazy loading it stays null after a query, and a null here does not mean the factor is
        /// missing.
        /// </summary>
        public virtual NominalFactor NominalFactor { get; set; }
        /// <summary>
        /// Account this budget belongs to. NominalAccountCode is both the [Key] and the declared
        /// primary key, so each account code can have at most one budget row in nbudg. Adding a
        /// second budget row for the same code fails on insert, and changing the key changes that
        /// one-per-account rule for every caller. Like the factor navigation, it is null unless it
        /// is loaded explicitly.
        /// </summary>
        public virtual NominalAccount NominalAccount { get; set; }
        /// <summary>
        /// <para>The source field for the dynamic link.</para>
        /// <para>This property is for internal use only, and should not be used directly within the code.</para>
        /// </summary>
        [Display(Name = "_Calculation_joinfield_nbudg_NominalAccount_1c3ee15ed5714a36a6c62dfbb6170966")]
        [Column("_Calculation_joinfield_nbudg_NominalAccount_1c3ee15ed5714a36a6c62dfbb6170966")]
        [NotMapped]
        public virtual string _Calculation_joinfield_nbudg_NominalAccount_1c3ee15ed5714a36a6c62dfbb6170966 { get; set; }

        /// <summary>
        /// <para>The target field for the dynamic link.</para>
        /// <para>This property is for internal use only, and should not be used directly within the code.</para>
        /// </summary>
        [Display(Name = "_Calculation_joinfield_nbudg_NominalAccount_25d0c7208802457caee881d8151a4125")]
        [Column("_Calculation_joinfield_nbudg_NominalAccount_25d0c7208802457caee881d8151a4125")]
        [NotMapped]
        public virtual string _Calculation_joinfield_nbudg_NominalAccount_25d0c7208802457caee881d8151a4125 { get; set; }

        /// <summary>
        /// There is no documentation for ConversionSource in the MSDN documentation library.
        /// </summary>
        [NotMapped]
        public string ConversionSource => _Calculation_joinfield_nbudg_NominalAccount_1c3ee15ed5714a36a6c62dfbb6170966;

        /// <summary>
        /// There is no documentation for ConversionTarget in the MSDN documentation library.
        /// </summary>
        [NotMapped]
        public NominalAccountMinimal ConversionTarget { get => this.NominalAccountMinimal; set => this.NominalAccountMinimal = value; }
        /// <summary>
        /// Backing property for ConversionTarget, which reads and writes it directly, so setting
        /// either one changes both. It is unrelated to the [NotMapped] join-field strings.
        /// ConversionSource returns the source join field, which is not a database column. That
        /// field holds only what code assigns to it and is null after a plain query. Renaming or
        /// removing this property also breaks ConversionTarget, and through it the
        /// IUserNominalAccountMinimal contract the class implements.
        /// </summary>
        public virtual NominalAccountMinimal NominalAccountMinimal { get; set; }
    }
}
