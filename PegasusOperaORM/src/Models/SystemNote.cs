/*
 * Maps one row of the znotes table and keeps its Ledger letter and packed AccountCode in step with
 * whichever purchase, sales or nominal account was loaded or assigned. Each of the three
 * navigation properties queries the parent CompanyDatabase once, on first read, for the account
 * whose code matches slices of AccountCode, then caches the result together with a fetched flag.
 * PreSave reads those same caches, writes the account's codes back into AccountCode and sets
 * Ledger to P, S or N. The nested copy request moves chosen data fields from one note onto
 * another, filtering them by include and exclude lists of the Fields enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

  /// <summary>
  /// The table name here must match the strings returned by both GetTableName and
  /// GetDatabaseTableName.
  /// </summary>
  [Table("znotes")]
  public class SystemNote : CoreModelClass
  {
    /// <summary>
    /// Instance form of the table name, overriding the base model's hook; it returns the same value
    /// as the static GetDatabaseTableName.
    /// </summary>
    public override string GetTableName()
    {
      return "znotes";
    }

    /// <summary>
    /// Static copy of the table name for callers that have no instance.
    /// </summary>
    public static string GetDatabaseTableName()
    {
      return "znotes";
    }



    /// <summary>
    /// There is one cache-and-flag pair per navigation. The flag turns true on the first lazy query
    /// or on any assignment, so a null cache with a true flag means the lookup already ran and
    /// found nothing, and it is not repeated.
    /// </summary>
    private PurchaseAccount __PurchaseAccountsPl = null;
    private bool __FetchedPurchaseAccountsPl = false;
    private SalesAccount __SalesAccountsSl = null;
    private bool __FetchedSalesAccountsSl = false;
    private NominalAccount __NominalAccounts = null;
    private bool __FetchedNominalAccounts = false;

    /// <summary>
    /// Sets no properties and leaves ParentContext unassigned, fills no defaults and gives no
    /// RecordId; AsSystemNote falls back to this when the source note has no context.
    /// </summary>
    public SystemNote()
    {

    }

    /// <summary>
    /// Binds the note to a context, which the navigation getters need, then optionally fills
    /// defaults and a fresh RecordId; passing false for both gives an empty note that is still
    /// bound to the context.
    /// </summary>
    public SystemNote(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
      ParentContext = parentContext;
      if (setDefaultValues) SetDefaultValues();
      if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>
    /// Sets every string column to empty and both record timestamps to the current time. The four
    /// nullable date columns (CreationDate, AmendedCreationDate, ActionDate, ActionCompletionDate)
    /// and ActionCompleted are not touched.
    /// </summary>
    public void SetDefaultValues()
    {
      Ledger = @"";
      AccountCode = @"";
      Extend = @"";
      User = @"";
      CreationTime = @"";
      AmendedUser = @"";
      AmendedCreationTime = @"";
      MemoNotes = @"";
      ActionRequired = @"";
      Email = @"";
      // 1 lies inside the 0 to 9 range declared on Priority.
      Priority = 1;
      Subject = @"";
      RecordCreationDate = Now();
      RecordLastModifiedDate = Now();
      // 1 is the value RecordStatusType reads as Active.
      RecordStatus = 1;
    }

    /// <summary>
    /// Runs before the note is saved and pushes any loaded or assigned account back into the key
    /// columns. The checks run in purchase, sales, nominal order, so if more than one navigation
    /// holds an account the last one wins: Ledger ends as N and the nominal codes overwrite the
    /// earlier ones in AccountCode. A navigation that was never touched, or was set to null, leaves
    /// AccountCode and Ledger as they are.
    /// </summary>
    internal override void PreSave(CoreContext context)
    {
      if (__FetchedPurchaseAccountsPl && __PurchaseAccountsPl != null)
      {
        // The purchase code goes in at offset 0 with width 8, the same slice the
        // PurchaseAccountsPl getter reads back with Substring(0, 8).
        AccountCode = ___InsertText(__PurchaseAccountsPl.PurchaseAccountCode, AccountCode, 0, 8);
        Ledger = "P";
      }
      if (__FetchedSalesAccountsSl && __SalesAccountsSl != null)
      {
        AccountCode = ___InsertText(__SalesAccountsSl.SalesAccountCode, AccountCode, 0, 8);
        Ledger = "S";
      }
      if (__FetchedNominalAccounts && __NominalAccounts != null)
      {
        AccountCode = ___InsertText(__NominalAccounts.NominalAccountCode, AccountCode, 0, 8);
        // The 12-character column holds two parts: the nominal code at offset 0 with width 8, and
        // the cost centre at offset 8 with width 4, so 8 plus 4 fills it. The NominalAccounts
        // getter reads them back with Substring(0, 8) and Substring(8, 4).
        AccountCode = ___InsertText(__NominalAccounts.CostCentreCode, AccountCode, 8, 4);
        Ledger = "N";
      }
    }
    
    /// <summary>
    /// NewId comes from the base class; the second constructor calls this only when setRecordNewId
    /// is true.
    /// </summary>
    public void SetNewRecordId()
    {
      RecordId = NewId();
    }
          
    /// <summary>
    /// Starts a fluent copy with this note as the source; nothing is copied until Into or
    /// AsSystemNote is called on the returned request.
    /// </summary>
    public SystemNoteCopyRecordRequest CopyRecord()
    {
      return new SystemNoteCopyRecordRequest(this);
    }
    // Model Fields (Do not delete these comments as they are used to rebuild the model if necessary)
    [Column("zn_module")]
    [Display(Name="Ledger")]
    public virtual string Ledger { get; set; } /* zn_module (String:1:1) */
    /// <summary>
    /// NotMapped keeps this alias out of the database mapping, and Obsolete with true turns any
    /// reference to it into a compile error, so only Ledger can be used. Each underscore-prefixed
    /// alias below follows the same pattern.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Ledger' instead.", true)]
    public virtual string _zn_module { get; set; } /* zn_module (String:1:1) */

    [Column("zn_account")]
    [Display(Name="Account")]
    public virtual string AccountCode { get; set; } /* zn_account (String:12:12) */
    [NotMapped]
    [Obsolete("Use property 'AccountCode' instead.", true)]
    public virtual string _zn_account { get; set; } /* zn_account (String:12:12) */

    [Column("zn_extend")]
    [Display(Name="Extend")]
    public virtual string Extend { get; set; } /* zn_extend (String:10:10) */
    [NotMapped]
    [Obsolete("Use property 'Extend' instead.", true)]
    public virtual string _zn_extend { get; set; } /* zn_extend (String:10:10) */

    [Column("sq_user")]
    [Display(Name="User")]
    public virtual string User { get; set; } /* sq_user (String:8:8) */
    [NotMapped]
    [Obsolete("Use property 'User' instead.", true)]
    public virtual string _sq_user { get; set; } /* sq_user (String:8:8) */

    [Column("sq_date")]
    [Display(Name="Creation Date")]
    public virtual DateTime? CreationDate { get; set; } /* sq_date (Date:10:10) */
    [NotMapped]
    [Obsolete("Use property 'CreationDate' instead.", true)]
    public virtual DateTime? _sq_date { get; set; } /* sq_date (Date:10:10) */

    [Column("sq_time")]
    [Display(Name="Creation Time")]
    public virtual string CreationTime { get; set; } /* sq_time (String:8:8) */
    [NotMapped]
    [Obsolete("Use property 'CreationTime' instead.", true)]
    public virtual string _sq_time { get; set; } /* sq_time (String:8:8) */

    [Column("sq_amuser")]
    [Display(Name="Amended User")]
    public virtual string AmendedUser { get; set; } /* sq_amuser (String:8:8) */
    [NotMapped]
    [Obsolete("Use property 'AmendedUser' instead.", true)]
    public virtual string _sq_amuser { get; set; } /* sq_amuser (String:8:8) */

    [Column("sq_amdate")]
    [Display(Name="Amended Creation Date")]
    public virtual DateTime? AmendedCreationDate { get; set; } /* sq_amdate (Date:10:10) */
    [NotMapped]
    [Obsolete("Use property 'AmendedCreationDate' instead.", true)]
    public virtual DateTime? _sq_amdate { get; set; } /* sq_amdate (Date:10:10) */

    [Column("sq_amtime")]
    [Display(Name="Amended Creation time")]
    public virtual string AmendedCreationTime { get; set; } /* sq_amtime (String:8:8) */
    [NotMapped]
    [Obsolete("Use property 'AmendedCreationTime' instead.", true)]
    public virtual string _sq_amtime { get; set; } /* sq_amtime (String:8:8) */

    [Column("zn_note")]
    [Display(Name="Memo Notes")]
    public virtual string MemoNotes { get; set; } /* zn_note (String:0:2147483647) */
    [NotMapped]
    [Obsolete("Use property 'MemoNotes' instead.", true)]
    public virtual string _zn_note { get; set; } /* zn_note (String:0:2147483647) */

    [Column("zn_actreq")]
    [Display(Name="Action required")]
    public virtual string ActionRequired { get; set; } /* zn_actreq (String:25:25) */
    [NotMapped]
    [Obsolete("Use property 'ActionRequired' instead.", true)]
    public virtual string _zn_actreq { get; set; } /* zn_actreq (String:25:25) */

    [Column("zn_email")]
    [Display(Name="E-mail")]
    public virtual string Email { get; set; } /* zn_email (String:0:50) */
    [NotMapped]
    [Obsolete("Use property 'Email' instead.", true)]
    public virtual string _zn_email { get; set; } /* zn_email (String:0:50) */

    [Column("zn_actdate")]
    [Display(Name="Action Date")]
    public virtual DateTime? ActionDate { get; set; } /* zn_actdate (Date:10:10) */
    [NotMapped]
    [Obsolete("Use property 'ActionDate' instead.", true)]
    public virtual DateTime? _zn_actdate { get; set; } /* zn_actdate (Date:10:10) */

    [Column("zn_actcomp")]
    [Display(Name="Action Completed")]
    public virtual bool ActionCompleted { get; set; } /* zn_actcomp (Bool:1:1) */
    [NotMapped]
    [Obsolete("Use property 'ActionCompleted' instead.", true)]
    public virtual bool _zn_actcomp { get; set; } /* zn_actcomp (Bool:1:1) */

    [Column("zn_compdte")]
    [Display(Name="Action Completion Date")]
    public virtual DateTime? ActionCompletionDate { get; set; } /* zn_compdte (Date:10:10) */
    [NotMapped]
    [Obsolete("Use property 'ActionCompletionDate' instead.", true)]
    public virtual DateTime? _zn_compdte { get; set; } /* zn_compdte (Date:10:10) */

    [Column("zn_priority")]
    [Display(Name="Priority")]
    [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Priority { get; set; } /* zn_priority (Integer:1:1) */
    [NotMapped]
    [Obsolete("Use property 'Priority' instead.", true)]
    public virtual decimal _zn_priority { get; set; } /* zn_priority (Integer:1:1) */

    [Column("zn_subject")]
    [Display(Name="Subject")]
    public virtual string Subject { get; set; } /* zn_subject (String:40:40) */
    [NotMapped]
    [Obsolete("Use property 'Subject' instead.", true)]
    public virtual string _zn_subject { get; set; } /* zn_subject (String:40:40) */

    // Special Object Fields
    [Column("datecreated")]
    [Display(Name="Date created")]
    [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; } /* datecreated (DateTime2:10:10) */
    [NotMapped]
    [Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime _datecreated { get; set; } /* datecreated (DateTime2:10:10) */

    [Column("datemodified")]
    [Display(Name="Date modified")]
    [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; } /* datemodified (DateTime2:10:10) */
    [NotMapped]
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime _datemodified { get; set; } /* datemodified (DateTime2:10:10) */

    [Column("state")]
    [Display(Name="State")]
    [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; } /* state (Short:2:5) */
    [NotMapped]
    [Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short _state { get; set; } /* state (Short:2:5) */

    // Virtual foreign key fields
    [Column("_fk_company_znotes_pname_purchaseaccountspl_pn_account")]
    [Display(Name="Foreign key field for pname to znotes - PurchaseAccountsPl to SystemNotes")]
    public virtual string _VirtualForeignKeyForfkcompanyznotespnamepurchaseaccountsplpnaccount { get; set; } /* _fk_company_znotes_pname_purchaseaccountspl_pn_account (String:0:1147483640) */
    [NotMapped]
    [Obsolete("Use property '_VirtualForeignKeyForfkcompanyznotespnamepurchaseaccountsplpnaccount' instead.", true)]
    public virtual string __fk_company_znotes_pname_purchaseaccountspl_pn_account { get; set; } /* _fk_company_znotes_pname_purchaseaccountspl_pn_account (String:0:1147483640) */

    [Column("_fk_company_znotes_sname_salesaccountssl_sn_account")]
    [Display(Name="Foreign key field for sname to znotes - SalesAccountsSl to SystemNotes")]
    public virtual string _VirtualForeignKeyForfkcompanyznotessnamesalesaccountsslsnaccount { get; set; } /* _fk_company_znotes_sname_salesaccountssl_sn_account (String:0:1147483640) */
    [NotMapped]
    [Obsolete("Use property '_VirtualForeignKeyForfkcompanyznotessnamesalesaccountsslsnaccount' instead.", true)]
    public virtual string __fk_company_znotes_sname_salesaccountssl_sn_account { get; set; } /* _fk_company_znotes_sname_salesaccountssl_sn_account (String:0:1147483640) */

    [Column("_fk_company_znotes_nacnt_nominalaccounts_na_acnt")]
    [Display(Name="Foreign key field for nacnt to znotes - NominalAccountsNl to SystemNotes")]
    public virtual string _VirtualForeignKeyForfkcompanyznotesnacntnominalaccountsnaacnt { get; set; } /* _fk_company_znotes_nacnt_nominalaccounts_na_acnt (String:0:1147483640) */
    [NotMapped]
    [Obsolete("Use property '_VirtualForeignKeyForfkcompanyznotesnacntnominalaccountsnaacnt' instead.", true)]
    public virtual string __fk_company_znotes_nacnt_nominalaccounts_na_acnt { get; set; } /* _fk_company_znotes_nacnt_nominalaccounts_na_acnt (String:0:1147483640) */

    [Column("_fk_company_znotes_nacnt_nominalaccounts_na_cntr")]
    [Display(Name="Foreign key field for nacnt to znotes - NominalAccountsNl to SystemNotes")]
    public virtual string _VirtualForeignKeyForfkcompanyznotesnacntnominalaccountsnacntr { get; set; } /* _fk_company_znotes_nacnt_nominalaccounts_na_cntr (String:0:1147483640) */
    [NotMapped]
    [Obsolete("Use property '_VirtualForeignKeyForfkcompanyznotesnacntnominalaccountsnacntr' instead.", true)]
    public virtual string __fk_company_znotes_nacnt_nominalaccounts_na_cntr { get; set; } /* _fk_company_znotes_nacnt_nominalaccounts_na_cntr (String:0:1147483640) */

    /// <summary>
    /// Lazily loads the purchase account whose code equals the first 8 characters of AccountCode,
    /// but only while Ledger is P; with any other Ledger the query finds nothing and the result is
    /// null.
    /// </summary>
    [Display(Name="Accounts (PL)")]
    public virtual PurchaseAccount PurchaseAccountsPl
    {
      get
      {
        // Queries only when no fetch has happened, the mapped virtual foreign-key column is null
        // and nothing is cached. If that column holds a value, the getter just returns the cached
        // field, which is null unless the setter ran.
        if (!__FetchedPurchaseAccountsPl && _VirtualForeignKeyForfkcompanyznotespnamepurchaseaccountsplpnaccount == null && __PurchaseAccountsPl == null)
        {
          CompanyDatabase database = (CompanyDatabase)ParentContext;
          // ParentContext must be a CompanyDatabase: a null context raises this exception, and a
          // context of any other type fails at the cast on the line above.
          if (database == null) throw new Exception("Unable to obtain parent context");
          __PurchaseAccountsPl = database.PurchaseAccounts.Where(p => p.PurchaseAccountCode == AccountCode.Substring(0, 8) && "P" == Ledger).FirstOrDefault();
          // Set even when FirstOrDefault returns null, so a missing account is remembered and the
          // database is not asked again.
          __FetchedPurchaseAccountsPl = true;
        }
        return __PurchaseAccountsPl;
      }
      set
      {
        // Assigning marks the navigation as fetched, which stops the lazy query and lets PreSave
        // copy this account's code into AccountCode and set Ledger to P.
        __FetchedPurchaseAccountsPl = true;
        __PurchaseAccountsPl = value;
      }
    }
    [Display(Name="Account (SL)")]
    public virtual SalesAccount SalesAccountsSl
    {
      get
      {
        // Same rule as the purchase getter, but matched on SalesAccountCode with Ledger S.
        if (!__FetchedSalesAccountsSl && _VirtualForeignKeyForfkcompanyznotessnamesalesaccountsslsnaccount == null && __SalesAccountsSl == null)
        {
          CompanyDatabase database = (CompanyDatabase)ParentContext;
          if (database == null) throw new Exception("Unable to obtain parent context");
          __SalesAccountsSl = database.SalesAccounts.Where(p => p.SalesAccountCode == AccountCode.Substring(0, 8) && "S" == Ledger).FirstOrDefault();
          __FetchedSalesAccountsSl = true;
        }
        return __SalesAccountsSl;
      }
      set
      {
        // Works like the purchase setter. Assigning null also blocks any later lookup, and PreSave
        // then leaves the key columns alone.
        __FetchedSalesAccountsSl = true;
        __SalesAccountsSl = value;
      }
    }
    [Display(Name="Accounts (NL)")]
    public virtual NominalAccount NominalAccounts
    {
      get
      {
        // Both nominal virtual foreign-key columns must be null before it queries; a value in
        // either one skips the lookup.
        if (!__FetchedNominalAccounts && _VirtualForeignKeyForfkcompanyznotesnacntnominalaccountsnaacnt == null && _VirtualForeignKeyForfkcompanyznotesnacntnominalaccountsnacntr == null && __NominalAccounts == null)
        {
          CompanyDatabase database = (CompanyDatabase)ParentContext;
          if (database == null) throw new Exception("Unable to obtain parent context");
          // Example: AccountCode "ABCDEFGH1234" with Ledger N matches the row whose
          // NominalAccountCode is "ABCDEFGH" and whose CostCentreCode is "1234".
          __NominalAccounts = database.NominalAccounts.Where(p => p.NominalAccountCode == AccountCode.Substring(0, 8) && p.CostCentreCode == AccountCode.Substring(8, 4) && "N" == Ledger).FirstOrDefault();
          __FetchedNominalAccounts = true;
        }
        return __NominalAccounts;
      }
      set
      {
        __FetchedNominalAccounts = true;
        __NominalAccounts = value;
      }
    }


    /// <summary>
    /// Reads and writes RecordStatus through the enum; NotMapped keeps this property out of the
    /// table.
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
      get
      {
        short _recordactive = 1;
        short _recorddeleted = 2;
        short _recordenquiry = 3;

        // Example: RecordStatus 3 reads as Transaction, while 0 or 4 reads as UnknownType.
        if (RecordStatus == _recordactive) return RecordStatusTypes.Active;
        else if (RecordStatus == _recorddeleted) return RecordStatusTypes.Deleted;
        else if (RecordStatus == _recordenquiry) return RecordStatusTypes.Transaction;
        else return RecordStatusTypes.UnknownType;
      }
      set
      {
        // Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
        // UnknownType leaves RecordStatus unchanged, so reading the property after writing
        // Transaction can return a different value.
        switch (value)
        {
          case RecordStatusTypes.Active:
            RecordStatus = 1;
            break;
          case RecordStatusTypes.Deleted:
            RecordStatus = 2;
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Holds a source note plus include and exclude lists. WithFields and ExceptFields return the
    /// same instance so calls can chain, and Into or AsSystemNote applies the lists.
    /// </summary>
    public class SystemNoteCopyRecordRequest
    {
      private SystemNote ParentEntity { get; set; }
      private SystemNote TemplateSalesAccount { get; set; }


      /// <summary>
      /// Empty by default, which Into treats as permission to copy every field.
      /// </summary>
      private List<Fields> IncludedFields { get; set; } = new List<Fields>();
      private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public SystemNoteCopyRecordRequest(SystemNote entity)
      {
        ParentEntity = entity;
      }

      /// <summary>
      /// Replaces the include list rather than adding to it, so a second call discards the first.
      /// WithFields(Fields.Subject, Fields.Email) leaves the list as Email then Subject, and Into
      /// copies only those two. Because the first argument is required, this method cannot set the
      /// list to empty.
      /// </summary>
      public SystemNoteCopyRecordRequest WithFields(Fields field, params Fields[] fields)
      {
        IncludedFields = fields.ToList();
        IncludedFields.Add(field);
        return this;
      }

      /// <summary>
      /// Replaces the exclude list in the same way. Into checks exclusion first, so a field named
      /// in both lists is not copied.
      /// </summary>
      public SystemNoteCopyRecordRequest ExceptFields(Fields field,params Fields[] fields)
      {
        ExcludedFields = fields.ToList();
        ExcludedFields.Add(field);
        return this;
      }


      /// <summary>
      /// Copies each field whose Fields member passes two tests: it is not excluded, and either the
      /// include list is empty or it names the field. The 18 lines cover all 18 Fields members.
      /// RecordId, the creation and modification timestamps, the virtual foreign-key columns and
      /// the cached navigations are never copied, so the target keeps its own identity. Its PreSave
      /// only rewrites AccountCode if the target itself loaded or was assigned an account.
      /// </summary>
      public void Into(SystemNote template)
      {
        if (!ExcludedFields.Contains(Fields.AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountCode))) template.AccountCode = ParentEntity.AccountCode;
        if (!ExcludedFields.Contains(Fields.ActionCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionCompleted))) template.ActionCompleted = ParentEntity.ActionCompleted;
        if (!ExcludedFields.Contains(Fields.ActionCompletionDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionCompletionDate))) template.ActionCompletionDate = ParentEntity.ActionCompletionDate;
        if (!ExcludedFields.Contains(Fields.ActionDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionDate))) template.ActionDate = ParentEntity.ActionDate;
        if (!ExcludedFields.Contains(Fields.ActionRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionRequired))) template.ActionRequired = ParentEntity.ActionRequired;
        if (!ExcludedFields.Contains(Fields.AmendedCreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendedCreationDate))) template.AmendedCreationDate = ParentEntity.AmendedCreationDate;
        if (!ExcludedFields.Contains(Fields.AmendedCreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendedCreationTime))) template.AmendedCreationTime = ParentEntity.AmendedCreationTime;
        if (!ExcludedFields.Contains(Fields.AmendedUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendedUser))) template.AmendedUser = ParentEntity.AmendedUser;
        if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
        if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
        if (!ExcludedFields.Contains(Fields.Email) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Email))) template.Email = ParentEntity.Email;
        if (!ExcludedFields.Contains(Fields.Extend) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Extend))) template.Extend = ParentEntity.Extend;
        if (!ExcludedFields.Contains(Fields.Ledger) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ledger))) template.Ledger = ParentEntity.Ledger;
        if (!ExcludedFields.Contains(Fields.MemoNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MemoNotes))) template.MemoNotes = ParentEntity.MemoNotes;
        if (!ExcludedFields.Contains(Fields.Priority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Priority))) template.Priority = ParentEntity.Priority;
        if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
        if (!ExcludedFields.Contains(Fields.Subject) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Subject))) template.Subject = ParentEntity.Subject;
        if (!ExcludedFields.Contains(Fields.User) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.User))) template.User = ParentEntity.User;
      }

      public SystemNote AsSystemNote()
      {
        SystemNote template;
        // A source with a context yields a note built by that context's GetNewSystemNote(false,
        // true). Without a context, the copy is a bare note with no context, and reading a
        // navigation property on it throws.
        if (ParentEntity.ParentContext != null) template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemNote(false, true);
        else template = new SystemNote();

        // With no filters set, every field listed in Fields is copied.
        this.Into(template);

        return template;
      }
    }

    /// <summary>
    /// One member per copyable data field, named after the property it stands for. Into tests
    /// membership against these values, so adding a column needs both a member here and a matching
    /// line in Into.
    /// </summary>
    public enum Fields
    {
      AccountCode,
      /* zn_account (String:12:12) */
      ActionCompleted,
      /* zn_actcomp (Bool:1:1) */
      ActionCompletionDate,
      /* zn_compdte (Date:10:10) */
      ActionDate,
      /* zn_actdate (Date:10:10) */
      ActionRequired,
      /* zn_actreq (String:25:25) */
      AmendedCreationDate,
      /* sq_amdate (Date:10:10) */
      AmendedCreationTime,
      /* sq_amtime (String:8:8) */
      AmendedUser,
      /* sq_amuser (String:8:8) */
      CreationDate,
      /* sq_date (Date:10:10) */
      CreationTime,
      /* sq_time (String:8:8) */
      Email,
      /* zn_email (String:0:50) */
      Extend,
      /* zn_extend (String:10:10) */
      Ledger,
      /* zn_module (String:1:1) */
      MemoNotes,
      /* zn_note (String:0:2147483647) */
      Priority,
      /* zn_priority (Integer:1:1) */
      RecordStatus,
      /* state (Short:2:5) */
      Subject,
      /* zn_subject (String:40:40) */
      User,
      /* sq_user (String:8:8) */
    }
    // End of Model Fields
  }
}
