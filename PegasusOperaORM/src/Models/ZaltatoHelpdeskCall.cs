/*
 * Maps one row of the dmhelp table to an Entity Framework entity, with one property per column,
 * and gives it ways to be set up and copied. The full constructor stores the parent context, then
 * can fill default values and assign a record id. RecordStatusType reads and writes the short
 * RecordStatus column as an enum. Copying is a fluent chain: CopyRecord wraps the source,
 * WithFields and ExceptFields choose columns from the Fields enum, and Into or
 * AsZaltatoHelpdeskCall writes them onto a target. AsZaltatoHelpdeskCall uses the source's
 * ParentContext to decide how the target is created.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using DelegateDecompiler;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  /// <summary>
  /// The Table attribute binds the class to dmhelp for Entity Framework, and each Column attribute
  /// below gives the real column name, which often differs from the property name (for example
  /// JobType is stored in jtcode). Queries written against the properties are translated to those
  /// column names, so renaming a property is safe for the database but changing a Column name is
  /// not. Almost every mapped property is followed by an underscore alias named after its column;
  /// those aliases are NotMapped and hold no data.
  /// </summary>
  [Table("dmhelp")]
  public class ZaltatoHelpdeskCall : CoreModelClass
  {
    /// <summary>
    /// Returns the same literal as the Table attribute and GetDatabaseTableName. The three are
    /// separate strings, so renaming the table means changing all three, or callers that build
    /// names from one of them will disagree with Entity Framework's mapping.
    /// </summary>
    public override string GetTableName()
    {
      return "dmhelp";
    }
    /// <summary>
    /// Static form of GetTableName for callers that have no instance, such as code that builds a
    /// query before any record exists. It must stay equal to the Table attribute value.
    /// </summary>
    public static string GetDatabaseTableName()
    {
      return "dmhelp";
    }
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ZaltatoHelpdeskCall()
    {
    }
    /// <summary>
    /// Full Constructor
    /// </summary>
    /// <param name="parentContext">CompanyDatabase</param>
    /// <param name="setDefaultValues">bool</param>
    /// <param name="setRecordNewId">bool</param>
    public ZaltatoHelpdeskCall(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
      // ParentContext is inherited and is assigned before the two optional steps, so it is already
      // in place when SetDefaultValues and SetNewRecordId run. The copy request later reads this
      // same property on the source record to decide how a new target is created, so a record made
      // with the default constructor has no context and takes the fallback path there.
      ParentContext = parentContext;

      // The two flags are independent. With setDefaultValues false, every property keeps its
      // language default: strings are null, ints and decimals 0, bools false, nullable dates null,
      // RecordStatus 0 (which RecordStatusType reads as UnknownType) and the two non-nullable
      // dates DateTime.MinValue.
      if (setDefaultValues) SetDefaultValues();
      // Runs after the defaults, so the id is assigned last. SetNewRecordId only touches RecordId,
      // which is inherited and not among the Fields members, so copying never overwrites it.
      if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>
    /// Set All Default Column Values
    /// </summary>
    public void SetDefaultValues()
    {
      // Gives the string columns an empty string instead of null, so code that reads them can call
      // string methods without a null check. Numeric, bool and nullable date columns are not
      // touched here and stay at 0, false or null. The assignments are independent of one another,
      // so their order does not matter.
      JobType = "";
      DeliveryMethod = "";
      // dmhelpItem is the only int column given a value here, taken from the inherited JxNewId
      // helper. Note that the copy request copies dmhelpItem unless it is excluded, so a target
      // built with defaults has this fresh value replaced by the source's value.
      dmhelpItem = JxNewId();
      CallReference = "";
      CallDescription = "";
      CallNotes = "";
      dmhelpPriority = "";
      RaisedBy = "";
      OwnedBy = "";
      dmhelpStockReference = "";
      SiteAddressLine1 = "";
      CallResolution = "";
      dmhelpUserDefinedField1 = "";
      SiteAddressLine2 = "";
      dmhelpUserDefinedField2 = "";
      SiteAddressLine3 = "";
      dmhelpUserDefinedField3 = "";
      SiteAddressLine4 = "";
      dmhelpUserDefinedField4 = "";
      SitePostcode = "";
      dmhelpUserDefinedField5 = "";
      dmhelpUserDefinedField6 = "";
      TemporaryContactTel = "";
      KnowledgeBaseKeywords = "";
      CallType = "";
      dmhelpHistoryText = "";
      dmhelpUserDefinedField7 = "";
      dmhelpUserDefinedField8 = "";
      FaultCode = "";
      dmhelpServiceArea = "";
      PoNumber = "";
      Outcome = "";
      OnHold = "";
      dmhelpCostingJob = "";
      dmhelpCostingPhase = "";
      dmhelpCostingCostCode = "";
      dmhelpCostingLine = "";
      dmhelpBillingPriority = "";
      dmhelpRegion = "";
      dmhelpTerritory = "";
      dmhelpBillTo = "";
      dmhelpDespatchMethod = "";
      dmhelpRoute = "";
      dmhelpNominalProject = "";
      dmhelpNominalDepartment = "";
      dmhelpCostCentre = "";
      dmhelpSlaProfile = "";
      CallDescriptionSummary = "";
      ResolutionSummary = "";
      PurchaseOrderReference = "";
      SalesOrderReference = "";
      // Both required date columns are set from the inherited Now helper. Without this call they
      // would hold DateTime.MinValue, because they are non-nullable DateTime. Neither date is in
      // the Fields enum, so a copy keeps the target's own values.
      RecordCreationDate = Now();
      RecordLastModifiedDate = Now();
      // The value 1 is the same number the RecordStatusType getter checks for ACTIVE, so a new
      // record with defaults reads as RecordStatusTypes.Active. Setting RecordStatusType = Active
      // would store the same value.
      RecordStatus = (short) 1;
    }
    /// <summary>
    /// Set Record Id Using Auto Number Rules (Used Where Key Field Is Empty)
    /// </summary>
    public void SetNewRecordId()
    {
      // RecordId is inherited and is not one of the columns declared here. NewId is an inherited
      // helper; this method only stores what it returns and performs no check against existing
      // rows itself.
      RecordId = NewId();
    }
    /// <summary>
    /// Copy ZaltatoHelpdeskCall
    /// </summary>
    /// <returns>ZaltatoHelpdeskCallCopyRecordRequest</returns>
    public ZaltatoHelpdeskCallCopyRecordRequest CopyRecord()
    {
      // Starts a fluent copy from this record. Nothing is copied until Into or AsZaltatoHelpdeskCall
      // is called on the returned request.
      return new ZaltatoHelpdeskCallCopyRecordRequest(this);
    }

    #region Columns

    /// <summary>
    /// Each column follows one pattern: Column gives the stored name, Display gives the label used
    /// by UI and validation messages, and the property name is what code uses. JobType is set to an
    /// empty string by SetDefaultValues and copied by the copy request under Fields.JobType.
    /// </summary>
    [Column("jtcode"), Display(Name = "Job Type")]
    public virtual string JobType { get; set; }

    /// <summary>
    /// NotMapped keeps Entity Framework from treating this alias as a column, and Obsolete with
    /// true turns any reference to it into a compile error whose message names the property to use
    /// instead. The same pair pattern repeats for every mapped column below, so these aliases never
    /// carry data and need no copy or default.
    /// </summary>
    [NotMapped, Obsolete("Use property 'JobType' instead.", true)]
    public virtual string _jtcode { get; set; }

    /// <summary>
    /// Int id columns such as this one are not set by SetDefaultValues, so a new record holds 0
    /// until the caller assigns a value.
    /// </summary>
    [Column("insurerid"), Display(Name = "Insurer ID")]
    public virtual int InsurerId { get; set; }

    [NotMapped, Obsolete("Use property 'InsurerId' instead.", true)]
    public virtual int _insurerid { get; set; }

    [Column("repstatid"), Display(Name = "Subcontractor ID")]
    public virtual int SubcontractorId { get; set; }

    [NotMapped, Obsolete("Use property 'SubcontractorId' instead.", true)]
    public virtual int _repstatid { get; set; }

    [Column("hddel"), Display(Name = "Delivery Method")]
    public virtual string DeliveryMethod { get; set; }

    [NotMapped, Obsolete("Use property 'DeliveryMethod' instead.", true)]
    public virtual string _hddel { get; set; }

    /// <summary>
    /// dmhelpItem maps to helpid and is the one int column that SetDefaultValues fills, using
    /// JxNewId. It is also in the Fields enum, so a default copy carries the source's helpid over
    /// the target's.
    /// </summary>
    [Column("helpid"), Display(Name = "Item")]
    public virtual int dmhelpItem { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpItem' instead.", true)]
    public virtual int _helpid { get; set; }

    [Column("call_ref"), Display(Name = "Call Reference")]
    public virtual string CallReference { get; set; }

    [NotMapped, Obsolete("Use property 'CallReference' instead.", true)]
    public virtual string _call_ref { get; set; }

    [Column("contid"), Display(Name = "contid")]
    public virtual int dmhelpContactId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpContactId' instead.", true)]
    public virtual int _contid { get; set; }

    [Column("calldesc"), Display(Name = "Call Description")]
    public virtual string CallDescription { get; set; }

    [NotMapped, Obsolete("Use property 'CallDescription' instead.", true)]
    public virtual string _calldesc { get; set; }

    [Column("callnotes"), Display(Name = "Notes")]
    public virtual string CallNotes { get; set; }

    [NotMapped, Obsolete("Use property 'CallNotes' instead.", true)]
    public virtual string _callnotes { get; set; }

    /// <summary>
    /// DateRaised is a nullable DateTime mapped to calldate, so an unset value is stored as null
    /// rather than as DateTime.MinValue. The dates in this class come in two kinds: nullable ones
    /// like this, left null by SetDefaultValues, and the two required non-nullable record dates
    /// near the end.
    /// </summary>
    [Column("calldate"), Display(Name = "Date Logged")]
    public virtual DateTime? DateRaised { get; set; }

    [NotMapped, Obsolete("Use property 'DateRaised' instead.", true)]
    public virtual DateTime? _calldate { get; set; }

    [Column("priority"), Display(Name = "Priority")]
    public virtual string dmhelpPriority { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpPriority' instead.", true)]
    public virtual string _priority { get; set; }

    [Column("raisedby"), Display(Name = "Raised By")]
    public virtual string RaisedBy { get; set; }

    [NotMapped, Obsolete("Use property 'RaisedBy' instead.", true)]
    public virtual string _raisedby { get; set; }

    [Column("ownedby"), Display(Name = "Owned By")]
    public virtual string OwnedBy { get; set; }

    [NotMapped, Obsolete("Use property 'OwnedBy' instead.", true)]
    public virtual string _ownedby { get; set; }

    [Column("pstk"), Display(Name = "Part Code")]
    public virtual string dmhelpStockReference { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpStockReference' instead.", true)]
    public virtual string _pstk { get; set; }

    /// <summary>
    /// The Range bounds are inclusive and apply only when the object is validated through data
    /// annotations; the setter itself accepts any decimal. With these bounds -999999 and 9999999
    /// pass, while 10000000 or -1000000 fail with the given message. The bounds are not symmetric,
    /// so the negative limit has one digit fewer.
    /// </summary>
    [Column("ijn"), Display(Name = "Job Number"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal JobNumber { get; set; }

    [NotMapped, Obsolete("Use property 'JobNumber' instead.", true)]
    public virtual decimal _ijn { get; set; }

    /// <summary>
    /// Closed maps to isclosed. Like the other bool columns, it is left false by SetDefaultValues
    /// and copied as-is by the copy request.
    /// </summary>
    [Column("isclosed"), Display(Name = "Closed?")]
    public virtual bool Closed { get; set; }

    [NotMapped, Obsolete("Use property 'Closed' instead.", true)]
    public virtual bool _isclosed { get; set; }

    [Column("helpadd1"), Display(Name = "Helpdesk Call Address Line 1")]
    public virtual string SiteAddressLine1 { get; set; }

    [NotMapped, Obsolete("Use property 'SiteAddressLine1' instead.", true)]
    public virtual string _helpadd1 { get; set; }

    [Column("resolution"), Display(Name = "Resolution Text")]
    public virtual string CallResolution { get; set; }

    [NotMapped, Obsolete("Use property 'CallResolution' instead.", true)]
    public virtual string _resolution { get; set; }

    [Column("cudf1"), Display(Name = "User Field 1")]
    public virtual string dmhelpUserDefinedField1 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField1' instead.", true)]
    public virtual string _cudf1 { get; set; }

    [Column("helpadd2"), Display(Name = "Helpdesk Call Address Line 2")]
    public virtual string SiteAddressLine2 { get; set; }

    [NotMapped, Obsolete("Use property 'SiteAddressLine2' instead.", true)]
    public virtual string _helpadd2 { get; set; }

    [Column("cudf2"), Display(Name = "User Field 2")]
    public virtual string dmhelpUserDefinedField2 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField2' instead.", true)]
    public virtual string _cudf2 { get; set; }

    [Column("helpadd3"), Display(Name = "Helpdesk Call Address Line 3")]
    public virtual string SiteAddressLine3 { get; set; }

    [NotMapped, Obsolete("Use property 'SiteAddressLine3' instead.", true)]
    public virtual string _helpadd3 { get; set; }

    [Column("cudf3"), Display(Name = "User Field 3")]
    public virtual string dmhelpUserDefinedField3 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField3' instead.", true)]
    public virtual string _cudf3 { get; set; }

    [Column("helpadd4"), Display(Name = "Helpdesk Call Address Line 4")]
    public virtual string SiteAddressLine4 { get; set; }

    [NotMapped, Obsolete("Use property 'SiteAddressLine4' instead.", true)]
    public virtual string _helpadd4 { get; set; }

    [Column("cudf4"), Display(Name = "User Field 4")]
    public virtual string dmhelpUserDefinedField4 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField4' instead.", true)]
    public virtual string _cudf4 { get; set; }

    [Column("helppcode"), Display(Name = "Helpdesk Call Postcode")]
    public virtual string SitePostcode { get; set; }

    [NotMapped, Obsolete("Use property 'SitePostcode' instead.", true)]
    public virtual string _helppcode { get; set; }

    /// <summary>
    /// Check1 to Check4 sit together here, and Check5 is declared further down with the Display
    /// label check5. All five are separate bool columns copied under their own Fields members.
    /// </summary>
    [Column("check1"), Display(Name = "Helpdesk Check 1")]
    public virtual bool Check1 { get; set; }

    [NotMapped, Obsolete("Use property 'Check1' instead.", true)]
    public virtual bool _check1 { get; set; }

    [Column("cudf5"), Display(Name = "User Field 5")]
    public virtual string dmhelpUserDefinedField5 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField5' instead.", true)]
    public virtual string _cudf5 { get; set; }

    [Column("check2"), Display(Name = "Helpdesk Check 2")]
    public virtual bool Check2 { get; set; }

    [NotMapped, Obsolete("Use property 'Check2' instead.", true)]
    public virtual bool _check2 { get; set; }

    [Column("cudf6"), Display(Name = "User Field 6")]
    public virtual string dmhelpUserDefinedField6 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField6' instead.", true)]
    public virtual string _cudf6 { get; set; }

    [Column("check3"), Display(Name = "Helpdesk Check 3")]
    public virtual bool Check3 { get; set; }

    [NotMapped, Obsolete("Use property 'Check3' instead.", true)]
    public virtual bool _check3 { get; set; }

    [Column("sprojid"), Display(Name = "sprojid")]
    public virtual int dmhelpSalesOpportunityId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpSalesOpportunityId' instead.", true)]
    public virtual int _sprojid { get; set; }

    [Column("check4"), Display(Name = "Helpdesk Check 4")]
    public virtual bool Check4 { get; set; }

    [NotMapped, Obsolete("Use property 'Check4' instead.", true)]
    public virtual bool _check4 { get; set; }

    [Column("ownerid"), Display(Name = "ownerid")]
    public virtual int dmhelpOwnerId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpOwnerId' instead.", true)]
    public virtual int _ownerid { get; set; }

    [Column("engineerid"), Display(Name = "Engineer Id")]
    public virtual int dmhelpEngineerId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpEngineerId' instead.", true)]
    public virtual int _engineerid { get; set; }

    [Column("createdid"), Display(Name = "createdid")]
    public virtual int dmhelpCreatedId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpCreatedId' instead.", true)]
    public virtual int _createdid { get; set; }

    [Column("tempcont"), Display(Name = "Temporary Contact / Tel")]
    public virtual string TemporaryContactTel { get; set; }

    [NotMapped, Obsolete("Use property 'TemporaryContactTel' instead.", true)]
    public virtual string _tempcont { get; set; }

    [Column("loggedid"), Display(Name = "Logged By Id")]
    public virtual int LoggedById { get; set; }

    [NotMapped, Obsolete("Use property 'LoggedById' instead.", true)]
    public virtual int _loggedid { get; set; }

    [Column("servid"), Display(Name = "servid")]
    public virtual int dmhelpContractId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpContractId' instead.", true)]
    public virtual int _servid { get; set; }

    /// <summary>
    /// dmhelpStartTime is a decimal mapped to calltime with inclusive validation bounds -999 and
    /// 9999. For example, 9999 passes and 10000 fails. Nothing in this class converts it to or from
    /// a DateTime, and SetDefaultValues leaves it at 0.
    /// </summary>
    [Column("calltime"), Display(Name = "Call Log Time"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal dmhelpStartTime { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpStartTime' instead.", true)]
    public virtual decimal _calltime { get; set; }

    [Column("keywords"), Display(Name = "Search Keywords")]
    public virtual string KnowledgeBaseKeywords { get; set; }

    [NotMapped, Obsolete("Use property 'KnowledgeBaseKeywords' instead.", true)]
    public virtual string _keywords { get; set; }

    [Column("calltype"), Display(Name = "Call Type")]
    public virtual string CallType { get; set; }

    [NotMapped, Obsolete("Use property 'CallType' instead.", true)]
    public virtual string _calltype { get; set; }

    [Column("histtext"), Display(Name = "Call History")]
    public virtual string dmhelpHistoryText { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpHistoryText' instead.", true)]
    public virtual string _histtext { get; set; }

    [Column("cudf7"), Display(Name = "User Field 7")]
    public virtual string dmhelpUserDefinedField7 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField7' instead.", true)]
    public virtual string _cudf7 { get; set; }

    [Column("eregid"), Display(Name = "Equipment Id")]
    public virtual int EquipmentPrimaryId { get; set; }

    [NotMapped, Obsolete("Use property 'EquipmentPrimaryId' instead.", true)]
    public virtual int _eregid { get; set; }

    [Column("cudf8"), Display(Name = "User Field 8")]
    public virtual string dmhelpUserDefinedField8 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedField8' instead.", true)]
    public virtual string _cudf8 { get; set; }

    [Column("faultcode1"), Display(Name = "Fault Code 1")]
    public virtual string FaultCode { get; set; }

    [NotMapped, Obsolete("Use property 'FaultCode' instead.", true)]
    public virtual string _faultcode1 { get; set; }

    /// <summary>
    /// The twenty lsearch bool columns all share one Display label, so only the property or column
    /// name tells them apart. Their numbering is not contiguous in the class: lsearch1 to lsearch20
    /// are spread among the other columns, while the Fields enum and the copy code list them in
    /// string order.
    /// </summary>
    [Column("lsearch1"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField1 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField1' instead.", true)]
    public virtual bool _lsearch1 { get; set; }

    [Column("servarea"), Display(Name = "Service Area")]
    public virtual string dmhelpServiceArea { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpServiceArea' instead.", true)]
    public virtual string _servarea { get; set; }

    [Column("lsearch2"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField2 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField2' instead.", true)]
    public virtual bool _lsearch2 { get; set; }

    /// <summary>
    /// ContractPeriodNo is a decimal with inclusive validation bounds -99 and 999. For example, 999
    /// passes and 1000 fails. It is copied under Fields.ContractPeriodNo like any other column.
    /// </summary>
    [Column("servperiod"), Display(Name = "Contract Period No."), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal ContractPeriodNo { get; set; }

    [NotMapped, Obsolete("Use property 'ContractPeriodNo' instead.", true)]
    public virtual decimal _servperiod { get; set; }

    /// <summary>
    /// PoNumber is stored in clientref, while PurchaseOrderReference further down is stored in
    /// porder. These are two distinct columns, each with its own Fields member, so setting one does
    /// not change the other.
    /// </summary>
    [Column("clientref"), Display(Name = "Client Ref.")]
    public virtual string PoNumber { get; set; }

    [NotMapped, Obsolete("Use property 'PoNumber' instead.", true)]
    public virtual string _clientref { get; set; }

    [Column("lsearch3"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField3 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField3' instead.", true)]
    public virtual bool _lsearch3 { get; set; }

    [Column("lsearch4"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField4 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField4' instead.", true)]
    public virtual bool _lsearch4 { get; set; }

    [Column("resellerid"), Display(Name = "Reseller Id")]
    public virtual int dmhelpResellerId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpResellerId' instead.", true)]
    public virtual int _resellerid { get; set; }

    [Column("lfreecall"), Display(Name = "Free Call Flag")]
    public virtual bool ContractInclusiveCall { get; set; }

    [NotMapped, Obsolete("Use property 'ContractInclusiveCall' instead.", true)]
    public virtual bool _lfreecall { get; set; }

    [Column("lsearch5"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField5 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField5' instead.", true)]
    public virtual bool _lsearch5 { get; set; }

    [Column("follupid"), Display(Name = "Follow-Up Call ID")]
    public virtual int FollowUpCallId { get; set; }

    [NotMapped, Obsolete("Use property 'FollowUpCallId' instead.", true)]
    public virtual int _follupid { get; set; }

    [Column("lsearch6"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField6 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField6' instead.", true)]
    public virtual bool _lsearch6 { get; set; }

    [Column("lsearch7"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField7 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField7' instead.", true)]
    public virtual bool _lsearch7 { get; set; }

    [Column("originid"), Display(Name = "Original Call ID")]
    public virtual int OriginalCallId { get; set; }

    [NotMapped, Obsolete("Use property 'OriginalCallId' instead.", true)]
    public virtual int _originid { get; set; }

    [Column("lsearch8"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField8 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField8' instead.", true)]
    public virtual bool _lsearch8 { get; set; }

    [Column("outcome"), Display(Name = "outcome")]
    public virtual string Outcome { get; set; }

    [NotMapped, Obsolete("Use property 'Outcome' instead.", true)]
    public virtual string _outcome { get; set; }

    [Column("hold"), Display(Name = "hold")]
    public virtual string OnHold { get; set; }

    [NotMapped, Obsolete("Use property 'OnHold' instead.", true)]
    public virtual string _hold { get; set; }

    [Column("lsearch9"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField9 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField9' instead.", true)]
    public virtual bool _lsearch9 { get; set; }

    [Column("check5"), Display(Name = "check5")]
    public virtual bool Check5 { get; set; }

    [NotMapped, Obsolete("Use property 'Check5' instead.", true)]
    public virtual bool _check5 { get; set; }

    [Column("lsearch10"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField10 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField10' instead.", true)]
    public virtual bool _lsearch10 { get; set; }

    [Column("jjob"), Display(Name = "Costing Job")]
    public virtual string dmhelpCostingJob { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpCostingJob' instead.", true)]
    public virtual string _jjob { get; set; }

    [Column("jphase"), Display(Name = "Costing Phase")]
    public virtual string dmhelpCostingPhase { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpCostingPhase' instead.", true)]
    public virtual string _jphase { get; set; }

    [Column("jccode"), Display(Name = "Costing Cost Code")]
    public virtual string dmhelpCostingCostCode { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpCostingCostCode' instead.", true)]
    public virtual string _jccode { get; set; }

    [Column("jline"), Display(Name = "Costing Line")]
    public virtual string dmhelpCostingLine { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpCostingLine' instead.", true)]
    public virtual string _jline { get; set; }

    /// <summary>
    /// The upper bound 9999999999 is larger than int's maximum of 2147483647. The decimal type
    /// holds the full range, and validation rejects 10000000000 or -1000000000.
    /// </summary>
    [Column("jid"), Display(Name = "Costing Line Id"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal dmhelpCostingLineId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpCostingLineId' instead.", true)]
    public virtual decimal _jid { get; set; }

    [Column("phaseid"), Display(Name = "Project Phase Id")]
    public virtual int dmhelpProjectPhaseId { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpProjectPhaseId' instead.", true)]
    public virtual int _phaseid { get; set; }

    /// <summary>
    /// The column priorty is separate from the priority column mapped to dmhelpPriority above. Both
    /// are strings defaulted to empty and copied independently under their own Fields members.
    /// </summary>
    [Column("priorty"), Display(Name = "Billing Priority")]
    public virtual string dmhelpBillingPriority { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpBillingPriority' instead.", true)]
    public virtual string _priorty { get; set; }

    [Column("compdue"), Display(Name = "Completion Due")]
    public virtual DateTime? CompletionDue { get; set; }

    [NotMapped, Obsolete("Use property 'CompletionDue' instead.", true)]
    public virtual DateTime? _compdue { get; set; }

    [Column("dm_region"), Display(Name = "Region")]
    public virtual string dmhelpRegion { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpRegion' instead.", true)]
    public virtual string _dm_region { get; set; }

    [Column("dm_terrtry"), Display(Name = "Territory")]
    public virtual string dmhelpTerritory { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpTerritory' instead.", true)]
    public virtual string _dm_terrtry { get; set; }

    [Column("lsearch11"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField11 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField11' instead.", true)]
    public virtual bool _lsearch11 { get; set; }

    [Column("billto"), Display(Name = "Bill Call To")]
    public virtual string dmhelpBillTo { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpBillTo' instead.", true)]
    public virtual string _billto { get; set; }

    [Column("lsearch12"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField12 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField12' instead.", true)]
    public virtual bool _lsearch12 { get; set; }

    [Column("dm_desp"), Display(Name = "Despatch Method")]
    public virtual string dmhelpDespatchMethod { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpDespatchMethod' instead.", true)]
    public virtual string _dm_desp { get; set; }

    [Column("dm_route"), Display(Name = "Route")]
    public virtual string dmhelpRoute { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpRoute' instead.", true)]
    public virtual string _dm_route { get; set; }

    [Column("dm_project"), Display(Name = "Nominal Project")]
    public virtual string dmhelpNominalProject { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpNominalProject' instead.", true)]
    public virtual string _dm_project { get; set; }

    /// <summary>
    /// dmhelpNominalDepartment is stored in dm_job, which is a different column from jjob used by
    /// dmhelpCostingJob. Queries on either property target only its own column.
    /// </summary>
    [Column("dm_job"), Display(Name = "Nominal Department")]
    public virtual string dmhelpNominalDepartment { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpNominalDepartment' instead.", true)]
    public virtual string _dm_job { get; set; }

    [Column("dm_analsys"), Display(Name = "Cost Centre")]
    public virtual string dmhelpCostCentre { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpCostCentre' instead.", true)]
    public virtual string _dm_analsys { get; set; }

    [Column("slaprofile"), Display(Name = "SLA Profile")]
    public virtual string dmhelpSlaProfile { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpSlaProfile' instead.", true)]
    public virtual string _slaprofile { get; set; }

    [Column("maxsched"), Display(Name = "Maximum Date/Time To Schedule")]
    public virtual DateTime? MaximumDateTimeToSchedule { get; set; }

    [NotMapped, Obsolete("Use property 'MaximumDateTimeToSchedule' instead.", true)]
    public virtual DateTime? _maxsched { get; set; }

    [Column("cdsummary"), Display(Name = "Call Description Summary")]
    public virtual string CallDescriptionSummary { get; set; }

    [NotMapped, Obsolete("Use property 'CallDescriptionSummary' instead.", true)]
    public virtual string _cdsummary { get; set; }

    [Column("rssummary"), Display(Name = "Resolution Summary")]
    public virtual string ResolutionSummary { get; set; }

    [NotMapped, Obsolete("Use property 'ResolutionSummary' instead.", true)]
    public virtual string _rssummary { get; set; }

    [Column("lsearch13"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField13 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField13' instead.", true)]
    public virtual bool _lsearch13 { get; set; }

    [Column("lsearch14"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField14 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField14' instead.", true)]
    public virtual bool _lsearch14 { get; set; }

    [Column("lsearch15"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField15 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField15' instead.", true)]
    public virtual bool _lsearch15 { get; set; }

    [Column("lsearch16"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField16 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField16' instead.", true)]
    public virtual bool _lsearch16 { get; set; }

    [Column("lsearch17"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField17 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField17' instead.", true)]
    public virtual bool _lsearch17 { get; set; }

    [Column("lsearch18"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField18 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField18' instead.", true)]
    public virtual bool _lsearch18 { get; set; }

    [Column("lsearch19"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField19 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField19' instead.", true)]
    public virtual bool _lsearch19 { get; set; }

    [Column("lsearch20"), Display(Name = "User Defined Search Field")]
    public virtual bool dmhelpUserDefinedSearchField20 { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpUserDefinedSearchField20' instead.", true)]
    public virtual bool _lsearch20 { get; set; }

    /// <summary>
    /// dmhelpStatus maps to callstatus and is unrelated to RecordStatus, which maps to state.
    /// Validation accepts whole and fractional values from 0 to 9 inclusive, so 9 passes while -1
    /// or 10 fail.
    /// </summary>
    [Column("callstatus"), Display(Name = "Call Status"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal dmhelpStatus { get; set; }

    [NotMapped, Obsolete("Use property 'dmhelpStatus' instead.", true)]
    public virtual decimal _callstatus { get; set; }

    /// <summary>
    /// Cost has inclusive validation bounds -9999999 and 99999999. As with the other Range
    /// attributes, an out-of-range value can still be assigned and saved unless validation runs
    /// first.
    /// </summary>
    [Column("cost"), Display(Name = "Cost"), Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Cost { get; set; }

    [NotMapped, Obsolete("Use property 'Cost' instead.", true)]
    public virtual decimal _cost { get; set; }

    /// <summary>
    /// From here the columns come in stage groups named Raised, Allocated, Planned, Travelling,
    /// Working and Completion. Each group has a nullable date-time and an owner id, and every group
    /// except Raised also has a Limit and an Amber date. All of them are nullable or int, so
    /// SetDefaultValues leaves them null or 0.
    /// </summary>
    [Column("raisetime"), Display(Name = "Raised Date & Time")]
    public virtual DateTime? RaisedDateAndTime { get; set; }

    [NotMapped, Obsolete("Use property 'RaisedDateAndTime' instead.", true)]
    public virtual DateTime? _raisetime { get; set; }

    [Column("alloctime"), Display(Name = "Allocated Date & Time")]
    public virtual DateTime? AllocatedDateTime { get; set; }

    [NotMapped, Obsolete("Use property 'AllocatedDateTime' instead.", true)]
    public virtual DateTime? _alloctime { get; set; }

    [Column("plantime"), Display(Name = "Planned Date & Time")]
    public virtual DateTime? PlannedDateTime { get; set; }

    [NotMapped, Obsolete("Use property 'PlannedDateTime' instead.", true)]
    public virtual DateTime? _plantime { get; set; }

    [Column("travtime"), Display(Name = "Travelling Date & Time")]
    public virtual DateTime? TravellingDateTime { get; set; }

    [NotMapped, Obsolete("Use property 'TravellingDateTime' instead.", true)]
    public virtual DateTime? _travtime { get; set; }

    [Column("worktime"), Display(Name = "Working Date & Time")]
    public virtual DateTime? WorkingDateTime { get; set; }

    [NotMapped, Obsolete("Use property 'WorkingDateTime' instead.", true)]
    public virtual DateTime? _worktime { get; set; }

    [Column("comptime"), Display(Name = "Completion Date & Time")]
    public virtual DateTime? CompletionDateTime { get; set; }

    [NotMapped, Obsolete("Use property 'CompletionDateTime' instead.", true)]
    public virtual DateTime? _comptime { get; set; }

    [Column("raiseownid"), Display(Name = "Raised Owner Id")]
    public virtual int RaisedOwnerId { get; set; }

    [NotMapped, Obsolete("Use property 'RaisedOwnerId' instead.", true)]
    public virtual int _raiseownid { get; set; }

    [Column("allocownid"), Display(Name = "Allocated Owner Id")]
    public virtual int AllocatedOwnerId { get; set; }

    [NotMapped, Obsolete("Use property 'AllocatedOwnerId' instead.", true)]
    public virtual int _allocownid { get; set; }

    [Column("planownid"), Display(Name = "Planned Owner Id")]
    public virtual int PlannedOwnerId { get; set; }

    [NotMapped, Obsolete("Use property 'PlannedOwnerId' instead.", true)]
    public virtual int _planownid { get; set; }

    [Column("travownid"), Display(Name = "Travelling Owner Id")]
    public virtual int TravellingOwnerId { get; set; }

    [NotMapped, Obsolete("Use property 'TravellingOwnerId' instead.", true)]
    public virtual int _travownid { get; set; }

    [Column("workownid"), Display(Name = "Working Owner Id")]
    public virtual int WorkingOwnerId { get; set; }

    [NotMapped, Obsolete("Use property 'WorkingOwnerId' instead.", true)]
    public virtual int _workownid { get; set; }

    [Column("compownid"), Display(Name = "Completion Owner Id")]
    public virtual int CompletionOwnerId { get; set; }

    [NotMapped, Obsolete("Use property 'CompletionOwnerId' instead.", true)]
    public virtual int _compownid { get; set; }

    [Column("alloclimit"), Display(Name = "Allocated Limit")]
    public virtual DateTime? AllocatedLimit { get; set; }

    [NotMapped, Obsolete("Use property 'AllocatedLimit' instead.", true)]
    public virtual DateTime? _alloclimit { get; set; }

    [Column("planlimit"), Display(Name = "Planned Limit")]
    public virtual DateTime? PlannedLimit { get; set; }

    [NotMapped, Obsolete("Use property 'PlannedLimit' instead.", true)]
    public virtual DateTime? _planlimit { get; set; }

    [Column("travlimit"), Display(Name = "Travelling Limit")]
    public virtual DateTime? TravellingLimit { get; set; }

    [NotMapped, Obsolete("Use property 'TravellingLimit' instead.", true)]
    public virtual DateTime? _travlimit { get; set; }

    [Column("worklimit"), Display(Name = "Working Limit")]
    public virtual DateTime? WorkingLimit { get; set; }

    [NotMapped, Obsolete("Use property 'WorkingLimit' instead.", true)]
    public virtual DateTime? _worklimit { get; set; }

    [Column("complimit"), Display(Name = "Completion Limit")]
    public virtual DateTime? CompletionLimit { get; set; }

    [NotMapped, Obsolete("Use property 'CompletionLimit' instead.", true)]
    public virtual DateTime? _complimit { get; set; }

    [Column("allocamber"), Display(Name = "Allocated Amber")]
    public virtual DateTime? AllocatedAmber { get; set; }

    [NotMapped, Obsolete("Use property 'AllocatedAmber' instead.", true)]
    public virtual DateTime? _allocamber { get; set; }

    [Column("planamber"), Display(Name = "Planned Amber")]
    public virtual DateTime? PlannedAmber { get; set; }

    [NotMapped, Obsolete("Use property 'PlannedAmber' instead.", true)]
    public virtual DateTime? _planamber { get; set; }

    [Column("travamber"), Display(Name = "Travelling Amber")]
    public virtual DateTime? TravellingAmber { get; set; }

    [NotMapped, Obsolete("Use property 'TravellingAmber' instead.", true)]
    public virtual DateTime? _travamber { get; set; }

    [Column("workamber"), Display(Name = "Working Amber")]
    public virtual DateTime? WorkingAmber { get; set; }

    [NotMapped, Obsolete("Use property 'WorkingAmber' instead.", true)]
    public virtual DateTime? _workamber { get; set; }

    [Column("compamber"), Display(Name = "Completion Amber")]
    public virtual DateTime? CompletionAmber { get; set; }

    [NotMapped, Obsolete("Use property 'CompletionAmber' instead.", true)]
    public virtual DateTime? _compamber { get; set; }

    [Column("porder"), Display(Name = "Purchase Order Ref.")]
    public virtual string PurchaseOrderReference { get; set; }

    [NotMapped, Obsolete("Use property 'PurchaseOrderReference' instead.", true)]
    public virtual string _porder { get; set; }

    [Column("sorder"), Display(Name = "Sales Order Ref.")]
    public virtual string SalesOrderReference { get; set; }

    [NotMapped, Obsolete("Use property 'SalesOrderReference' instead.", true)]
    public virtual string _sorder { get; set; }

    /// <summary>
    /// RecordCreationDate and RecordLastModifiedDate are non-nullable and carry OperaRequired
    /// markers with a date data type. SetDefaultValues gives both a value. Neither date has a
    /// Fields member, so the copy request leaves whatever the target already holds.
    /// </summary>
    [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }

    [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime _datecreated { get; set; }

    [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime _datemodified { get; set; }
    /// <summary>
    /// RecordStatus is a short mapped to state and is the raw value behind RecordStatusType.
    /// SetDefaultValues stores 1. Unlike the two record dates, it is in the Fields enum, so a
    /// default copy carries the source's status across.
    /// </summary>
    [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; }

    [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short _state { get; set; }

    [NotMapped, Computed]
    public RecordStatusTypes RecordStatusType
    {
      get
      {
        // These local values give the mapping. State 1 reads as Active, 2 as Deleted and 3 as
        // Transaction, and any other value reads as UnknownType. For example, 0 from a record
        // built without defaults, or 7, both read as UnknownType.
        short ACTIVE = 1;
        short DELETED = 2;
        short TRANSACTION = 3;

        if (RecordStatus == ACTIVE) return RecordStatusTypes.Active;
        else if (RecordStatus == DELETED) return RecordStatusTypes.Deleted;
        else if (RecordStatus == TRANSACTION) return RecordStatusTypes.Transaction;
        else return RecordStatusTypes.UnknownType;
      }
      // Only Active and Deleted change RecordStatus, storing 1 or 2. Assigning Transaction or
      // UnknownType matches no case and leaves RecordStatus unchanged, so the value 3 can be
      // stored only by assigning RecordStatus directly.
      set
      {
        switch (value)
        {
          case RecordStatusTypes.Active: RecordStatus = 1; break;
          case RecordStatusTypes.Deleted: RecordStatus = 2; break;
        }
      }
    }

    /// <summary>
    /// Names the columns the copy request can copy, one member per property, in string order.
    /// RecordCreationDate and RecordLastModifiedDate have no member, nor does the inherited
    /// RecordId, so those are never copied. A column added to the class is copied only after it
    /// gets a member here and a matching line in Into.
    /// </summary>
    public enum Fields
    {
      AllocatedAmber,
      AllocatedDateTime,
      AllocatedLimit,
      AllocatedOwnerId,
      CallDescription,
      CallDescriptionSummary,
      CallNotes,
      CallReference,
      CallResolution,
      CallType,
      Check1,
      Check2,
      Check3,
      Check4,
      Check5,
      Closed,
      CompletionAmber,
      CompletionDateTime,
      CompletionDue,
      CompletionLimit,
      CompletionOwnerId,
      ContractInclusiveCall,
      ContractPeriodNo,
      Cost,
      DateRaised,
      DeliveryMethod,
      dmhelpBillingPriority,
      dmhelpBillTo,
      dmhelpContactId,
      dmhelpContractId,
      dmhelpCostCentre,
      dmhelpCostingCostCode,
      dmhelpCostingJob,
      dmhelpCostingLine,
      dmhelpCostingLineId,
      dmhelpCostingPhase,
      dmhelpCreatedId,
      dmhelpDespatchMethod,
      dmhelpEngineerId,
      dmhelpHistoryText,
      /// <summary>
      /// The copy request copies dmhelpItem under this member, so a default copy replaces the
      /// target's helpid with the source's. Passing Fields.dmhelpItem to ExceptFields keeps the
      /// target's own value.
      /// </summary>
      dmhelpItem,
      dmhelpNominalDepartment,
      dmhelpNominalProject,
      dmhelpOwnerId,
      dmhelpPriority,
      dmhelpProjectPhaseId,
      dmhelpRegion,
      dmhelpResellerId,
      dmhelpRoute,
      dmhelpSalesOpportunityId,
      dmhelpServiceArea,
      dmhelpSlaProfile,
      dmhelpStartTime,
      dmhelpStatus,
      dmhelpStockReference,
      dmhelpTerritory,
      dmhelpUserDefinedField1,
      dmhelpUserDefinedField2,
      dmhelpUserDefinedField3,
      dmhelpUserDefinedField4,
      dmhelpUserDefinedField5,
      dmhelpUserDefinedField6,
      dmhelpUserDefinedField7,
      dmhelpUserDefinedField8,
      dmhelpUserDefinedSearchField1,
      /// <summary>
      /// The members follow string order, so dmhelpUserDefinedSearchField10 comes right after 1 and
      /// before 2. Enum values are assigned by position, so inserting a member shifts the numbers
      /// of all later ones; any code that stores these values as numbers would change meaning.
      /// </summary>
      dmhelpUserDefinedSearchField10,
      dmhelpUserDefinedSearchField11,
      dmhelpUserDefinedSearchField12,
      dmhelpUserDefinedSearchField13,
      dmhelpUserDefinedSearchField14,
      dmhelpUserDefinedSearchField15,
      dmhelpUserDefinedSearchField16,
      dmhelpUserDefinedSearchField17,
      dmhelpUserDefinedSearchField18,
      dmhelpUserDefinedSearchField19,
      dmhelpUserDefinedSearchField2,
      dmhelpUserDefinedSearchField20,
      dmhelpUserDefinedSearchField3,
      dmhelpUserDefinedSearchField4,
      dmhelpUserDefinedSearchField5,
      dmhelpUserDefinedSearchField6,
      dmhelpUserDefinedSearchField7,
      dmhelpUserDefinedSearchField8,
      dmhelpUserDefinedSearchField9,
      EquipmentPrimaryId,
      FaultCode,
      FollowUpCallId,
      InsurerId,
      JobNumber,
      JobType,
      KnowledgeBaseKeywords,
      LoggedById,
      MaximumDateTimeToSchedule,
      OnHold,
      OriginalCallId,
      Outcome,
      OwnedBy,
      PlannedAmber,
      PlannedDateTime,
      PlannedLimit,
      PlannedOwnerId,
      PoNumber,
      PurchaseOrderReference,
      RaisedBy,
      RaisedDateAndTime,
      RaisedOwnerId,
      /// <summary>
      /// RecordStatus is the only record-state column in this list. Because it is copied by
      /// default, copying a Deleted source (state 2) gives a target that also reads as Deleted,
      /// unless RecordStatus is excluded.
      /// </summary>
      RecordStatus,
      ResolutionSummary,
      SalesOrderReference,
      SiteAddressLine1,
      SiteAddressLine2,
      SiteAddressLine3,
      SiteAddressLine4,
      SitePostcode,
      SubcontractorId,
      TemporaryContactTel,
      TravellingAmber,
      TravellingDateTime,
      TravellingLimit,
      TravellingOwnerId,
      WorkingAmber,
      WorkingDateTime,
      WorkingLimit,
      WorkingOwnerId
    }
    #endregion

    #region CopyRecord
    /// <summary>
    /// Fluent copy of selected columns from ParentEntity into another call record. WithFields and
    /// ExceptFields narrow which columns are copied; Into or AsZaltatoHelpdeskCall performs the copy.
    /// </summary>
    public class ZaltatoHelpdeskCallCopyRecordRequest
    {
      /// <summary>
      /// The source record, held by reference. Into reads its properties at call time, so any
      /// change made to the source between CopyRecord and Into is included in the copy.
      /// </summary>
      private ZaltatoHelpdeskCall ParentEntity { get; set; }
      private ZaltatoHelpdeskCall TemplateSalesAccount { get; set; }

      /// <summary>
      /// An empty include list means that no restriction applies, so every Fields column is a
      /// candidate. Both lists start empty, so a bare CopyRecord().Into(target) copies every column
      /// listed in Fields.
      /// </summary>
      private List<Fields> IncludedFields { get; set; } = new List<Fields>();
      /// <summary>
      /// Exclusion is checked first in Into and always wins. For example,
      /// WithFields(Fields.Cost).ExceptFields(Fields.Cost) copies nothing at all.
      /// </summary>
      private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      /// <summary>
      /// Only stores the source. No column is read here, and the include and exclude lists keep
      /// their empty initial values until WithFields or ExceptFields is called.
      /// </summary>
      public ZaltatoHelpdeskCallCopyRecordRequest(ZaltatoHelpdeskCall entity)
      {
        ParentEntity = entity;
      }

      /// <summary>
      /// Replaces the include list rather than adding to it, so a second WithFields call discards
      /// the first. The required first argument guarantees at least one member. For example,
      /// WithFields(Fields.Cost, Fields.CallType) builds the list [CallType, Cost], and only those
      /// two columns are copied. Duplicate members do no harm, because Into only tests Contains.
      /// Passing an explicit null array for the params makes ToList throw.
      /// </summary>
      public ZaltatoHelpdeskCallCopyRecordRequest WithFields(Fields field, params Fields[] fields)
      {
        IncludedFields = fields.ToList();
        IncludedFields.Add(field);

        return this;
      }

      /// <summary>
      /// Works like WithFields but fills the exclude list, again replacing any earlier call. It can
      /// be combined with WithFields in either order, because Into reads both lists only when it
      /// runs. For example, ExceptFields(Fields.dmhelpItem) copies everything except helpid.
      /// </summary>
      public ZaltatoHelpdeskCallCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
      {
        ExcludedFields = fields.ToList();
        ExcludedFields.Add(field);

        return this;
      }

      /// <summary>
      /// Writes onto the given target in place and returns nothing. Each line copies one column
      /// only when that column is not excluded and the include list is either empty or contains it.
      /// Values are overwritten even when the source holds null or 0. Columns outside Fields, the
      /// target's RecordId and its ParentContext stay untouched. The lines are independent, so
      /// their order does not matter. A null target throws on the first column that passes the
      /// test.
      /// </summary>
      public void Into(ZaltatoHelpdeskCall template)
      {
        // Every line below repeats this test with its own Fields member and property. A new column
        // needs one such line with matching names; a mismatched pair would copy one column under
        // another column's switch.
        if (!ExcludedFields.Contains(Fields.AllocatedAmber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocatedAmber))) template.AllocatedAmber = ParentEntity.AllocatedAmber;
        if (!ExcludedFields.Contains(Fields.AllocatedDateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocatedDateTime))) template.AllocatedDateTime = ParentEntity.AllocatedDateTime;
        if (!ExcludedFields.Contains(Fields.AllocatedLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocatedLimit))) template.AllocatedLimit = ParentEntity.AllocatedLimit;
        if (!ExcludedFields.Contains(Fields.AllocatedOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocatedOwnerId))) template.AllocatedOwnerId = ParentEntity.AllocatedOwnerId;
        if (!ExcludedFields.Contains(Fields.CallDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CallDescription))) template.CallDescription = ParentEntity.CallDescription;
        if (!ExcludedFields.Contains(Fields.CallDescriptionSummary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CallDescriptionSummary))) template.CallDescriptionSummary = ParentEntity.CallDescriptionSummary;
        if (!ExcludedFields.Contains(Fields.CallNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CallNotes))) template.CallNotes = ParentEntity.CallNotes;
        if (!ExcludedFields.Contains(Fields.CallReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CallReference))) template.CallReference = ParentEntity.CallReference;
        if (!ExcludedFields.Contains(Fields.CallResolution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CallResolution))) template.CallResolution = ParentEntity.CallResolution;
        if (!ExcludedFields.Contains(Fields.CallType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CallType))) template.CallType = ParentEntity.CallType;
        if (!ExcludedFields.Contains(Fields.Check1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Check1))) template.Check1 = ParentEntity.Check1;
        if (!ExcludedFields.Contains(Fields.Check2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Check2))) template.Check2 = ParentEntity.Check2;
        if (!ExcludedFields.Contains(Fields.Check3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Check3))) template.Check3 = ParentEntity.Check3;
        if (!ExcludedFields.Contains(Fields.Check4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Check4))) template.Check4 = ParentEntity.Check4;
        if (!ExcludedFields.Contains(Fields.Check5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Check5))) template.Check5 = ParentEntity.Check5;
        if (!ExcludedFields.Contains(Fields.Closed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Closed))) template.Closed = ParentEntity.Closed;
        if (!ExcludedFields.Contains(Fields.CompletionAmber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletionAmber))) template.CompletionAmber = ParentEntity.CompletionAmber;
        if (!ExcludedFields.Contains(Fields.CompletionDateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletionDateTime))) template.CompletionDateTime = ParentEntity.CompletionDateTime;
        if (!ExcludedFields.Contains(Fields.CompletionDue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletionDue))) template.CompletionDue = ParentEntity.CompletionDue;
        if (!ExcludedFields.Contains(Fields.CompletionLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletionLimit))) template.CompletionLimit = ParentEntity.CompletionLimit;
        if (!ExcludedFields.Contains(Fields.CompletionOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletionOwnerId))) template.CompletionOwnerId = ParentEntity.CompletionOwnerId;
        if (!ExcludedFields.Contains(Fields.ContractInclusiveCall) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractInclusiveCall))) template.ContractInclusiveCall = ParentEntity.ContractInclusiveCall;
        if (!ExcludedFields.Contains(Fields.ContractPeriodNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractPeriodNo))) template.ContractPeriodNo = ParentEntity.ContractPeriodNo;
        if (!ExcludedFields.Contains(Fields.Cost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Cost))) template.Cost = ParentEntity.Cost;
        // Nullable dates are copied as values, so a null DateRaised on the source becomes null on
        // the target even when the target already had a date.
        if (!ExcludedFields.Contains(Fields.DateRaised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateRaised))) template.DateRaised = ParentEntity.DateRaised;
        if (!ExcludedFields.Contains(Fields.DeliveryMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryMethod))) template.DeliveryMethod = ParentEntity.DeliveryMethod;
        if (!ExcludedFields.Contains(Fields.dmhelpBillingPriority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpBillingPriority))) template.dmhelpBillingPriority = ParentEntity.dmhelpBillingPriority;
        if (!ExcludedFields.Contains(Fields.dmhelpBillTo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpBillTo))) template.dmhelpBillTo = ParentEntity.dmhelpBillTo;
        if (!ExcludedFields.Contains(Fields.dmhelpContactId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpContactId))) template.dmhelpContactId = ParentEntity.dmhelpContactId;
        if (!ExcludedFields.Contains(Fields.dmhelpContractId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpContractId))) template.dmhelpContractId = ParentEntity.dmhelpContractId;
        if (!ExcludedFields.Contains(Fields.dmhelpCostCentre) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpCostCentre))) template.dmhelpCostCentre = ParentEntity.dmhelpCostCentre;
        if (!ExcludedFields.Contains(Fields.dmhelpCostingCostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpCostingCostCode))) template.dmhelpCostingCostCode = ParentEntity.dmhelpCostingCostCode;
        if (!ExcludedFields.Contains(Fields.dmhelpCostingJob) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpCostingJob))) template.dmhelpCostingJob = ParentEntity.dmhelpCostingJob;
        if (!ExcludedFields.Contains(Fields.dmhelpCostingLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpCostingLine))) template.dmhelpCostingLine = ParentEntity.dmhelpCostingLine;
        if (!ExcludedFields.Contains(Fields.dmhelpCostingLineId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpCostingLineId))) template.dmhelpCostingLineId = ParentEntity.dmhelpCostingLineId;
        if (!ExcludedFields.Contains(Fields.dmhelpCostingPhase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpCostingPhase))) template.dmhelpCostingPhase = ParentEntity.dmhelpCostingPhase;
        if (!ExcludedFields.Contains(Fields.dmhelpCreatedId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpCreatedId))) template.dmhelpCreatedId = ParentEntity.dmhelpCreatedId;
        if (!ExcludedFields.Contains(Fields.dmhelpDespatchMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpDespatchMethod))) template.dmhelpDespatchMethod = ParentEntity.dmhelpDespatchMethod;
        if (!ExcludedFields.Contains(Fields.dmhelpEngineerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpEngineerId))) template.dmhelpEngineerId = ParentEntity.dmhelpEngineerId;
        if (!ExcludedFields.Contains(Fields.dmhelpHistoryText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpHistoryText))) template.dmhelpHistoryText = ParentEntity.dmhelpHistoryText;
        // This overwrites the helpid that SetDefaultValues or JxNewId gave the target, so two
        // records copied this way share the same dmhelpItem unless Fields.dmhelpItem is excluded.
        if (!ExcludedFields.Contains(Fields.dmhelpItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpItem))) template.dmhelpItem = ParentEntity.dmhelpItem;
        if (!ExcludedFields.Contains(Fields.dmhelpNominalDepartment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpNominalDepartment))) template.dmhelpNominalDepartment = ParentEntity.dmhelpNominalDepartment;
        if (!ExcludedFields.Contains(Fields.dmhelpNominalProject) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpNominalProject))) template.dmhelpNominalProject = ParentEntity.dmhelpNominalProject;
        if (!ExcludedFields.Contains(Fields.dmhelpOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpOwnerId))) template.dmhelpOwnerId = ParentEntity.dmhelpOwnerId;
        if (!ExcludedFields.Contains(Fields.dmhelpPriority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpPriority))) template.dmhelpPriority = ParentEntity.dmhelpPriority;
        if (!ExcludedFields.Contains(Fields.dmhelpProjectPhaseId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpProjectPhaseId))) template.dmhelpProjectPhaseId = ParentEntity.dmhelpProjectPhaseId;
        if (!ExcludedFields.Contains(Fields.dmhelpRegion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpRegion))) template.dmhelpRegion = ParentEntity.dmhelpRegion;
        if (!ExcludedFields.Contains(Fields.dmhelpResellerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpResellerId))) template.dmhelpResellerId = ParentEntity.dmhelpResellerId;
        if (!ExcludedFields.Contains(Fields.dmhelpRoute) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpRoute))) template.dmhelpRoute = ParentEntity.dmhelpRoute;
        if (!ExcludedFields.Contains(Fields.dmhelpSalesOpportunityId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpSalesOpportunityId))) template.dmhelpSalesOpportunityId = ParentEntity.dmhelpSalesOpportunityId;
        if (!ExcludedFields.Contains(Fields.dmhelpServiceArea) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpServiceArea))) template.dmhelpServiceArea = ParentEntity.dmhelpServiceArea;
        if (!ExcludedFields.Contains(Fields.dmhelpSlaProfile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpSlaProfile))) template.dmhelpSlaProfile = ParentEntity.dmhelpSlaProfile;
        if (!ExcludedFields.Contains(Fields.dmhelpStartTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpStartTime))) template.dmhelpStartTime = ParentEntity.dmhelpStartTime;
        // Copied values are not checked against the Range attributes here, so an out-of-range
        // dmhelpStatus on the source arrives unchanged and is caught only if the target is
        // validated later.
        if (!ExcludedFields.Contains(Fields.dmhelpStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpStatus))) template.dmhelpStatus = ParentEntity.dmhelpStatus;
        if (!ExcludedFields.Contains(Fields.dmhelpStockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpStockReference))) template.dmhelpStockReference = ParentEntity.dmhelpStockReference;
        if (!ExcludedFields.Contains(Fields.dmhelpTerritory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpTerritory))) template.dmhelpTerritory = ParentEntity.dmhelpTerritory;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField1))) template.dmhelpUserDefinedField1 = ParentEntity.dmhelpUserDefinedField1;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField2))) template.dmhelpUserDefinedField2 = ParentEntity.dmhelpUserDefinedField2;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField3))) template.dmhelpUserDefinedField3 = ParentEntity.dmhelpUserDefinedField3;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField4))) template.dmhelpUserDefinedField4 = ParentEntity.dmhelpUserDefinedField4;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField5))) template.dmhelpUserDefinedField5 = ParentEntity.dmhelpUserDefinedField5;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField6))) template.dmhelpUserDefinedField6 = ParentEntity.dmhelpUserDefinedField6;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField7))) template.dmhelpUserDefinedField7 = ParentEntity.dmhelpUserDefinedField7;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedField8))) template.dmhelpUserDefinedField8 = ParentEntity.dmhelpUserDefinedField8;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField1))) template.dmhelpUserDefinedSearchField1 = ParentEntity.dmhelpUserDefinedSearchField1;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField10))) template.dmhelpUserDefinedSearchField10 = ParentEntity.dmhelpUserDefinedSearchField10;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField11))) template.dmhelpUserDefinedSearchField11 = ParentEntity.dmhelpUserDefinedSearchField11;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField12))) template.dmhelpUserDefinedSearchField12 = ParentEntity.dmhelpUserDefinedSearchField12;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField13))) template.dmhelpUserDefinedSearchField13 = ParentEntity.dmhelpUserDefinedSearchField13;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField14))) template.dmhelpUserDefinedSearchField14 = ParentEntity.dmhelpUserDefinedSearchField14;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField15))) template.dmhelpUserDefinedSearchField15 = ParentEntity.dmhelpUserDefinedSearchField15;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField16))) template.dmhelpUserDefinedSearchField16 = ParentEntity.dmhelpUserDefinedSearchField16;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField17) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField17))) template.dmhelpUserDefinedSearchField17 = ParentEntity.dmhelpUserDefinedSearchField17;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField18) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField18))) template.dmhelpUserDefinedSearchField18 = ParentEntity.dmhelpUserDefinedSearchField18;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField19) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField19))) template.dmhelpUserDefinedSearchField19 = ParentEntity.dmhelpUserDefinedSearchField19;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField2))) template.dmhelpUserDefinedSearchField2 = ParentEntity.dmhelpUserDefinedSearchField2;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField20) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField20))) template.dmhelpUserDefinedSearchField20 = ParentEntity.dmhelpUserDefinedSearchField20;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField3))) template.dmhelpUserDefinedSearchField3 = ParentEntity.dmhelpUserDefinedSearchField3;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField4))) template.dmhelpUserDefinedSearchField4 = ParentEntity.dmhelpUserDefinedSearchField4;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField5))) template.dmhelpUserDefinedSearchField5 = ParentEntity.dmhelpUserDefinedSearchField5;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField6))) template.dmhelpUserDefinedSearchField6 = ParentEntity.dmhelpUserDefinedSearchField6;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField7))) template.dmhelpUserDefinedSearchField7 = ParentEntity.dmhelpUserDefinedSearchField7;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField8))) template.dmhelpUserDefinedSearchField8 = ParentEntity.dmhelpUserDefinedSearchField8;
        if (!ExcludedFields.Contains(Fields.dmhelpUserDefinedSearchField9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmhelpUserDefinedSearchField9))) template.dmhelpUserDefinedSearchField9 = ParentEntity.dmhelpUserDefinedSearchField9;
        if (!ExcludedFields.Contains(Fields.EquipmentPrimaryId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentPrimaryId))) template.EquipmentPrimaryId = ParentEntity.EquipmentPrimaryId;
        if (!ExcludedFields.Contains(Fields.FaultCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FaultCode))) template.FaultCode = ParentEntity.FaultCode;
        if (!ExcludedFields.Contains(Fields.FollowUpCallId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FollowUpCallId))) template.FollowUpCallId = ParentEntity.FollowUpCallId;
        if (!ExcludedFields.Contains(Fields.InsurerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InsurerId))) template.InsurerId = ParentEntity.InsurerId;
        if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
        if (!ExcludedFields.Contains(Fields.JobType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobType))) template.JobType = ParentEntity.JobType;
        if (!ExcludedFields.Contains(Fields.KnowledgeBaseKeywords) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.KnowledgeBaseKeywords))) template.KnowledgeBaseKeywords = ParentEntity.KnowledgeBaseKeywords;
        if (!ExcludedFields.Contains(Fields.LoggedById) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LoggedById))) template.LoggedById = ParentEntity.LoggedById;
        if (!ExcludedFields.Contains(Fields.MaximumDateTimeToSchedule) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaximumDateTimeToSchedule))) template.MaximumDateTimeToSchedule = ParentEntity.MaximumDateTimeToSchedule;
        if (!ExcludedFields.Contains(Fields.OnHold) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OnHold))) template.OnHold = ParentEntity.OnHold;
        if (!ExcludedFields.Contains(Fields.OriginalCallId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalCallId))) template.OriginalCallId = ParentEntity.OriginalCallId;
        if (!ExcludedFields.Contains(Fields.Outcome) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Outcome))) template.Outcome = ParentEntity.Outcome;
        if (!ExcludedFields.Contains(Fields.OwnedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OwnedBy))) template.OwnedBy = ParentEntity.OwnedBy;
        if (!ExcludedFields.Contains(Fields.PlannedAmber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlannedAmber))) template.PlannedAmber = ParentEntity.PlannedAmber;
        if (!ExcludedFields.Contains(Fields.PlannedDateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlannedDateTime))) template.PlannedDateTime = ParentEntity.PlannedDateTime;
        if (!ExcludedFields.Contains(Fields.PlannedLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlannedLimit))) template.PlannedLimit = ParentEntity.PlannedLimit;
        if (!ExcludedFields.Contains(Fields.PlannedOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlannedOwnerId))) template.PlannedOwnerId = ParentEntity.PlannedOwnerId;
        if (!ExcludedFields.Contains(Fields.PoNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PoNumber))) template.PoNumber = ParentEntity.PoNumber;
        if (!ExcludedFields.Contains(Fields.PurchaseOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderReference))) template.PurchaseOrderReference = ParentEntity.PurchaseOrderReference;
        if (!ExcludedFields.Contains(Fields.RaisedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaisedBy))) template.RaisedBy = ParentEntity.RaisedBy;
        if (!ExcludedFields.Contains(Fields.RaisedDateAndTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaisedDateAndTime))) template.RaisedDateAndTime = ParentEntity.RaisedDateAndTime;
        if (!ExcludedFields.Contains(Fields.RaisedOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaisedOwnerId))) template.RaisedOwnerId = ParentEntity.RaisedOwnerId;
        // Copies the raw short, so the target's RecordStatusType follows the source's. This
        // includes 3, Transaction, which the RecordStatusType setter cannot assign.
        if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
        if (!ExcludedFields.Contains(Fields.ResolutionSummary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ResolutionSummary))) template.ResolutionSummary = ParentEntity.ResolutionSummary;
        if (!ExcludedFields.Contains(Fields.SalesOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesOrderReference))) template.SalesOrderReference = ParentEntity.SalesOrderReference;
        // Strings are copied by reference, which is harmless because .NET strings are immutable;
        // changing the source's address later assigns a new string and does not affect the target.
        if (!ExcludedFields.Contains(Fields.SiteAddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddressLine1))) template.SiteAddressLine1 = ParentEntity.SiteAddressLine1;
        if (!ExcludedFields.Contains(Fields.SiteAddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddressLine2))) template.SiteAddressLine2 = ParentEntity.SiteAddressLine2;
        if (!ExcludedFields.Contains(Fields.SiteAddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddressLine3))) template.SiteAddressLine3 = ParentEntity.SiteAddressLine3;
        if (!ExcludedFields.Contains(Fields.SiteAddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteAddressLine4))) template.SiteAddressLine4 = ParentEntity.SiteAddressLine4;
        if (!ExcludedFields.Contains(Fields.SitePostcode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SitePostcode))) template.SitePostcode = ParentEntity.SitePostcode;
        if (!ExcludedFields.Contains(Fields.SubcontractorId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubcontractorId))) template.SubcontractorId = ParentEntity.SubcontractorId;
        if (!ExcludedFields.Contains(Fields.TemporaryContactTel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TemporaryContactTel))) template.TemporaryContactTel = ParentEntity.TemporaryContactTel;
        if (!ExcludedFields.Contains(Fields.TravellingAmber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TravellingAmber))) template.TravellingAmber = ParentEntity.TravellingAmber;
        if (!ExcludedFields.Contains(Fields.TravellingDateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TravellingDateTime))) template.TravellingDateTime = ParentEntity.TravellingDateTime;
        if (!ExcludedFields.Contains(Fields.TravellingLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TravellingLimit))) template.TravellingLimit = ParentEntity.TravellingLimit;
        if (!ExcludedFields.Contains(Fields.TravellingOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TravellingOwnerId))) template.TravellingOwnerId = ParentEntity.TravellingOwnerId;
        if (!ExcludedFields.Contains(Fields.WorkingAmber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkingAmber))) template.WorkingAmber = ParentEntity.WorkingAmber;
        if (!ExcludedFields.Contains(Fields.WorkingDateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkingDateTime))) template.WorkingDateTime = ParentEntity.WorkingDateTime;
        if (!ExcludedFields.Contains(Fields.WorkingLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkingLimit))) template.WorkingLimit = ParentEntity.WorkingLimit;
        // The last column in Fields order. Together with the lines above it, this covers every
        // Fields member; RecordCreationDate and RecordLastModifiedDate are deliberately absent
        // from both.
        if (!ExcludedFields.Contains(Fields.WorkingOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkingOwnerId))) template.WorkingOwnerId = ParentEntity.WorkingOwnerId;
      }

      /// <summary>
      /// Builds a fresh target and copies into it using the same include and exclude rules as Into.
      /// The source is only read, never changed.
      /// </summary>
      public ZaltatoHelpdeskCall AsZaltatoHelpdeskCall()
      {
        // With a parent context, the target comes from CompanyDatabase.GetNewZaltatoHelpdeskCall.
        // The cast throws InvalidCastException if ParentContext holds some other type. Without a
        // context, the default constructor is used, so the target gets no defaults and no
        // RecordId. Columns that are not copied then stay null or 0, RecordStatus stays 0 unless
        // copied, and both record dates stay DateTime.MinValue, because they are never copied.
        var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoHelpdeskCall(false, true) : new ZaltatoHelpdeskCall();
        // Copying happens after the target is created, so any defaults that creation gave the
        // target, such as its helpid, are replaced by the source's values unless those columns
        // were excluded.
        Into(template);
        // The new target is returned without being added to or saved through any context here;
        // persisting it is left to the caller.
        return template;
      }
    }
    #endregion
  }
}
