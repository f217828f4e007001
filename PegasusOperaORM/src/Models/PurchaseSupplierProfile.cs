/*
 * Maps rows of the pprfls table to supplier profile entities and lets a profile's field values be
 * copied into another profile. The ORM fills the column-mapped properties. Before saving, PreSave
 * writes the profile's account and code links back into itself and into its loaded child accounts.
 * The single ProfileSupplierAccount is looked up from the owning CompanyDatabase on first read and
 * cached. CopyRecord returns a request object: WithFields and ExceptFields choose which fields to
 * copy, then Into or AsPurchaseSupplierProfile performs the copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System = global::System;

using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

/// <summary>
/// Three names for the table must agree for the entity to line up with its rows: the Table
/// attribute, GetTableName and GetDatabaseTableName.
/// </summary>
[Table("pprfls")]
[DebuggerDisplay("PurchaseSupplierProfile [PurchaseAccountCode={PurchaseAccountCode}, Code={Code}, Name={Name}]")]
public class PurchaseSupplierProfile : CoreModelClass
{
  public override string GetTableName()
  {
    return "pprfls";
  }

  public static string GetDatabaseTableName()
  {
    return "pprfls";
  }

  public PurchaseSupplierProfile()
  {
  }

  /// <summary>
  /// ParentContext is set first, so that SetDefaultValues and SetNewRecordId run with the owning
  /// database already attached. When both flags are false, the result matches the parameterless
  /// constructor except that the context is set.
  /// </summary>
  public PurchaseSupplierProfile(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
  {
    ParentContext = parentContext;
    if (setDefaultValues)
      SetDefaultValues();
    if (setRecordNewId)
      SetNewRecordId();
  }

  /// <summary>
  /// Profile Code
  /// </summary>
  [Column("pc_code")]
  [Display(Name = "Code")]
  public virtual string Code { get; set; }

  /// <summary>
  /// Each underscore-prefixed twin uses Obsolete with error set to true, so any code that still
  /// names it fails to compile. NotMapped keeps it out of the table mapping.
  /// </summary>
  [NotMapped]
  [Obsolete("Use property 'Code' instead.", true)]
  public virtual string _pc_code { get; set; }

  /// <summary>
  /// Purchase Ledger Account Code
  /// </summary>
  [Column("pc_account")]
  [Display(Name = "Account Number")]
  public virtual string PurchaseAccountCode { get; set; }

  [NotMapped]
  [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
  public virtual string _pc_account { get; set; }

  /// <summary>
  /// Profile name
  /// </summary>
  [Column("pc_name")]
  [Display(Name = "Name")]
  public virtual string Name { get; set; }

  [NotMapped]
  [Obsolete("Use property 'Name' instead.", true)]
  public virtual string _pc_name { get; set; }

  /// <summary>
  /// Open Item Used?
  /// </summary>
  [Column("pc_open")]
  [Display(Name = "Open Item Indicator")]
  public virtual bool OpenItemIndicator { get; set; }

  [NotMapped]
  [Obsolete("Use property 'OpenItemIndicator' instead.", true)]
  public virtual bool _pc_open { get; set; }

  /// <summary>
  /// Currency Code
  /// </summary>
  [Column("pc_currncy")]
  [Display(Name = "Currency")]
  public virtual string CurrencyCode { get; set; }

  [NotMapped]
  [Obsolete("Use property 'CurrencyCode' instead.", true)]
  public virtual string _pc_currncy { get; set; }

  /// <summary>
  /// Nominal Bank Account Code
  /// </summary>
  [Column("pc_banknom")]
  [Display(Name = "NL Bank A/C")]
  public virtual string NominalLedgerBankAccountCode { get; set; }

  [NotMapped]
  [Obsolete("Use property 'NominalLedgerBankAccountCode' instead.", true)]
  public virtual string _pc_banknom { get; set; }

  /// <summary>
  /// Nominal Creditors Control Account Code
  /// </summary>
  [Column("pc_crdctrl")]
  [Display(Name = "Creditors Ctrl Acc")]
  public virtual string CreditorsCtrlAcc { get; set; }

  [NotMapped]
  [Obsolete("Use property 'CreditorsCtrlAcc' instead.", true)]
  public virtual string _pc_crdctrl { get; set; }

  /// <summary>
  /// Remit Advice Required?
  /// </summary>
  [Column("pc_remit")]
  [Display(Name = "Remit Advice")]
  public virtual bool RemitAdvice { get; set; }

  [NotMapped]
  [Obsolete("Use property 'RemitAdvice' instead.", true)]
  public virtual bool _pc_remit { get; set; }

  /// <summary>
  /// Default Vat Code
  /// </summary>
  [Column("pc_vatcode")]
  [Display(Name = "Default VAT Code")]
  public virtual string DefaultVatCode { get; set; }

  [NotMapped]
  [Obsolete("Use property 'DefaultVatCode' instead.", true)]
  public virtual string _pc_vatcode { get; set; }

  /// <summary>
  /// Date record last changed
  /// </summary>
  [Column("pc_lastupd")]
  [Display(Name = "Date Last Changed")]
  public virtual DateTime? DateLastChanged { get; set; }

  [NotMapped]
  [Obsolete("Use property 'DateLastChanged' instead.", true)]
  public virtual DateTime? _pc_lastupd { get; set; }

  /// <summary>
  /// Grant permission to change bank account
  /// </summary>
  [Column("pc_ovrbank")]
  [Display(Name = "Override Bank A/C")]
  public virtual bool OverrideBankAccount { get; set; }

  [NotMapped]
  [Obsolete("Use property 'OverrideBankAccount' instead.", true)]
  public virtual bool _pc_ovrbank { get; set; }

  /// <summary>
  /// Default Payment for KPA
  /// </summary>
  [Column("pc_defpay")]
  [Display(Name = "Ref2 Paymt Default")]
  [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
  public virtual decimal Ref2PaymtDefault { get; set; }

  [NotMapped]
  [Obsolete("Use property 'Ref2PaymtDefault' instead.", true)]
  public virtual decimal _pc_defpay { get; set; }

  /// <summary>
  /// Default refund for KPA
  /// </summary>
  [Column("pc_defrfd")]
  [Display(Name = "Ref2 Refnd Default")]
  [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
  public virtual decimal Ref2RefndDefault { get; set; }

  [NotMapped]
  [Obsolete("Use property 'Ref2RefndDefault' instead.", true)]
  public virtual decimal _pc_defrfd { get; set; }

  /// <summary>
  /// Place Supplier name box onto screen
  /// </summary>
  [Column("pc_payname")]
  [Display(Name = "Supplier Name Flag")]
  public virtual bool SupplierNameFlag { get; set; }

  [NotMapped]
  [Obsolete("Use property 'SupplierNameFlag' instead.", true)]
  public virtual bool _pc_payname { get; set; }

  /// <summary>
  /// Percentage for retention
  /// </summary>
  [Column("pc_retain")]
  [Display(Name = "Retain")]
  [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
  public virtual decimal Retain { get; set; }

  [NotMapped]
  [Obsolete("Use property 'Retain' instead.", true)]
  public virtual decimal _pc_retain { get; set; }

  /// <summary>
  /// Retention default to use on zoom
  /// </summary>
  [Column("pc_retzoom")]
  [Display(Name = "Retain For Zoom")]
  [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
  public virtual decimal RetainForZoom { get; set; }

  [NotMapped]
  [Obsolete("Use property 'RetainForZoom' instead.", true)]
  public virtual decimal _pc_retzoom { get; set; }

  /// <summary>
  /// Record creation date
  /// </summary>
  [Column("datecreated")]
  [Display(Name = "Date created")]
  [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
  public virtual DateTime RecordCreationDate { get; set; }

  [NotMapped]
  [Obsolete("Use property 'RecordCreationDate' instead.", true)]
  public virtual DateTime _datecreated { get; set; }

  /// <summary>
  /// Record modification date
  /// </summary>
  [Column("datemodified")]
  [Display(Name = "Date modified")]
  [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
  public virtual DateTime RecordLastModifiedDate { get; set; }

  [NotMapped]
  [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
  public virtual DateTime _datemodified { get; set; }

  /// <summary>
  /// Status indicates if the record isActive or Deleted
  /// </summary>
  [Column("state")]
  [Display(Name = "State")]
  [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
  public virtual short RecordStatus { get; set; }

  [NotMapped]
  [Obsolete("Use property 'RecordStatus' instead.", true)]
  public virtual short _state { get; set; }

  // Navigation properties

  [Display(Name = "Collection of Accounts (PL)s")]
  public virtual ICollection<PurchaseAccount> ProfileSupplierAccounts { get; set; }

  [Display(Name = "Exchange Rate")]
  public virtual SystemExchangeRate SystemExchangeRate { get; set; }

  /// <summary>
  /// This stored key column also controls lazy loading: while it holds any non-null value, reading
  /// ProfileSupplierAccount does not query the database.
  /// </summary>
  [Column("_fk_company_pprfls_pname_profilesupplieraccount_pn_account")]
  [Display(Name = "Foreign key field for pname to pprfls - PurchaseAccountsPl to PurchaseSupplierProfiles")]
  public virtual string _VirtualForeignKeyForfkcompanypprflspnameprofilesupplieraccountpnaccount { get; set; }

  [NotMapped]
  [Obsolete("Use property '_VirtualForeignKeyForfkcompanypprflspnameprofilesupplieraccountpnaccount' instead.", true)]
  public virtual string __fk_company_pprfls_pname_profilesupplieraccount_pn_account { get; set; }

  /// <summary>
  /// Cache behind ProfileSupplierAccount. The flag records whether a lookup or an assignment has
  /// already happened, so a lookup that found nothing is not repeated on every read.
  /// </summary>
  private PurchaseAccount __ProfileSupplierAccount = null;
  private bool __FetchedProfileSupplierAccount = false;
  [Display(Name = "Accounts (PL)")]
  public virtual PurchaseAccount ProfileSupplierAccount
  {
    get
    {
      // The query runs only on the first read, and only while the key column is null and nothing
      // has been cached or assigned. After that, changing PurchaseAccountCode does not trigger
      // another lookup; the cached result is returned.
      if (!__FetchedProfileSupplierAccount && _VirtualForeignKeyForfkcompanypprflspnameprofilesupplieraccountpnaccount == null && __ProfileSupplierAccount == null)
      {
        var parentContext = (CompanyDatabase)this.ParentContext;
        // A profile made with the parameterless constructor has no context, so reading this
        // property before a lookup has happened throws instead of returning null.
        if (parentContext == null)
          throw new Exception("Unable to obtain parent context");
        // Takes the first account whose PurchaseAccountCode equals this profile's, but only while
        // this profile's Code is empty. Otherwise the predicate matches nothing and the result is
        // null.
        __ProfileSupplierAccount = parentContext.PurchaseAccounts.FirstOrDefault(p => p.PurchaseAccountCode == PurchaseAccountCode && "" == Code);
        __FetchedProfileSupplierAccount = true;
      }
      return __ProfileSupplierAccount;
    }
    set
    {
      // Assigning marks the value as fetched, so a later read returns the assigned value, null
      // included, and never queries. PreSave then copies the account's code from this value.
      __FetchedProfileSupplierAccount = true;
      __ProfileSupplierAccount = value;
    }
  }

  [NotMapped]
  [Computed]
  public RecordStatusTypes RecordStatusType
  {
    get
    {
      const short ACTIVE = 1;
      const short DELETED = 2;
      const short TRANSACTION = 3;
      // Maps stored codes to statuses: 1 is Active, 2 is Deleted and 3 is Transaction. Any other
      // value, such as 0, reads as UnknownType.
      if (this.RecordStatus == ACTIVE)
        return RecordStatusTypes.Active;
      if (this.RecordStatus == DELETED)
        return RecordStatusTypes.Deleted;
      if (this.RecordStatus == TRANSACTION)
        return RecordStatusTypes.Transaction;
      return RecordStatusTypes.UnknownType;
    }
    set
    {
      // Only Active and Deleted are written. Setting Transaction or UnknownType leaves
      // RecordStatus unchanged, so a read back can differ from the value assigned.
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
  /// Gives every text column an empty string instead of null, stamps both record dates with the
  /// same source, and starts the record as Active (1). Numeric and boolean fields keep their type
  /// defaults.
  /// </summary>
  public void SetDefaultValues()
  {
    Code = "";
    PurchaseAccountCode = "";
    Name = "";
    CurrencyCode = "";
    NominalLedgerBankAccountCode = "";
    CreditorsCtrlAcc = "";
    DefaultVatCode = "";
    RecordCreationDate = Now();
    RecordLastModifiedDate = Now();
    RecordStatus = 1;
  }

  /// <summary>
  /// Runs before the entity is saved. It first adopts the assigned or fetched account, then pushes
  /// the resulting Code down to the loaded child accounts. The order matters: when an account is
  /// present, Code has already been cleared to an empty string before the children receive it.
  /// </summary>
  internal override void PreSave(Core.CoreContext context)
  {
    // Runs only when an account was read or assigned and is non-null. In that case the profile
    // takes that account's PurchaseAccountCode and an empty Code, which matches the condition the
    // lazy lookup filters on.
    if (__FetchedProfileSupplierAccount && __ProfileSupplierAccount != null)
    {
      PurchaseAccountCode = __ProfileSupplierAccount.PurchaseAccountCode;
      Code = "";
    }
    // Checking IsLoaded avoids making EF load the whole collection just to update it. Children
    // that were never loaded keep their stored PurchaseProfileCode.
    if (context.Entry(this).Collection(p => p.ProfileSupplierAccounts).IsLoaded)
    {
      if (this.ProfileSupplierAccounts != null)
      {
        foreach (var addressPl in this.ProfileSupplierAccounts)
        {
          addressPl.PurchaseProfileCode = this.Code;
        }
      }
    }
  }

  /// <summary>
  /// Overwrites any existing RecordId with a fresh NewId() value. Call it only for a record that is
  /// about to be inserted.
  /// </summary>
  public void SetNewRecordId()
  {
    RecordId = NewId();
  }

  public PurchaseSupplierProfileCopyRecordRequest CopyRecord()
  {
    return new PurchaseSupplierProfileCopyRecordRequest(this);
  }

  /// <summary>
  /// Lists the copyable fields. The audit dates (RecordCreationDate, RecordLastModifiedDate) and
  /// RecordId are not listed, so a copy never carries them over.
  /// </summary>
  public enum Fields
  {
    /// <summary>
    /// Profile Code
    /// </summary>
    Code,
    /// <summary>
    /// Nominal Creditors Control Account Code
    /// </summary>
    CreditorsCtrlAcc,
    /// <summary>
    /// Currency Code
    /// </summary>
    CurrencyCode,
    /// <summary>
    /// Date record last changed
    /// </summary>
    DateLastChanged,
    /// <summary>
    /// Default Vat Code
    /// </summary>
    DefaultVatCode,
    /// <summary>
    /// Profile name
    /// </summary>
    Name,
    /// <summary>
    /// Nominal Bank Account Code
    /// </summary>
    NominalLedgerBankAccountCode,
    /// <summary>
    /// Open Item Used?
    /// </summary>
    OpenItemIndicator,
    /// <summary>
    /// Grant permission to change bank account
    /// </summary>
    OverrideBankAccount,
    /// <summary>
    /// Purchase Ledger Account Code
    /// </summary>
    PurchaseAccountCode,
    /// <summary>
    /// Status indicates if the record isActive or Deleted
    /// </summary>
    RecordStatus,
    /// <summary>
    /// Default Payment for KPA
    /// </summary>
    Ref2PaymtDefault,
    /// <summary>
    /// Default refund for KPA
    /// </summary>
    Ref2RefndDefault,
    /// <summary>
    /// Remit Advice Required?
    /// </summary>
    RemitAdvice,
    /// <summary>
    /// Percentage for retention
    /// </summary>
    Retain,
    /// <summary>
    /// Retention default to use on zoom
    /// </summary>
    RetainForZoom,
    /// <summary>
    /// Place Supplier name box onto screen
    /// </summary>
    SupplierNameFlag
  }

  /// <summary>
  /// Fluent copy request. The profile passed to the constructor is the source, and Into writes into
  /// a target. With no selection every listed field is copied; a field appearing in both lists is
  /// skipped because exclusion wins.
  /// </summary>
  public class PurchaseSupplierProfileCopyRecordRequest
  {
    private PurchaseSupplierProfile ParentEntity { get; set; }
    private PurchaseSupplierProfile TemplateSalesAccount { get; set; }
    private List<Fields> IncludedFields { get; set; } = new List<Fields>();
    private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

    public PurchaseSupplierProfileCopyRecordRequest(PurchaseSupplierProfile entity)
    {
      this.ParentEntity = entity;
    }

    /// <summary>
    /// Replaces any earlier selection rather than adding to it, and the required first field goes
    /// last. For example, WithFields(Fields.Name, Fields.Code) gives [Code, Name], and a second
    /// WithFields call discards that list.
    /// </summary>
    public PurchaseSupplierProfileCopyRecordRequest WithFields(Fields field, params Fields[] fields)
    {
      IncludedFields = fields.ToList();
      IncludedFields.Add(field);
      return this;
    }

    /// <summary>
    /// Like WithFields, each call replaces the previous exclusion list. ExceptFields(Fields.Retain)
    /// alone copies every field except Retain.
    /// </summary>
    public PurchaseSupplierProfileCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
    {
      ExcludedFields = fields.ToList();
      ExcludedFields.Add(field);
      return this;
    }

    /// <summary>
    /// For each field, the value is copied only if the field is not excluded and the include list
    /// is either empty or contains it. With includes [Name, Code] and excludes [Code], only Name is
    /// copied. Values are assigned directly, so the target shares the source's string references.
    /// </summary>
    public void Into(PurchaseSupplierProfile template)
    {
      if ((!ExcludedFields.Contains(Fields.Code)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code)))
        template.Code = ParentEntity.Code;
      if ((!ExcludedFields.Contains(Fields.CreditorsCtrlAcc)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditorsCtrlAcc)))
        template.CreditorsCtrlAcc = ParentEntity.CreditorsCtrlAcc;
      if ((!ExcludedFields.Contains(Fields.CurrencyCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
        template.CurrencyCode = ParentEntity.CurrencyCode;
      if ((!ExcludedFields.Contains(Fields.DateLastChanged)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastChanged)))
        template.DateLastChanged = ParentEntity.DateLastChanged;
      if ((!ExcludedFields.Contains(Fields.DefaultVatCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultVatCode)))
        template.DefaultVatCode = ParentEntity.DefaultVatCode;
      if ((!ExcludedFields.Contains(Fields.Name)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Name)))
        template.Name = ParentEntity.Name;
      if ((!ExcludedFields.Contains(Fields.NominalLedgerBankAccountCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerBankAccountCode)))
        template.NominalLedgerBankAccountCode = ParentEntity.NominalLedgerBankAccountCode;
      if ((!ExcludedFields.Contains(Fields.OpenItemIndicator)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpenItemIndicator)))
        template.OpenItemIndicator = ParentEntity.OpenItemIndicator;
      if ((!ExcludedFields.Contains(Fields.OverrideBankAccount)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverrideBankAccount)))
        template.OverrideBankAccount = ParentEntity.OverrideBankAccount;
      if ((!ExcludedFields.Contains(Fields.PurchaseAccountCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
        template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
      if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
        template.RecordStatus = ParentEntity.RecordStatus;
      if ((!ExcludedFields.Contains(Fields.Ref2PaymtDefault)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ref2PaymtDefault)))
        template.Ref2PaymtDefault = ParentEntity.Ref2PaymtDefault;
      if ((!ExcludedFields.Contains(Fields.Ref2RefndDefault)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ref2RefndDefault)))
        template.Ref2RefndDefault = ParentEntity.Ref2RefndDefault;
      if ((!ExcludedFields.Contains(Fields.RemitAdvice)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RemitAdvice)))
        template.RemitAdvice = ParentEntity.RemitAdvice;
      if ((!ExcludedFields.Contains(Fields.Retain)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Retain)))
        template.Retain = ParentEntity.Retain;
      if ((!ExcludedFields.Contains(Fields.RetainForZoom)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RetainForZoom)))
        template.RetainForZoom = ParentEntity.RetainForZoom;
      if ((!ExcludedFields.Contains(Fields.SupplierNameFlag)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierNameFlag)))
        template.SupplierNameFlag = ParentEntity.SupplierNameFlag;
    }
    /// <summary>
    /// When the source has a context, the new profile comes from that database's
    /// GetNewPurchaseSupplierProfile. Otherwise it is a bare instance with no context, no defaults
    /// and no new record id, so any field the copy skips stays null or zero.
    /// </summary>
    public PurchaseSupplierProfile AsPurchaseSupplierProfile()
    {
      PurchaseSupplierProfile template;
      if (ParentEntity.ParentContext != null)
        template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseSupplierProfile(false, true);
      else
        template = new PurchaseSupplierProfile();
      Into(template);
      return template;
    }
  }
}
