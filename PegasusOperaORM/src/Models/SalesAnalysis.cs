/*
 * Maps one row of the sanal table as an Entity Framework entity. Each column has a readable
 * property and a compile-error alias named after the raw column. The three-argument constructor
 * can run SetDefaultValues and SetNewRecordId to prepare a new row. The NominalDepartment and
 * NominalProject properties look their entities up lazily through the parent context, and PreSave
 * writes the codes of any entity fetched or assigned there back into the code columns. Computed
 * enum and display-text properties translate the letter and number codes kept in several columns.
 * CopyRecord starts a fluent SalesAnalysisCopyRecordRequest that copies columns, filtered through
 * the nested Fields enum, into another SalesAnalysis or into a SalesHistory.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using DelegateDecompiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
  /// <summary>
  /// sanal - Analysis History File
  /// </summary>
  [Table("sanal")]
  public class SalesAnalysis : CoreModelClass
  {
    /// <summary>
    /// Returns the same literal as the Table attribute and the static GetDatabaseTableName, so
    /// renaming the table means changing all three together.
    /// </summary>
    public override string GetTableName()
    {
      return "sanal";
    }

    /// <summary>
    /// Static twin of GetTableName, so callers can get the table name without building an entity.
    /// </summary>
    public static string GetDatabaseTableName()
    {
      return "sanal";
    }
    /// <summary>
    /// Each navigation cache pairs an object field with a flag. The flag is set once a lookup has
    /// run or a value has been assigned, even when the result is null, so the getter does not query
    /// again. PreSave checks the same flag before copying a code back.
    /// </summary>
    private NominalDepartment __NominalDepartment = null;
    private bool __FetchedNominalDepartment = false;
    private NominalProject __NominalProject = null;
    private bool __FetchedNominalProject = false;
    /// <summary>
    /// Leaves ParentContext unset and every string property null. Without a context the lazy
    /// NominalDepartment and NominalProject getters return null without querying. AdvancedEnum and
    /// AdvancedDisplayText call Trim on Advanced, so Advanced must be given a value before either
    /// is read.
    /// </summary>
    public SalesAnalysis(){ }

    /// <summary>
    /// Stores the context before the optional steps, so SetDefaultValues and SetNewRecordId run on
    /// an entity already tied to it. With both flags false, the entity only gets the context, and
    /// its strings stay null until a caller fills them.
    /// </summary>
    public SalesAnalysis(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
      this.ParentContext = parentContext;
      // Skipping this leaves strings null and RecordStatus at 0, which RecordStatusType reads as
      // UnknownType.
      if (setDefaultValues)
        this.SetDefaultValues();

      // Independent of the defaults flag, so an id can be assigned without resetting any column
      // values.
      if(setRecordNewId)
        this.SetNewRecordId();
    }
    /// <summary>
    /// Sets every string column to empty rather than null, stamps both audit dates and sets
    /// RecordStatus to 1. Decimal and bool columns keep their C# defaults of 0 and false.
    /// TransactionDate, CreationDate and TaxPoint stay null, so any date on them has to come from
    /// the caller.
    /// </summary>
    public void SetDefaultValues()
    {
      SalesAccountCode = "";
      DeliveryAccountCode = "";
      Reference = "";
      Type = "";
      RegionCode = "";
      TerritoryCode = "";
      CustomerTypeCode = "";
      CustomerAnalysis = "";
      VatRegistrationCountryPreference = "";
      VatRegistration = "";
      Advanced = "";
      DestinationCountryCode = "";
      CurrencyCode = "";
      AnalysisCode = "";
      ProductCode = "";
      VatCountryTypeCode = "";
      VatTypeCode = "";
      VatCode = "";
      CommodityCode = "";
      DeliveryTerms = "";
      NatureOfTransaction = "";
      ModeOfTransport = "";
      Description = "";
      ExtendedDescription = "";
      JobNumber = "";
      Phase = "";
      CostCode = "";
      JobLineNumber = "";
      NominalProjectCode = "";
      NominalDepartmentCode = "";
      OriginCountryCode = "";
      // Each audit date gets its own call to Now().
      RecordCreationDate = Now();
      RecordLastModifiedDate = Now();
      // 1 is the value RecordStatusType reads back as Active.
      RecordStatus = 1;
    }
    /// <summary>
    /// Writes navigation choices back into the mapped code columns. Only a department or project
    /// that has been fetched or assigned through its property and is not null overwrites its code.
    /// An entity whose navigation properties were never touched keeps whatever codes were set on it
    /// directly.
    /// </summary>
    internal override void PreSave(CoreContext context)
    {
      // Example: assigning a department whose code is "D1" makes NominalDepartmentCode "D1" here,
      // even if NominalDepartmentCode was set to another value after the assignment. Assigning
      // null sets the flag but skips this branch, so the existing code is kept.
      if (__FetchedNominalDepartment && __NominalDepartment != null)
      {
        NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
      }
      // Same rule as the department branch, applied to the project and NominalProjectCode.
      if (__FetchedNominalProject && __NominalProject != null)
      {
        NominalProjectCode = __NominalProject.NominalProjectCode;
      }
    }

    /// <summary>
    /// Replaces RecordId with the value from NewId, whatever id the entity held before, so calling
    /// it on a loaded record gives that record a different id.
    /// </summary>
    public void SetNewRecordId()
    {
      this.RecordId = NewId();
    }

    /// <summary>
    /// Nothing is copied yet: the request only remembers this entity as the source until Into,
    /// AsSalesAnalysis or AsSalesHistory is called, and it reads the source's values at that
    /// moment.
    /// </summary>
    public SalesAnalysisCopyRecordRequest CopyRecord()
    {
      return new SalesAnalysisCopyRecordRequest(this);
    }

    /// <summary>
    /// Account
    /// </summary>
    [Column("sa_account")]
    [Display(Name = "Account")]
    [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string          SalesAccountCode                      { get; set; }

    /// <summary>
    /// Each NotMapped property marked Obsolete with error set to true aliases the mapped property
    /// above it under its raw column name. Any reference to the alias fails to compile with a
    /// message naming the property to use, and NotMapped keeps Entity Framework from treating it as
    /// a second column. SalesAccountCode is marked OperaRequired as text, and SetDefaultValues
    /// gives it an empty string.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SalesAccountCode' instead.", true)]
    public virtual string          _sa_account                           { get; set; }

    /// <summary>
    /// Delivery Account
    /// </summary>
    [Column("sa_daccnt")]
    [Display(Name = "Delivery Account")]
    public virtual string          DeliveryAccountCode                   { get; set; }

    /// <summary>
    /// DeliveryAccountCode has no OperaRequired attribute. It gets an empty string from
    /// SetDefaultValues, and both Into overloads copy it under the same name.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'DeliveryAccountCode' instead.", true)]
    public virtual string          _sa_daccnt                            { get; set; }

    /// <summary>
    /// Transaction Date
    /// </summary>
    [Column("sa_trdate")]
    [Display(Name = "Transaction Date")]
    [OperaRequired(ErrorMessage = "Transaction Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime?       TransactionDate                       { get; set; }

    /// <summary>
    /// TransactionDate is nullable yet marked OperaRequired with DateType. SetDefaultValues leaves
    /// it null. Into(SalesHistory) copies it into the history's Date property rather than a
    /// property of the same name.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'TransactionDate' instead.", true)]
    public virtual DateTime?       _sa_trdate                            { get; set; }

    /// <summary>
    /// Creation Date
    /// </summary>
    [Column("sa_crdate")]
    [Display(Name = "Creation Date")]
    public virtual DateTime?       CreationDate                          { get; set; }

    /// <summary>
    /// CreationDate is a nullable column separate from RecordCreationDate. It is in the Fields
    /// enum, so copies carry it into another SalesAnalysis, but Into(SalesHistory) does not copy
    /// it.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CreationDate' instead.", true)]
    public virtual DateTime?       _sa_crdate                            { get; set; }

    /// <summary>
    /// Tax point
    /// </summary>
    [Column("sa_taxdate")]
    [Display(Name = "Tax Point")]
    public virtual DateTime?       TaxPoint                              { get; set; }

    /// <summary>
    /// TaxPoint is nullable, starts null and is copied only into another SalesAnalysis, not into a
    /// SalesHistory.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'TaxPoint' instead.", true)]
    public virtual DateTime?       _sa_taxdate                           { get; set; }

    /// <summary>
    /// Reference
    /// </summary>
    [Column("sa_trref")]
    [Display(Name = "Reference")]
    [OperaRequired(ErrorMessage = "Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string          Reference                             { get; set; }

    /// <summary>
    /// Reference is OperaRequired as text and defaults to an empty string.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Reference' instead.", true)]
    public virtual string          _sa_trref                             { get; set; }

    /// <summary>
    /// Type
    /// </summary>
    [Column("sa_trtype")]
    [Display(Name = "Type")]
    [OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string          Type                                  { get; set; }

    /// <summary>
    /// Type holds the letter read by TypeEnum and TypeDisplayText. Only "I" and "C" are recognised,
    /// with exact, case-sensitive matching, and the empty default reads as Unknown.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Type' instead.", true)]
    public virtual string          _sa_trtype                            { get; set; }

    /// <summary>
    /// Region
    /// </summary>
    [Column("sa_region")]
    [Display(Name = "Region")]
    public virtual string          RegionCode                            { get; set; }

    /// <summary>
    /// RegionCode and TerritoryCode default to empty strings and are copied under the same names by
    /// both Into overloads.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RegionCode' instead.", true)]
    public virtual string          _sa_region                            { get; set; }

    /// <summary>
    /// Territory
    /// </summary>
    [Column("sa_terr")]
    [Display(Name = "Territory")]
    public virtual string          TerritoryCode                         { get; set; }

    [NotMapped]
    [Obsolete("Use property 'TerritoryCode' instead.", true)]
    public virtual string          _sa_terr                              { get; set; }

    /// <summary>
    /// Cust.Type
    /// </summary>
    [Column("sa_custype")]
    [Display(Name = "Cust.Type")]
    public virtual string          CustomerTypeCode                      { get; set; }

    [NotMapped]
    [Obsolete("Use property 'CustomerTypeCode' instead.", true)]
    public virtual string          _sa_custype                           { get; set; }

    /// <summary>
    /// Cust.Analysis
    /// </summary>
    [Column("sa_cusanal")]
    [Display(Name = "Cust.Analysis")]
    public virtual string          CustomerAnalysis                      { get; set; }

    /// <summary>
    /// CustomerAnalysis goes into the SalesHistory property CustomerAnalCode when copied there, and
    /// keeps its own name when copied into another SalesAnalysis.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CustomerAnalysis' instead.", true)]
    public virtual string          _sa_cusanal                           { get; set; }

    /// <summary>
    /// VAT Reg Country Preference
    /// </summary>
    [Column("sa_regctry")]
    [Display(Name = "VAT Reg Country Pref")]
    public virtual string          VatRegistrationCountryPreference      { get; set; }

    [NotMapped]
    [Obsolete("Use property 'VatRegistrationCountryPreference' instead.", true)]
    public virtual string          _sa_regctry                           { get; set; }

    /// <summary>
    /// VAT Reg
    /// </summary>
    [Column("sa_regvat")]
    [Display(Name = "VAT Reg")]
    public virtual string          VatRegistration                       { get; set; }

    [NotMapped]
    [Obsolete("Use property 'VatRegistration' instead.", true)]
    public virtual string          _sa_regvat                            { get; set; }

    /// <summary>
    /// Advanced
    /// </summary>
    [Column("sa_advance")]
    [Display(Name = "Advanced")]
    public virtual string          Advanced                              { get; set; }

    /// <summary>
    /// Advanced holds a blank, "N" or "Y". It is read through Trim by AdvancedEnum and
    /// AdvancedDisplayText, so surrounding spaces do not change the result, but a null value makes
    /// both throw.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Advanced' instead.", true)]
    public virtual string          _sa_advance                           { get; set; }

    /// <summary>
    /// Inter Branch ?
    /// </summary>
    [Column("sa_interbr")]
    [Display(Name = "Inter Branch ?")]
    public virtual bool            InterBranch                           { get; set; }

    /// <summary>
    /// InterBranch is a plain bool column, false on a new entity, and is copied only into another
    /// SalesAnalysis.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'InterBranch' instead.", true)]
    public virtual bool            _sa_interbr                           { get; set; }

    /// <summary>
    /// Destination Country
    /// </summary>
    [Column("sa_country")]
    [Display(Name = "Destination Country")]
    public virtual string          DestinationCountryCode                { get; set; }

    [NotMapped]
    [Obsolete("Use property 'DestinationCountryCode' instead.", true)]
    public virtual string          _sa_country                           { get; set; }

    /// <summary>
    /// Northern Ireland Ind
    /// </summary>
    [Column("sa_nrthire")]
    [Display(Name = "Northern Ireland Ind")]
    public virtual bool            NorthernIrelandIndicator              { get; set; }

    [NotMapped]
    [Obsolete("Use property 'NorthernIrelandIndicator' instead.", true)]
    public virtual bool            _sa_nrthire                           { get; set; }

    /// <summary>
    /// F.Currency
    /// </summary>
    [Column("sa_fcurr")]
    [Display(Name = "F.Currency")]
    public virtual string          CurrencyCode                          { get; set; }

    /// <summary>
    /// CurrencyCode defaults to an empty string and is not copied into a SalesHistory.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CurrencyCode' instead.", true)]
    public virtual string          _sa_fcurr                             { get; set; }

    /// <summary>
    /// F.Decimals
    /// </summary>
    [Column("sa_fcdec")]
    [Display(Name = "F.Decimals")]
    [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         ForeignDecimals                       { get; set; }

    /// <summary>
    /// ForeignDecimals is range-checked as a decimal from 0 to 9 by its Range attribute, so 10
    /// fails validation while 9 passes. The attribute does not stop the setter from storing 10.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'ForeignDecimals' instead.", true)]
    public virtual decimal         _sa_fcdec                             { get; set; }

    /// <summary>
    /// Max Settlement Disc
    /// </summary>
    [Column("sa_setdisc")]
    [Display(Name = "Max Settlement Disc")]
    [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         MaxSettlementDiscount                 { get; set; }

    /// <summary>
    /// MaxSettlementDiscount is range-checked from -999999999 to 9999999999: nine nines on the
    /// negative side and ten on the positive side.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'MaxSettlementDiscount' instead.", true)]
    public virtual decimal         _sa_setdisc                           { get; set; }

    /// <summary>
    /// Analysis Code
    /// </summary>
    [Column("sa_ancode")]
    [Display(Name = "Analysis Code")]
    [OperaRequired(ErrorMessage = "Analysis Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string          AnalysisCode                          { get; set; }

    /// <summary>
    /// AnalysisCode is OperaRequired as text and defaults to an empty string. Both Into overloads
    /// copy it under the same name.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'AnalysisCode' instead.", true)]
    public virtual string          _sa_ancode                            { get; set; }

    /// <summary>
    /// Product Code
    /// </summary>
    [Column("sa_product")]
    [Display(Name = "Product Code")]
    public virtual string          ProductCode                           { get; set; }

    [NotMapped]
    [Obsolete("Use property 'ProductCode' instead.", true)]
    public virtual string          _sa_product                           { get; set; }

    /// <summary>
    /// Value
    /// </summary>
    [Column("sa_trvalue")]
    [Display(Name = "Value")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         Value                                 { get; set; }

    /// <summary>
    /// Value is range-checked from -99999999999 to 999999999999. For example, -100000000000 fails,
    /// while 999999999999 passes.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Value' instead.", true)]
    public virtual decimal         _sa_trvalue                           { get; set; }

    /// <summary>
    /// Foreign Value
    /// </summary>
    [Column("sa_fcval")]
    [Display(Name = "Foreign Value")]
    [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         ForeignValue                          { get; set; }

    /// <summary>
    /// ForeignValue has one digit fewer on each side than Value: -9999999999 to 99999999999.
    /// ForeignCost, ForeignSdValue and ForeignVat use the same bounds.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'ForeignValue' instead.", true)]
    public virtual decimal         _sa_fcval                             { get; set; }

    /// <summary>
    /// VAT Value
    /// </summary>
    [Column("sa_vatval")]
    [Display(Name = "VAT Value")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         VatValue                              { get; set; }

    /// <summary>
    /// VatValue, CostValue, SdValue, NetMassInKgs, SuppUnits and DiscardedCosts share Value's
    /// bounds of -99999999999 to 999999999999.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'VatValue' instead.", true)]
    public virtual decimal         _sa_vatval                            { get; set; }

    /// <summary>
    /// Cost Value
    /// </summary>
    [Column("sa_cost")]
    [Display(Name = "Cost Value")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         CostValue                             { get; set; }

    [NotMapped]
    [Obsolete("Use property 'CostValue' instead.", true)]
    public virtual decimal         _sa_cost                              { get; set; }

    /// <summary>
    /// Foreign Cost
    /// </summary>
    [Column("sa_fccost")]
    [Display(Name = "Foreign Cost")]
    [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         ForeignCost                           { get; set; }

    /// <summary>
    /// ForeignCost shares the foreign-value bounds and is copied only into another SalesAnalysis.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'ForeignCost' instead.", true)]
    public virtual decimal         _sa_fccost                            { get; set; }

    /// <summary>
    /// VAT Country Type
    /// </summary>
    [Column("sa_vatctry")]
    [Display(Name = "VAT Country Type")]
    [OperaRequired(ErrorMessage = "VAT Country Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string          VatCountryTypeCode                    { get; set; }

    /// <summary>
    /// VatCountryTypeCode is OperaRequired and read by VatCountryTypeCodeEnum, which knows "H",
    /// "R", "U" and "N". Unlike Advanced, it is compared without trimming, so "H " reads as
    /// Unknown.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'VatCountryTypeCode' instead.", true)]
    public virtual string          _sa_vatctry                           { get; set; }

    /// <summary>
    /// VAT Code Type
    /// </summary>
    [Column("sa_vattype")]
    [Display(Name = "VAT Code Type")]
    [OperaRequired(ErrorMessage = "VAT Code Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string          VatTypeCode                           { get; set; }

    /// <summary>
    /// VatTypeCode is OperaRequired and read by VatTypeCodeEnum, which knows "S", "N", "U" and "V".
    /// The same letter "N" means something different here than in VatCountryTypeCode.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'VatTypeCode' instead.", true)]
    public virtual string          _sa_vattype                           { get; set; }

    /// <summary>
    /// VAT Code
    /// </summary>
    [Column("sa_anvat")]
    [Display(Name = "VAT Code")]
    [OperaRequired(ErrorMessage = "VAT Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string          VatCode                               { get; set; }

    /// <summary>
    /// VatCode is OperaRequired as text and defaults to an empty string, and it is not copied into
    /// a SalesHistory.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'VatCode' instead.", true)]
    public virtual string          _sa_anvat                             { get; set; }

    /// <summary>
    /// VAT Rate
    /// </summary>
    [Column("sa_vatrate")]
    [Display(Name = "VAT Rate")]
    [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         VatRate                               { get; set; }

    /// <summary>
    /// VatRate is range-checked from -9999 to 99999, so 100000 fails validation.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'VatRate' instead.", true)]
    public virtual decimal         _sa_vatrate                           { get; set; }

    /// <summary>
    /// Outputs
    /// </summary>
    [Column("sa_box6")]
    [Display(Name = "Outputs")]
    public virtual bool            Outputs                               { get; set; }

    /// <summary>
    /// The bool flags from Outputs through SdInclude start false and are copied into another
    /// SalesAnalysis only.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Outputs' instead.", true)]
    public virtual bool            _sa_box6                              { get; set; }

    /// <summary>
    /// EC supplies value
    /// </summary>
    [Column("sa_box8")]
    [Display(Name = "EC supplies value")]
    public virtual bool            EcSuppliesValue                       { get; set; }

    [NotMapped]
    [Obsolete("Use property 'EcSuppliesValue' instead.", true)]
    public virtual bool            _sa_box8                              { get; set; }

    /// <summary>
    /// Output tax
    /// </summary>
    [Column("sa_box1")]
    [Display(Name = "Output tax")]
    public virtual bool            OutputTax                             { get; set; }

    [NotMapped]
    [Obsolete("Use property 'OutputTax' instead.", true)]
    public virtual bool            _sa_box1                              { get; set; }

    /// <summary>
    /// ESL Include
    /// </summary>
    [Column("sa_eslsupp")]
    [Display(Name = "ESL Include")]
    public virtual bool            EslInclude                            { get; set; }

    [NotMapped]
    [Obsolete("Use property 'EslInclude' instead.", true)]
    public virtual bool            _sa_eslsupp                           { get; set; }

    /// <summary>
    /// Process Item ESL
    /// </summary>
    [Column("sa_eslproc")]
    [Display(Name = "Process Item ESL")]
    public virtual bool            ProcessItemEsl                        { get; set; }

    [NotMapped]
    [Obsolete("Use property 'ProcessItemEsl' instead.", true)]
    public virtual bool            _sa_eslproc                           { get; set; }

    /// <summary>
    /// Pre Process SD
    /// </summary>
    [Column("sa_ssdpre")]
    [Display(Name = "Pre Process SD")]
    public virtual bool            PreProcessSd                          { get; set; }

    [NotMapped]
    [Obsolete("Use property 'PreProcessSd' instead.", true)]
    public virtual bool            _sa_ssdpre                            { get; set; }

    /// <summary>
    /// Post Process SD
    /// </summary>
    [Column("sa_ssdpost")]
    [Display(Name = "Post Process SD")]
    public virtual bool            PostProcessSd                         { get; set; }

    [NotMapped]
    [Obsolete("Use property 'PostProcessSd' instead.", true)]
    public virtual bool            _sa_ssdpost                           { get; set; }

    /// <summary>
    /// SD Include
    /// </summary>
    [Column("sa_ssdsupp")]
    [Display(Name = "SD Include")]
    public virtual bool            SdInclude                             { get; set; }

    /// <summary>
    /// SdInclude, like the other process and include flags, has no counterpart in
    /// Into(SalesHistory).
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SdInclude' instead.", true)]
    public virtual bool            _sa_ssdsupp                           { get; set; }

    /// <summary>
    /// Commodity Code
    /// </summary>
    [Column("sa_commod")]
    [Display(Name = "Commodity Code")]
    public virtual string          CommodityCode                         { get; set; }

    /// <summary>
    /// CommodityCode defaults to an empty string and is copied only into another SalesAnalysis.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommodityCode' instead.", true)]
    public virtual string          _sa_commod                            { get; set; }

    /// <summary>
    /// Quantity
    /// </summary>
    [Column("sa_qty")]
    [Display(Name = "Quantity")]
    [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         Quantity                              { get; set; }

    /// <summary>
    /// Quantity is range-checked from -999999999 to 9999999999, the same bounds as
    /// MaxSettlementDiscount, and both Into overloads copy it.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Quantity' instead.", true)]
    public virtual decimal         _sa_qty                               { get; set; }

    /// <summary>
    /// Net Mass in Kgs.
    /// </summary>
    [Column("sa_netmass")]
    [Display(Name = "Net Mass in Kgs.")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         NetMassInKgs                          { get; set; }

    [NotMapped]
    [Obsolete("Use property 'NetMassInKgs' instead.", true)]
    public virtual decimal         _sa_netmass                           { get; set; }

    /// <summary>
    /// Supp. Units
    /// </summary>
    [Column("sa_suppqty")]
    [Display(Name = "Supp. Units")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         SuppUnits                             { get; set; }

    /// <summary>
    /// SuppUnits uses the wider Value bounds, unlike Quantity.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SuppUnits' instead.", true)]
    public virtual decimal         _sa_suppqty                           { get; set; }

    /// <summary>
    /// Delivery Terms
    /// </summary>
    [Column("sa_delterm")]
    [Display(Name = "Delivery Terms")]
    public virtual string          DeliveryTerms                         { get; set; }

    [NotMapped]
    [Obsolete("Use property 'DeliveryTerms' instead.", true)]
    public virtual string          _sa_delterm                           { get; set; }

    /// <summary>
    /// Nature of Transact.
    /// </summary>
    [Column("sa_transac")]
    [Display(Name = "Nature of Transact.")]
    public virtual string          NatureOfTransaction                   { get; set; }

    [NotMapped]
    [Obsolete("Use property 'NatureOfTransaction' instead.", true)]
    public virtual string          _sa_transac                           { get; set; }

    /// <summary>
    /// Mode of Transport
    /// </summary>
    [Column("sa_transpt")]
    [Display(Name = "Mode of Transport")]
    public virtual string          ModeOfTransport                       { get; set; }

    /// <summary>
    /// DeliveryTerms, NatureOfTransaction and ModeOfTransport default to empty strings and are
    /// copied only into another SalesAnalysis.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'ModeOfTransport' instead.", true)]
    public virtual string          _sa_transpt                           { get; set; }

    /// <summary>
    /// SD value
    /// </summary>
    [Column("sa_ssdval")]
    [Display(Name = "SD value")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         SdValue                               { get; set; }

    [NotMapped]
    [Obsolete("Use property 'SdValue' instead.", true)]
    public virtual decimal         _sa_ssdval                            { get; set; }

    /// <summary>
    /// Foreign SD value
    /// </summary>
    [Column("sa_ssdfval")]
    [Display(Name = "Foreign SD value")]
    [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         ForeignSdValue                        { get; set; }

    [NotMapped]
    [Obsolete("Use property 'ForeignSdValue' instead.", true)]
    public virtual decimal         _sa_ssdfval                           { get; set; }

    /// <summary>
    /// Transferred to VAT
    /// </summary>
    [Column("sa_sentvat")]
    [Display(Name = "Transferred to VAT")]
    public virtual bool            TransferredToVat                      { get; set; }

    /// <summary>
    /// TransferredToVat starts false and is copied only into another SalesAnalysis.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'TransferredToVat' instead.", true)]
    public virtual bool            _sa_sentvat                           { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    [Column("sa_desc")]
    [Display(Name = "Description")]
    public virtual string          Description                           { get; set; }

    [NotMapped]
    [Obsolete("Use property 'Description' instead.", true)]
    public virtual string          _sa_desc                              { get; set; }

    /// <summary>
    /// Extended Description
    /// </summary>
    [Column("sa_exten")]
    [Display(Name = "Extended Description")]
    public virtual string          ExtendedDescription                   { get; set; }

    [NotMapped]
    [Obsolete("Use property 'ExtendedDescription' instead.", true)]
    public virtual string          _sa_exten                             { get; set; }

    /// <summary>
    /// Job
    /// </summary>
    [Column("sa_jcstdoc")]
    [Display(Name = "Job")]
    public virtual string          JobNumber                             { get; set; }

    /// <summary>
    /// JobNumber, Phase, CostCode and JobLineNumber are strings, including the job line, and
    /// default to empty. Both Into overloads copy all four under the same names.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'JobNumber' instead.", true)]
    public virtual string          _sa_jcstdoc                           { get; set; }

    /// <summary>
    /// Phase
    /// </summary>
    [Column("sa_jphase")]
    [Display(Name = "Phase")]
    public virtual string          Phase                                 { get; set; }

    [NotMapped]
    [Obsolete("Use property 'Phase' instead.", true)]
    public virtual string          _sa_jphase                            { get; set; }

    /// <summary>
    /// Cost Code
    /// </summary>
    [Column("sa_jccode")]
    [Display(Name = "Cost Code")]
    public virtual string          CostCode                              { get; set; }

    [NotMapped]
    [Obsolete("Use property 'CostCode' instead.", true)]
    public virtual string          _sa_jccode                            { get; set; }

    /// <summary>
    /// Job Line
    /// </summary>
    [Column("sa_jline")]
    [Display(Name = "Job Line")]
    public virtual string          JobLineNumber                         { get; set; }

    [NotMapped]
    [Obsolete("Use property 'JobLineNumber' instead.", true)]
    public virtual string          _sa_jline                             { get; set; }

    /// <summary>
    /// Triang Item ESL
    /// </summary>
    [Column("sa_esltrig")]
    [Display(Name = "Triang Item ESL")]
    public virtual bool            TriangItemEsl                         { get; set; }

    [NotMapped]
    [Obsolete("Use property 'TriangItemEsl' instead.", true)]
    public virtual bool            _sa_esltrig                           { get; set; }

    /// <summary>
    /// Nominal Project
    /// </summary>
    [Column("sa_project")]
    [Display(Name = "Nominal Project")]
    public virtual string          NominalProjectCode                    { get; set; }

    /// <summary>
    /// NominalProjectCode is the key the lazy NominalProject getter searches by. PreSave overwrites
    /// it with the code of a fetched or assigned project that is not null.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'NominalProjectCode' instead.", true)]
    public virtual string          _sa_project                           { get; set; }

    /// <summary>
    /// Nominal Department
    /// </summary>
    [Column("sa_job")]
    [Display(Name = "Nominal Department")]
    public virtual string          NominalDepartmentCode                 { get; set; }

    /// <summary>
    /// NominalDepartmentCode is mapped to the sa_job column. The lazy NominalDepartment getter
    /// matches on it, and PreSave overwrites it with the code of a fetched or assigned department
    /// that is not null.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
    public virtual string          _sa_job                               { get; set; }

    /// <summary>
    /// Reverse Chrg Services VAT code
    /// </summary>
    [Column("sa_serv")]
    [Display(Name = "Reverse Chrg Services VAT code")]
    public virtual bool            ReverseChargeServicesVatCode          { get; set; }

    /// <summary>
    /// ReverseChargeServicesVatCode is a bool. Into(SalesHistory) writes it into the differently
    /// spelled history property ReverseChargeSevicesVatCode.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'ReverseChargeServicesVatCode' instead.", true)]
    public virtual bool            _sa_serv                              { get; set; }

    /// <summary>
    /// Discarded Costs
    /// </summary>
    [Column("sa_discost")]
    [Display(Name = "Discarded Costs")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         DiscardedCosts                        { get; set; }

    [NotMapped]
    [Obsolete("Use property 'DiscardedCosts' instead.", true)]
    public virtual decimal         _sa_discost                           { get; set; }

    /// <summary>
    /// Sett. Disc. VAT Adj.
    /// </summary>
    [Column("sa_adjsv")]
    [Display(Name = "Sett. Disc. VAT Adj.")]
    [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         SettlementDiscountVatAdjustment       { get; set; }

    /// <summary>
    /// SettlementDiscountVatAdjustment passes its Range check for 0 to 9, but the enum and display
    /// text recognise only 0, 1 and 2. A stored 3 is valid by range yet reads as Unknown with empty
    /// display text.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
    public virtual decimal         _sa_adjsv                             { get; set; }

    /// <summary>
    /// Domestic RC
    /// </summary>
    [Column("sa_domrc")]
    [Display(Name = "Domestic RC")]
    public virtual bool            DomesticReverseCharge                 { get; set; }

    [NotMapped]
    [Obsolete("Use property 'DomesticReverseCharge' instead.", true)]
    public virtual bool            _sa_domrc                             { get; set; }

    /// <summary>
    /// Origin Country Code
    /// </summary>
    [Column("sa_ctryorg")]
    [Display(Name = "Origin Country Code")]
    public virtual string          OriginCountryCode                     { get; set; }

    /// <summary>
    /// OriginCountryCode defaults to an empty string and is copied only into another SalesAnalysis.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'OriginCountryCode' instead.", true)]
    public virtual string          _sa_ctryorg                           { get; set; }

    /// <summary>
    /// Foreign VAT
    /// </summary>
    [Column("sa_fcvat")]
    [Display(Name = "Foreign VAT")]
    [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal         ForeignVat                            { get; set; }

    /// <summary>
    /// ForeignVat shares the foreign-value bounds and is not copied into a SalesHistory.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'ForeignVat' instead.", true)]
    public virtual decimal         _sa_fcvat                             { get; set; }

    /// <summary>
    /// Date created
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "Date created")]
    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime        RecordCreationDate                    { get; set; }

    /// <summary>
    /// RecordCreationDate is a non-nullable audit column that SetDefaultValues stamps. It is not a
    /// Fields member, so no copy carries it, and a copy keeps the date of the entity it was copied
    /// into.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime        _datecreated                          { get; set; }

    /// <summary>
    /// Date modified
    /// </summary>
    [Column("datemodified")]
    [Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime        RecordLastModifiedDate                { get; set; }

    /// <summary>
    /// RecordLastModifiedDate is also stamped only by SetDefaultValues in this class and is not in
    /// Fields, so copies never touch it.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime        _datemodified                         { get; set; }

    /// <summary>
    /// State
    /// </summary>
    [Column("state")]
    [Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short           RecordStatus                          { get; set; }

    /// <summary>
    /// RecordStatus holds 1, 2 or 3 as read by RecordStatusType. It is a Fields member, so a copy
    /// of a record with status 2 also gets status 2 unless RecordStatus is excluded.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short           _state                                { get; set; }

    /// <summary>
    /// Accounts (SL)
    /// </summary>
    [Display(Name = "Accounts (SL)")]
    public virtual SalesAccount SalesAccountsSl { get; set; }
    /// <summary>
    /// Sales Code
    /// </summary>
    [Display(Name = "Sales Code")]
    public virtual SalesCode SalesCode { get; set; }
    /// <summary>
    /// VAT Rate
    /// </summary>
    [Display(Name = "VAT Rate")]
    public virtual SystemVatRate SystemVatRate { get; set; }
    /// <summary>
    /// Commodity
    /// </summary>
    [Display(Name = "Commodity")]
    public virtual ECVATCommodity ECVATCommodity { get; set; }
    /// <summary>
    /// Country
    /// </summary>
    [Display(Name = "Country")]
    public virtual ECVATCountry ECVATCountry { get; set; }
    /// <summary>
    /// Exchange Rate
    /// </summary>
    [Display(Name = "Exchange Rate")]
    public virtual SystemExchangeRate SystemExchangeRate { get; set; }
    /// <summary>
    /// Nominal Department
    /// </summary>
    [NotMapped]
    [Display(Name = "Nominal Department")]
    public virtual NominalDepartment NominalDepartment
    {
      // Looks the department up once and caches it. Later reads return the cached value, which may
      // be null, without querying again.
      get
      {
        // Queries only when nothing has been fetched or assigned yet, a context is set and its
        // SalesToNominalCompany is not null. If SalesToNominalCompany is null, the getter returns
        // null without setting the flag, so a later read tries again once it is available.
        if (!__FetchedNominalDepartment && this.ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalDepartment == null)
        {
          // The cast is done a second time to get a typed handle for the query below.
          var context = ((CompanyDatabase)this.ParentContext);
          // Reached only after the condition above has already required a context.
          if (context == null)
          {
            throw new System.Exception("Unable to obtain parent context");
          }
          // Matches on the current NominalDepartmentCode and yields null when no department has
          // that code. The code is read only at this first lookup. If the code later changes from
          // "D1" to "D2", the getter still returns the "D1" department, and PreSave then writes
          // "D1" back.
          __NominalDepartment = context.SalesToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == NominalDepartmentCode);
          // Set even when the lookup found nothing, so a missing department is not searched for
          // again on every read.
          __FetchedNominalDepartment = true;
        }
        // Returns null without querying when there is no context, and returns whatever was last
        // assigned once the setter has run.
        return __NominalDepartment;
      }
      set
      {
        // Assigning the department changes no mapped column, so an Unchanged entry is marked
        // Modified for the code that PreSave writes back to be saved. The fetched flag is set even
        // for null, so the getter will not look the department up later.
        if (this.ParentContext != null && this.ParentContext.Entry(this).State == EntityState.Unchanged)
        {
          this.ParentContext.Entry(this).State = EntityState.Modified;
        }

        __FetchedNominalDepartment = true;
        __NominalDepartment = value;
      }
    }
    /// <summary>
    /// Names (Stk)
    /// </summary>
    [Display(Name = "Names (Stk)")]
    public virtual StockItem Product { get; set; }
    /// <summary>
    /// Nominal Project
    /// </summary>
    [NotMapped]
    [Display(Name = "Nominal Project")]
    public virtual NominalProject NominalProject
    {
      // Works like the NominalDepartment getter, but over NominalProjects, matching
      // NominalProjectCode.
      get
      {
        // A null SalesToNominalCompany returns null and leaves the flag unset, so the lookup is
        // retried later.
        if (!__FetchedNominalProject && this.ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalProject == null)
        {
          var context = ((CompanyDatabase)this.ParentContext);
          if (context == null)
          {
            throw new System.Exception("Unable to obtain parent context");
          }
          // Uses the code as it is at this first read. Later edits to NominalProjectCode do not
          // refresh the cached project, and PreSave writes the cached project's code back.
          __NominalProject = context.SalesToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == NominalProjectCode);
          // Set even when no project matched, so the cached null is returned from then on.
          __FetchedNominalProject = true;
        }
        // Returns the assigned or cached project, or null when no lookup could run.
        return __NominalProject;
      }
      set
      {
        // Like the department setter, this marks an Unchanged entry Modified before storing the
        // project, and it marks the project as fetched even when it is null.
        if (this.ParentContext != null && this.ParentContext.Entry(this).State == EntityState.Unchanged)
        {
          this.ParentContext.Entry(this).State = EntityState.Modified;
        }

        __FetchedNominalProject = true;
        __NominalProject = value;
      }
    }
    
    /// <summary>
    /// Record Status of the model
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
      // Maps RecordStatus 1 to Active, 2 to Deleted and 3 to Transaction. Every other value,
      // including the 0 of an entity built without defaults, reads as UnknownType.
      get
      {
        // These locals are typed short so the comparisons below match the short RecordStatus
        // without conversion.
        var statusActive = (short)1;
        var statusDeleted = (short)2;
        var statusTransaction = (short)3;

        if (this.RecordStatus == statusActive)
          return RecordStatusTypes.Active;
        else if (this.RecordStatus == statusDeleted)
          return RecordStatusTypes.Deleted;
        else if (this.RecordStatus == statusTransaction)
          return RecordStatusTypes.Transaction;
        else
        return RecordStatusTypes.UnknownType;
      }
      // Only Active and Deleted write a status, as 1 and 2. Assigning Transaction or UnknownType
      // leaves RecordStatus as it was.
      set
      {
        switch (value)
        {
          case RecordStatusTypes.Active:
            this.RecordStatus = 1;
            break;
          case RecordStatusTypes.Deleted:
            this.RecordStatus = 2;
            break;
        }
      }
    }

    /// <summary>
    /// Translates Type with exact comparison: "I" is Invoice, "C" is CreditNote, and anything else,
    /// including "", "i" and "I ", is Unknown.
    /// </summary>
    [Computed]
    [NotMapped]
    [Display(Name = "Type")]
    public SalesAnalysisTypeEnums TypeEnum
    {
      get
      {
        if (this.Type == "I")
          return SalesAnalysisTypeEnums.Invoice;
        else if (this.Type == "C")
          return SalesAnalysisTypeEnums.CreditNote;
        else
          return SalesAnalysisTypeEnums.Unknown;
      }
      // Assigning Unknown matches no case and leaves Type unchanged, so the empty default survives
      // a round trip as Unknown.
      set
      {
        switch (value)
        {
          case SalesAnalysisTypeEnums.Invoice:
            this.Type = "I";
            break;
          case SalesAnalysisTypeEnums.CreditNote:
            this.Type = "C";
            break;
          default:
            break;
        }
      }
    }
    
    /// <summary>
    /// Gives a label for the same two letters as TypeEnum and an empty string for any other value.
    /// There is no setter, so labels cannot be written back.
    /// </summary>
    [Computed]
    [Display(Name = "Type")]
    public virtual string TypeDisplayText
    {
      get
      {
        if (this.Type == "I")
          return "Invoice";
        else if (this.Type == "C")
          return "Cr.Note";
        else
          return "";
      }
    }
    
    /// <summary>
    /// Trims Advanced before comparing, so " Y" reads as Yes. Blank maps to the lowercase member
    /// no, which is separate from No for "N". This lets a blank round-trip: reading "" gives no,
    /// and assigning no writes "" back.
    /// </summary>
    [Computed]
    [NotMapped]
    [Display(Name = "Advanced")]
    public SalesAnalysisAdvancedEnums AdvancedEnum
    {
      get
      {
        if (this.Advanced.Trim() == "")
          return SalesAnalysisAdvancedEnums.no;
        else if (this.Advanced.Trim() == "N")
          return SalesAnalysisAdvancedEnums.No;
        else if (this.Advanced.Trim() == "Y")
          return SalesAnalysisAdvancedEnums.Yes;
        else
          return SalesAnalysisAdvancedEnums.Unknown;
      }
      // No writes "N", Yes writes "Y" and no writes "". Unknown matches no case and keeps the
      // current value.
      set
      {
        switch (value)
        {
          case SalesAnalysisAdvancedEnums.No:
            this.Advanced = "N";
            break;
          case SalesAnalysisAdvancedEnums.Yes:
            this.Advanced = "Y";
            break;
          case SalesAnalysisAdvancedEnums.no:
            this.Advanced = "";
            break;
          default:
            break;
        }
      }
    }
    
    /// <summary>
    /// Shows "No" for both a blank and "N", so the label cannot tell them apart while AdvancedEnum
    /// can. Any other letter shows an empty string.
    /// </summary>
    [Computed]
    [Display(Name = "Advanced")]
    public virtual string AdvancedDisplayText
    {
      get
      {
        if (this.Advanced.Trim() == "")
          return "No";
        else if (this.Advanced.Trim() == "N")
          return "No";
        else if (this.Advanced.Trim() == "Y")
          return "Yes";
        else
          return "";
      }
    }
    
    /// <summary>
    /// Compares VatCountryTypeCode exactly, without Trim: "H" is Home, "R" RegisteredEC, "U"
    /// UnregisteredEC and "N" NonEC. The empty default reads as Unknown.
    /// </summary>
    [Computed]
    [NotMapped]
    [Display(Name = "VAT Country Type")]
    public SalesAnalysisVatCountryTypeCodeEnums VatCountryTypeCodeEnum
    {
      get
      {
        if (this.VatCountryTypeCode == "H")
          return SalesAnalysisVatCountryTypeCodeEnums.Home;
        else if (this.VatCountryTypeCode == "R")
          return SalesAnalysisVatCountryTypeCodeEnums.RegisteredEC;
        else if (this.VatCountryTypeCode == "U")
          return SalesAnalysisVatCountryTypeCodeEnums.UnregisteredEC;
        else if (this.VatCountryTypeCode == "N")
          return SalesAnalysisVatCountryTypeCodeEnums.NonEC;
        else
          return SalesAnalysisVatCountryTypeCodeEnums.Unknown;
      }
      // Each known member writes its single letter. Unknown falls to default and leaves the code
      // unchanged.
      set
      {
        switch (value)
        {
          case SalesAnalysisVatCountryTypeCodeEnums.Home:
            this.VatCountryTypeCode = "H";
            break;
          case SalesAnalysisVatCountryTypeCodeEnums.RegisteredEC:
            this.VatCountryTypeCode = "R";
            break;
          case SalesAnalysisVatCountryTypeCodeEnums.UnregisteredEC:
            this.VatCountryTypeCode = "U";
            break;
          case SalesAnalysisVatCountryTypeCodeEnums.NonEC:
            this.VatCountryTypeCode = "N";
            break;
          default:
            break;
        }
      }
    }
    
    /// <summary>
    /// Labels the same four letters as VatCountryTypeCodeEnum and returns an empty string for
    /// anything else, including a padded value.
    /// </summary>
    [Computed]
    [Display(Name = "VAT Country Type")]
    public virtual string VatCountryTypeCodeDisplayText
    {
      get
      {
        if (this.VatCountryTypeCode == "H")
          return "Home";
        else if (this.VatCountryTypeCode == "R")
          return "Registered EC";
        else if (this.VatCountryTypeCode == "U")
          return "Unregistered EC";
        else if (this.VatCountryTypeCode == "N")
          return "Non EC";
        else
          return "";
      }
    }
    
    /// <summary>
    /// Maps "S" to Sale, "N" to BeyondScopeOfVAT, "U" to SalesUnregisteredCustomer and "V" to
    /// ReverseChargeSales. Matching is exact, so lowercase or padded codes read as Unknown.
    /// </summary>
    [Computed]
    [NotMapped]
    [Display(Name = "VAT Code Type")]
    public SalesAnalysisVatTypeCodeEnums VatTypeCodeEnum
    {
      get
      {
        if (this.VatTypeCode == "S")
          return SalesAnalysisVatTypeCodeEnums.Sale;
        else if (this.VatTypeCode == "N")
          return SalesAnalysisVatTypeCodeEnums.BeyondScopeOfVAT;
        else if (this.VatTypeCode == "U")
          return SalesAnalysisVatTypeCodeEnums.SalesUnregisteredCustomer;
        else if (this.VatTypeCode == "V")
          return SalesAnalysisVatTypeCodeEnums.ReverseChargeSales;
        else
          return SalesAnalysisVatTypeCodeEnums.Unknown;
      }
      // Writes the matching letter for each known member. Unknown leaves VatTypeCode unchanged.
      set
      {
        switch (value)
        {
          case SalesAnalysisVatTypeCodeEnums.Sale:
            this.VatTypeCode = "S";
            break;
          case SalesAnalysisVatTypeCodeEnums.BeyondScopeOfVAT:
            this.VatTypeCode = "N";
            break;
          case SalesAnalysisVatTypeCodeEnums.SalesUnregisteredCustomer:
            this.VatTypeCode = "U";
            break;
          case SalesAnalysisVatTypeCodeEnums.ReverseChargeSales:
            this.VatTypeCode = "V";
            break;
          default:
            break;
        }
      }
    }
    
    /// <summary>
    /// Labels the four VatTypeCode letters and returns an empty string for any other value.
    /// </summary>
    [Computed]
    [Display(Name = "VAT Code Type")]
    public virtual string VatTypeCodeDisplayText
    {
      get
      {
        if (this.VatTypeCode == "S")
          return "Sale";
        else if (this.VatTypeCode == "N")
          return "Beyond the Scope of VAT";
        else if (this.VatTypeCode == "U")
          return "Sales – Unregistered EC Customer";
        else if (this.VatTypeCode == "V")
          return "Reverse Charge Sales for Goods";
        else
          return "";
      }
    }
    
    /// <summary>
    /// Compares the decimal column with integer literals, so 1.00 reads as SettDiscVATAdjustment.
    /// Fractions such as 1.5 and whole values from 3 to 9 read as Unknown.
    /// </summary>
    [Computed]
    [NotMapped]
    [Display(Name = "Sett. Disc. VAT Adj.")]
    public SalesAnalysisSettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
    {
      get
      {
        if (this.SettlementDiscountVatAdjustment == 0)
          return SalesAnalysisSettlementDiscountVatAdjustmentEnums.NoAdjustment;
        else if (this.SettlementDiscountVatAdjustment == 1)
          return SalesAnalysisSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment;
        else if (this.SettlementDiscountVatAdjustment == 2)
          return SalesAnalysisSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment;
        else
          return SalesAnalysisSettlementDiscountVatAdjustmentEnums.Unknown;
      }
      // Writes 0, 1 or 2 for the three known members. Unknown keeps the current value.
      set
      {
        switch (value)
        {
          case SalesAnalysisSettlementDiscountVatAdjustmentEnums.NoAdjustment:
            this.SettlementDiscountVatAdjustment = 0;
            break;
          case SalesAnalysisSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
            this.SettlementDiscountVatAdjustment = 1;
            break;
          case SalesAnalysisSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
            this.SettlementDiscountVatAdjustment = 2;
            break;
          default:
            break;
        }
      }
    }
    
    /// <summary>
    /// Returns fixed labels for 0, 1 and 2 and an empty string for any other value.
    /// </summary>
    [Computed]
    [Display(Name = "Sett. Disc. VAT Adj.")]
    public virtual string SettlementDiscountVatAdjustmentDisplayText
    {
      get
      {
        if (this.SettlementDiscountVatAdjustment == 0)
          return "No Adjustment";
        else if (this.SettlementDiscountVatAdjustment == 1)
          return "Settlement DiscountountVAT Adjustment";
        else if (this.SettlementDiscountVatAdjustment == 2)
          return "General VAT Adjustment";
        else
          return "";
      }
    }

    /// <summary>
    /// Holds the copy settings started by CopyRecord: a source entity plus optional include and
    /// exclude lists of Fields members. The same request can copy into several targets, and each
    /// copy reads the source's values at the time it runs.
    /// </summary>
    public class SalesAnalysisCopyRecordRequest
    {
      /// <summary>
      /// The entity whose values are copied. The target overloads and both As methods read from it,
      /// and As methods also use its ParentContext.
      /// </summary>
      private SalesAnalysis ParentEntity { get; set; }
      private SalesAnalysis TemplateSalesAccount { get; set; }
      /// <summary>
      /// An empty include list means every field is allowed, so a request with no WithFields call
      /// copies all fields except those excluded.
      /// </summary>
      private List<SalesAnalysis.Fields> IncludedFields { get; set; } = new List<SalesAnalysis.Fields>();
      /// <summary>
      /// Exclusions are checked first in every field test, so a field in both lists is not copied.
      /// </summary>
      private List<SalesAnalysis.Fields> ExcludedFields { get; set; } = new List<SalesAnalysis.Fields>();

      public SalesAnalysisCopyRecordRequest(SalesAnalysis entity)
      {
        this.ParentEntity = entity;
      }

      /// <summary>
      /// Replaces any earlier include list rather than adding to it, so only the last WithFields
      /// call counts. The required first argument ensures the list is never left empty by this
      /// call. For example, WithFields(Value, VatValue) copies just those two fields.
      /// </summary>
      public SalesAnalysisCopyRecordRequest WithFields(SalesAnalysis.Fields field, params SalesAnalysis.Fields[] fields)
      {
        this.IncludedFields = fields.ToList();
        this.IncludedFields.Add(field);
        return this;
      }

      /// <summary>
      /// Also replaces any earlier exclude list. For example, WithFields(Value,
      /// VatValue).ExceptFields(VatValue) copies only Value.
      /// </summary>
      public SalesAnalysisCopyRecordRequest ExceptFields(SalesAnalysis.Fields field, params SalesAnalysis.Fields[] fields)
      {
        this.ExcludedFields = fields.ToList();
        this.ExcludedFields.Add(field);
        return this;
      }

      /// <summary>
      /// Runs one test per Fields member, in the enum's order. A field is copied when it is not
      /// excluded and the include list is empty or names it. Copied values overwrite the target's
      /// values, and fields that are not copied keep the target's values. RecordId, the audit dates
      /// and navigation properties are not Fields members, so they are never copied.
      /// </summary>
      public void Into(SalesAnalysis template)
      {
        // Example of the test: with no WithFields call and ExceptFields(Advanced), this condition
        // is false and the target keeps its own Advanced, while every later field is copied.
        if (!this.ExcludedFields.Contains(Fields.Advanced) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Advanced)))
          template.Advanced = this.ParentEntity.Advanced;
        if (!this.ExcludedFields.Contains(Fields.AnalysisCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AnalysisCode)))
          template.AnalysisCode = this.ParentEntity.AnalysisCode;
        if (!this.ExcludedFields.Contains(Fields.CommodityCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CommodityCode)))
          template.CommodityCode = this.ParentEntity.CommodityCode;
        if (!this.ExcludedFields.Contains(Fields.CostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCode)))
          template.CostCode = this.ParentEntity.CostCode;
        if (!this.ExcludedFields.Contains(Fields.CostValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostValue)))
          template.CostValue = this.ParentEntity.CostValue;
        // Copies the nullable CreationDate column, not RecordCreationDate, which stays as the
        // target had it.
        if (!this.ExcludedFields.Contains(Fields.CreationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationDate)))
          template.CreationDate = this.ParentEntity.CreationDate;
        if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrencyCode)))
          template.CurrencyCode = this.ParentEntity.CurrencyCode;
        if (!this.ExcludedFields.Contains(Fields.CustomerAnalysis) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerAnalysis)))
          template.CustomerAnalysis = this.ParentEntity.CustomerAnalysis;
        if (!this.ExcludedFields.Contains(Fields.CustomerTypeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerTypeCode)))
          template.CustomerTypeCode = this.ParentEntity.CustomerTypeCode;
        if (!this.ExcludedFields.Contains(Fields.DeliveryAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAccountCode)))
          template.DeliveryAccountCode = this.ParentEntity.DeliveryAccountCode;
        if (!this.ExcludedFields.Contains(Fields.DeliveryTerms) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryTerms)))
          template.DeliveryTerms = this.ParentEntity.DeliveryTerms;
        if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description)))
          template.Description = this.ParentEntity.Description;
        if (!this.ExcludedFields.Contains(Fields.DestinationCountryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DestinationCountryCode)))
          template.DestinationCountryCode = this.ParentEntity.DestinationCountryCode;
        if (!this.ExcludedFields.Contains(Fields.DiscardedCosts) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DiscardedCosts)))
          template.DiscardedCosts = this.ParentEntity.DiscardedCosts;
        if (!this.ExcludedFields.Contains(Fields.DomesticReverseCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DomesticReverseCharge)))
          template.DomesticReverseCharge = this.ParentEntity.DomesticReverseCharge;
        if (!this.ExcludedFields.Contains(Fields.EcSuppliesValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EcSuppliesValue)))
          template.EcSuppliesValue = this.ParentEntity.EcSuppliesValue;
        if (!this.ExcludedFields.Contains(Fields.EslInclude) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EslInclude)))
          template.EslInclude = this.ParentEntity.EslInclude;
        if (!this.ExcludedFields.Contains(Fields.ExtendedDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExtendedDescription)))
          template.ExtendedDescription = this.ParentEntity.ExtendedDescription;
        if (!this.ExcludedFields.Contains(Fields.ForeignCost) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCost)))
          template.ForeignCost = this.ParentEntity.ForeignCost;
        if (!this.ExcludedFields.Contains(Fields.ForeignDecimals) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignDecimals)))
          template.ForeignDecimals = this.ParentEntity.ForeignDecimals;
        if (!this.ExcludedFields.Contains(Fields.ForeignSdValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignSdValue)))
          template.ForeignSdValue = this.ParentEntity.ForeignSdValue;
        if (!this.ExcludedFields.Contains(Fields.ForeignValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignValue)))
          template.ForeignValue = this.ParentEntity.ForeignValue;
        if (!this.ExcludedFields.Contains(Fields.ForeignVat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignVat)))
          template.ForeignVat = this.ParentEntity.ForeignVat;
        if (!this.ExcludedFields.Contains(Fields.InterBranch) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.InterBranch)))
          template.InterBranch = this.ParentEntity.InterBranch;
        if (!this.ExcludedFields.Contains(Fields.JobLineNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobLineNumber)))
          template.JobLineNumber = this.ParentEntity.JobLineNumber;
        if (!this.ExcludedFields.Contains(Fields.JobNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobNumber)))
          template.JobNumber = this.ParentEntity.JobNumber;
        if (!this.ExcludedFields.Contains(Fields.MaxSettlementDiscount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MaxSettlementDiscount)))
          template.MaxSettlementDiscount = this.ParentEntity.MaxSettlementDiscount;
        if (!this.ExcludedFields.Contains(Fields.ModeOfTransport) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ModeOfTransport)))
          template.ModeOfTransport = this.ParentEntity.ModeOfTransport;
        if (!this.ExcludedFields.Contains(Fields.NatureOfTransaction) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NatureOfTransaction)))
          template.NatureOfTransaction = this.ParentEntity.NatureOfTransaction;
        if (!this.ExcludedFields.Contains(Fields.NetMassInKgs) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NetMassInKgs)))
          template.NetMassInKgs = this.ParentEntity.NetMassInKgs;
        // Only the code is copied, not the source's cached department. If the target has its own
        // fetched or assigned department, its PreSave replaces this code with that department's
        // code.
        if (!this.ExcludedFields.Contains(Fields.NominalDepartmentCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalDepartmentCode)))
          template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;
        if (!this.ExcludedFields.Contains(Fields.NominalProjectCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalProjectCode)))
          template.NominalProjectCode = this.ParentEntity.NominalProjectCode;
        if (!this.ExcludedFields.Contains(Fields.NorthernIrelandIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NorthernIrelandIndicator)))
          template.NorthernIrelandIndicator = this.ParentEntity.NorthernIrelandIndicator;
        if (!this.ExcludedFields.Contains(Fields.OriginCountryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OriginCountryCode)))
          template.OriginCountryCode = this.ParentEntity.OriginCountryCode;
        if (!this.ExcludedFields.Contains(Fields.Outputs) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Outputs)))
          template.Outputs = this.ParentEntity.Outputs;
        if (!this.ExcludedFields.Contains(Fields.OutputTax) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OutputTax)))
          template.OutputTax = this.ParentEntity.OutputTax;
        if (!this.ExcludedFields.Contains(Fields.Phase) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Phase)))
          template.Phase = this.ParentEntity.Phase;
        if (!this.ExcludedFields.Contains(Fields.PostProcessSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostProcessSd)))
          template.PostProcessSd = this.ParentEntity.PostProcessSd;
        if (!this.ExcludedFields.Contains(Fields.PreProcessSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PreProcessSd)))
          template.PreProcessSd = this.ParentEntity.PreProcessSd;
        if (!this.ExcludedFields.Contains(Fields.ProcessItemEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProcessItemEsl)))
          template.ProcessItemEsl = this.ParentEntity.ProcessItemEsl;
        if (!this.ExcludedFields.Contains(Fields.ProductCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProductCode)))
          template.ProductCode = this.ParentEntity.ProductCode;
        if (!this.ExcludedFields.Contains(Fields.Quantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Quantity)))
          template.Quantity = this.ParentEntity.Quantity;
        // Status is copied like any other field, so copying a deleted record yields a deleted copy
        // unless RecordStatus is excluded.
        if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
          template.RecordStatus = this.ParentEntity.RecordStatus;
        if (!this.ExcludedFields.Contains(Fields.Reference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Reference)))
          template.Reference = this.ParentEntity.Reference;
        if (!this.ExcludedFields.Contains(Fields.RegionCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RegionCode)))
          template.RegionCode = this.ParentEntity.RegionCode;
        if (!this.ExcludedFields.Contains(Fields.ReverseChargeServicesVatCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReverseChargeServicesVatCode)))
          template.ReverseChargeServicesVatCode = this.ParentEntity.ReverseChargeServicesVatCode;
        if (!this.ExcludedFields.Contains(Fields.SalesAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesAccountCode)))
          template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
        if (!this.ExcludedFields.Contains(Fields.SdInclude) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SdInclude)))
          template.SdInclude = this.ParentEntity.SdInclude;
        if (!this.ExcludedFields.Contains(Fields.SdValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SdValue)))
          template.SdValue = this.ParentEntity.SdValue;
        if (!this.ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment)))
          template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;
        if (!this.ExcludedFields.Contains(Fields.SuppUnits) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SuppUnits)))
          template.SuppUnits = this.ParentEntity.SuppUnits;
        if (!this.ExcludedFields.Contains(Fields.TaxPoint) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxPoint)))
          template.TaxPoint = this.ParentEntity.TaxPoint;
        if (!this.ExcludedFields.Contains(Fields.TerritoryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TerritoryCode)))
          template.TerritoryCode = this.ParentEntity.TerritoryCode;
        if (!this.ExcludedFields.Contains(Fields.TransactionDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionDate)))
          template.TransactionDate = this.ParentEntity.TransactionDate;
        if (!this.ExcludedFields.Contains(Fields.TransferredToVat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransferredToVat)))
          template.TransferredToVat = this.ParentEntity.TransferredToVat;
        if (!this.ExcludedFields.Contains(Fields.TriangItemEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TriangItemEsl)))
          template.TriangItemEsl = this.ParentEntity.TriangItemEsl;
        // Type is copied as the raw letter, so the target's TypeEnum reads the same as the
        // source's.
        if (!this.ExcludedFields.Contains(Fields.Type) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Type)))
          template.Type = this.ParentEntity.Type;
        if (!this.ExcludedFields.Contains(Fields.Value) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Value)))
          template.Value = this.ParentEntity.Value;
        if (!this.ExcludedFields.Contains(Fields.VatCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatCode)))
          template.VatCode = this.ParentEntity.VatCode;
        if (!this.ExcludedFields.Contains(Fields.VatCountryTypeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatCountryTypeCode)))
          template.VatCountryTypeCode = this.ParentEntity.VatCountryTypeCode;
        if (!this.ExcludedFields.Contains(Fields.VatRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatRate)))
          template.VatRate = this.ParentEntity.VatRate;
        if (!this.ExcludedFields.Contains(Fields.VatRegistration) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatRegistration)))
          template.VatRegistration = this.ParentEntity.VatRegistration;
        if (!this.ExcludedFields.Contains(Fields.VatRegistrationCountryPreference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatRegistrationCountryPreference)))
          template.VatRegistrationCountryPreference = this.ParentEntity.VatRegistrationCountryPreference;
        if (!this.ExcludedFields.Contains(Fields.VatTypeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatTypeCode)))
          template.VatTypeCode = this.ParentEntity.VatTypeCode;
        if (!this.ExcludedFields.Contains(Fields.VatValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatValue)))
          template.VatValue = this.ParentEntity.VatValue;
      }

      /// <summary>
      /// Builds a fresh target and copies into it. With a context, it asks
      /// CompanyDatabase.GetNewSalesAnalysis for the entity, passing false and true. Without one,
      /// it creates a bare SalesAnalysis on which neither SetDefaultValues nor SetNewRecordId has
      /// run, so every field that is not copied stays null or zero.
      /// </summary>
      public SalesAnalysis AsSalesAnalysis()
      {
        SalesAnalysis result;
        if(this.ParentEntity.ParentContext != null)
          result = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSalesAnalysis(false, true);
        else
          result = new SalesAnalysis();

        // The same include and exclude rules apply here as in a direct Into call.
        this.Into(result);
        return result;
      }

      /// <summary>
      /// Copies the subset of fields that have a SalesHistory counterpart, using the same include
      /// and exclude test. Members with no counterpart, such as VatValue, CurrencyCode or TaxPoint,
      /// are ignored even when named in WithFields.
      /// </summary>
      public void Into(SalesHistory template)
      {
        if (!this.ExcludedFields.Contains(Fields.Advanced) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Advanced)))
          template.Advanced = this.ParentEntity.Advanced;
        if (!this.ExcludedFields.Contains(Fields.AnalysisCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AnalysisCode)))
          template.AnalysisCode = this.ParentEntity.AnalysisCode;
        if (!this.ExcludedFields.Contains(Fields.CostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCode)))
          template.CostCode = this.ParentEntity.CostCode;
        // CostValue lands in the history's CostPrice property.
        if (!this.ExcludedFields.Contains(Fields.CostValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostValue)))
          template.CostPrice = this.ParentEntity.CostValue;
        // CustomerAnalysis lands in the history's CustomerAnalCode property.
        if (!this.ExcludedFields.Contains(Fields.CustomerAnalysis) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerAnalysis)))
          template.CustomerAnalCode = this.ParentEntity.CustomerAnalysis;
        if (!this.ExcludedFields.Contains(Fields.CustomerTypeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerTypeCode)))
          template.CustomerTypeCode = this.ParentEntity.CustomerTypeCode;
        if (!this.ExcludedFields.Contains(Fields.DeliveryAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAccountCode)))
          template.DeliveryAccountCode = this.ParentEntity.DeliveryAccountCode;
        if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description)))
          template.Description = this.ParentEntity.Description;
        if (!this.ExcludedFields.Contains(Fields.DiscardedCosts) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DiscardedCosts)))
          template.DiscardedCosts = this.ParentEntity.DiscardedCosts;
        if (!this.ExcludedFields.Contains(Fields.ExtendedDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExtendedDescription)))
          template.ExtendedDescription = this.ParentEntity.ExtendedDescription;
        if (!this.ExcludedFields.Contains(Fields.JobLineNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobLineNumber)))
          template.JobLineNumber = this.ParentEntity.JobLineNumber;
        if (!this.ExcludedFields.Contains(Fields.JobNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobNumber)))
          template.JobNumber = this.ParentEntity.JobNumber;
        if (!this.ExcludedFields.Contains(Fields.NominalDepartmentCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalDepartmentCode)))
          template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;
        if (!this.ExcludedFields.Contains(Fields.NominalProjectCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalProjectCode)))
          template.NominalProjectCode = this.ParentEntity.NominalProjectCode;
        if (!this.ExcludedFields.Contains(Fields.Phase) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Phase)))
          template.Phase = this.ParentEntity.Phase;
        if (!this.ExcludedFields.Contains(Fields.ProductCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProductCode)))
          template.ProductCode = this.ParentEntity.ProductCode;
        if (!this.ExcludedFields.Contains(Fields.Quantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Quantity)))
          template.Quantity = this.ParentEntity.Quantity;
        if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
          template.RecordStatus = this.ParentEntity.RecordStatus;
        if (!this.ExcludedFields.Contains(Fields.Reference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Reference)))
          template.Reference = this.ParentEntity.Reference;
        if (!this.ExcludedFields.Contains(Fields.RegionCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RegionCode)))
          template.RegionCode = this.ParentEntity.RegionCode;
        // The bool goes into the history property whose name is spelled
        // ReverseChargeSevicesVatCode.
        if (!this.ExcludedFields.Contains(Fields.ReverseChargeServicesVatCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReverseChargeServicesVatCode)))
          template.ReverseChargeSevicesVatCode = this.ParentEntity.ReverseChargeServicesVatCode;
        if (!this.ExcludedFields.Contains(Fields.SalesAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesAccountCode)))
          template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
        if (!this.ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment)))
          template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;
        if (!this.ExcludedFields.Contains(Fields.TerritoryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TerritoryCode)))
          template.TerritoryCode = this.ParentEntity.TerritoryCode;
        // The nullable TransactionDate goes into the history's Date property.
        if (!this.ExcludedFields.Contains(Fields.TransactionDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionDate)))
          template.Date = this.ParentEntity.TransactionDate;
        if (!this.ExcludedFields.Contains(Fields.Type) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Type)))
          template.Type = this.ParentEntity.Type;
        if (!this.ExcludedFields.Contains(Fields.Value) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Value)))
          template.Value = this.ParentEntity.Value;
      }

      /// <summary>
      /// Works like AsSalesAnalysis, but with GetNewSalesHistory(false, true) when the source has a
      /// context and a bare SalesHistory otherwise. Only the fields handled by Into(SalesHistory)
      /// are filled.
      /// </summary>
      public SalesHistory AsSalesHistory()
      {
        SalesHistory result;
        if(this.ParentEntity.ParentContext != null)
          result = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSalesHistory(false, true);
        else
          result = new SalesHistory();

        this.Into(result);
        return result;
      }
    }

    /// <summary>
    /// Names the columns that the copy request can include or exclude. Into(SalesAnalysis) has a
    /// test for each member, and Into(SalesHistory) for a subset. RecordId, the audit dates and the
    /// navigation properties are not members, so no copy can carry them.
    /// </summary>
    public enum Fields
    {
      Advanced,
      AnalysisCode,
      CommodityCode,
      CostCode,
      CostValue,
      CreationDate,
      CurrencyCode,
      CustomerAnalysis,
      CustomerTypeCode,
      DeliveryAccountCode,
      DeliveryTerms,
      Description,
      DestinationCountryCode,
      DiscardedCosts,
      DomesticReverseCharge,
      EcSuppliesValue,
      EslInclude,
      ExtendedDescription,
      ForeignCost,
      ForeignDecimals,
      ForeignSdValue,
      ForeignValue,
      ForeignVat,
      InterBranch,
      JobLineNumber,
      JobNumber,
      MaxSettlementDiscount,
      ModeOfTransport,
      NatureOfTransaction,
      NetMassInKgs,
      NominalDepartmentCode,
      NominalProjectCode,
      NorthernIrelandIndicator,
      OriginCountryCode,
      Outputs,
      OutputTax,
      Phase,
      PostProcessSd,
      PreProcessSd,
      ProcessItemEsl,
      ProductCode,
      Quantity,
      RecordStatus,
      Reference,
      RegionCode,
      ReverseChargeServicesVatCode,
      SalesAccountCode,
      SdInclude,
      SdValue,
      SettlementDiscountVatAdjustment,
      SuppUnits,
      TaxPoint,
      TerritoryCode,
      TransactionDate,
      TransferredToVat,
      TriangItemEsl,
      Type,
      Value,
      VatCode,
      VatCountryTypeCode,
      VatRate,
      VatRegistration,
      VatRegistrationCountryPreference,
      /// <summary>
      /// The last two members share a line, and VatValue is the final member.
      /// </summary>
      VatTypeCode, VatValue
    }
  }
}
