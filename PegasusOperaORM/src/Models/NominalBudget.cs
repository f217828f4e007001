/*
 * Maps one nbudg row onto an entity that holds six budget series of 24 periods each, along with
 * method and factor codes, totals, percentages, status and dates. NominalAccountCode is a
 * composite key. The NominalAccount getter finds the account through the parent CompanyDatabase,
 * using the first 8 characters as the account code and the next 4 as the cost centre, and caches
 * the result. PreSave writes a cached account's codes back into those same positions. Computed
 * properties translate the one-letter Method and the numeric RecordStatus into enums and text.
 * CopyRecord starts a nested request that copies a filtered set of fields into another record
 * through Into or AsNominalBudget.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Entity class for the nbudg table, and the debugger labels each instance by its
    /// NominalAccountCode. The members ParentContext, RecordId, Now(), NewId() and ___InsertText
    /// used below come from CoreModelClass rather than being declared here.
    /// </summary>
    [Table("nbudg")]
    [DebuggerDisplay("NominalBudget [NominalAccountCode={NominalAccountCode}]")]
    public class NominalBudget : CoreModelClass
    {
        /// <summary>
        /// Instance override that returns the same name as the Table attribute above. If the table
        /// name ever changes, this string, GetDatabaseTableName and the attribute must change
        /// together, or code that reaches the name by different routes will disagree.
        /// </summary>
        public override string GetTableName()
        {
            return "nbudg";
        }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance. It returns exactly the
        /// same string, so either route gives the same table.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "nbudg";
        }

        /// <summary>
        /// Cache behind the NominalAccount property. A null here is ambiguous on its own. It can
        /// mean no lookup has happened yet, a lookup found no matching account, or null was
        /// assigned through the setter. That is why the flag below is always read together with it.
        /// </summary>
        private NominalAccount __NominalAccount = null;
        /// <summary>
        /// Becomes true once the account is considered known, either after the getter's single
        /// query or when the setter runs. While it is true the getter never queries again. PreSave
        /// only rewrites NominalAccountCode when this is true and the cache is non-null.
        /// </summary>
        private bool __FetchedNominalAccount = false;

        /// <summary>
        /// Leaves ParentContext unset. On such a record the NominalAccount getter throws on first
        /// read, unless an account was first assigned through the setter or one of the two
        /// foreign-key columns is non-null. AsNominalBudget uses this constructor when the source
        /// record has no context.
        /// </summary>
        public NominalBudget() : base()
        {
        }

        /// <summary>
        /// Binds the record to a company context and can optionally fill defaults and a fresh
        /// record id. If setDefaultValues is false, every property keeps its CLR default: strings
        /// are null, decimals are 0 and RecordStatus is 0. In that case RecordStatusType reads
        /// UnknownType, MethodEnum reads Unknown and MethodDisplayText reads an empty string.
        /// </summary>
        public NominalBudget(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Assigned first. The NominalAccount getter later casts this value to CompanyDatabase
            // to run its lookup, so a record built here can resolve its account without further
            // setup.
            ParentContext = parentContext;

            // When false, none of the values in SetDefaultValues are assigned. That includes the
            // two dates and RecordStatus, which carry OperaRequired attributes, so they stay at
            // DateTime's default and 0 until the caller sets them.
            if (setDefaultValues)
                SetDefaultValues();

            // Independent of the defaults flag. When false, RecordId keeps whatever value the
            // object already had.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Assigns only the string codes, both dates and RecordStatus, and leaves every budget,
        /// total and percentage decimal untouched, which for a new object means 0. Calling it on a
        /// loaded record overwrites its account code with an empty string and resets its method
        /// codes, dates and status.
        /// </summary>
        public void SetDefaultValues()
        {
            // An empty code means no account is linked yet. PreSave fills it in if a
            // NominalAccount is later assigned through the setter.
            NominalAccountCode = "";
            // "M" is the code that MethodEnum reads as Manual and MethodDisplayText shows as
            // "Manual".
            Method = "M";
            StockProfileCode = "";
            // MethodNYearBudget gets the same "M" code, but only Method has enum and display-text
            // wrappers in this class. This field is read and written purely as a raw string.
            MethodNYearBudget = "M";
            // Empty like StockProfileCode. The two strings live in the columns nb_nfact and
            // nb_fact, labelled "Factor N.Yr Budget" and "Factor".
            FactorNYearBudget = "";
            // The creation and modification dates come from two separate Now() calls rather than
            // one shared value.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value that RecordStatusType maps to Active and that its setter writes for
            // Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Override of the base PreSave hook, which receives the CoreContext. Its only work is to
        /// bring NominalAccountCode in line with an account object that was fetched or assigned. If
        /// the account was never touched, the code string is left exactly as set.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Both checks are needed. The setter can mark the account as fetched while storing
            // null, and a getter lookup that matched nothing also leaves the flag true with a null
            // cache. In either case the existing code is kept instead of being read from a null
            // account.
            if (__FetchedNominalAccount && __NominalAccount != null)
            {
                // Places the account's NominalAccountCode using offset 0 and length 8. That is the
                // same span the getter reads with Substring(0, 8), so the value written here is
                // what the next lookup searches for.
                NominalAccountCode = ___InsertText(__NominalAccount.NominalAccountCode, NominalAccountCode, 0, 8);

                // Works on the result of the previous line, passing offset 8 and length 4, which
                // match the getter's Substring(8, 4) for the cost centre. Because the account part
                // is placed first, the cost centre is added to a string that already holds it.
                NominalAccountCode = ___InsertText(__NominalAccount.CostCentreCode, NominalAccountCode, 8, 4);
            }
        }

        /// <summary>
        /// Replaces RecordId with a fresh NewId() value on every call. Calling it on a record that
        /// already has an id gives that record a different identity.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied at this point. The request keeps a reference to this record and reads
        /// its values only when Into or AsNominalBudget runs, so edits made to this record in
        /// between do appear in the copy.
        /// </summary>
        public NominalBudgetCopyRecordRequest CopyRecord()
        {
            return new NominalBudgetCopyRecordRequest(this);
        }

        /// <summary>
        /// Read by the NominalAccount getter as two parts. Characters 0 to 7 are compared with an
        /// account's NominalAccountCode and characters 8 to 11 with its CostCentreCode. It is
        /// marked as required text through OperaRequired.
        /// </summary>
        [Column("nb_account")]
        [Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string NominalAccountCode { get; set; }

        /// <summary>
        /// Shim under the raw column name. NotMapped keeps it out of the table, and Obsolete with
        /// its second argument true turns any compiled reference into an error that names the
        /// replacement. The same pair follows every property in this class that has a Column
        /// attribute.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _nb_account { get; set; }

        /// <summary>
        /// One-letter code stored in nb_meth. MethodEnum and MethodDisplayText recognise A, B, F, M
        /// and R using exact, case-sensitive equality, so "m" or "M " reads as Unknown and displays
        /// as an empty string.
        /// </summary>
        [Column("nb_meth")]
        [Display(Name = "Method")]
        public virtual string Method { get; set; }

        /// <summary>
        /// The Obsolete error only blocks compiled references. When reached through reflection,
        /// this shim is a separate auto-property that neither reads nor writes Method.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Method' instead.", true)]
        public virtual string _nb_meth { get; set; }

        /// <summary>
        /// String column nb_fact, labelled "Factor". SetDefaultValues sets it to empty, and the
        /// copy request treats it as its own Fields member, StockProfileCode.
        /// </summary>
        [Column("nb_fact")]
        [Display(Name = "Factor")]
        public virtual string StockProfileCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockProfileCode' instead.", true)]
        public virtual string _nb_fact { get; set; }

        /// <summary>
        /// Range is validation metadata only: the bounds are -999999999 to 9999999999 inclusive,
        /// parsed as decimal because of typeof(decimal). Assigning a value outside them still
        /// succeeds and is caught only where DataAnnotations validation runs over the object.
        /// </summary>
        [Column("nb_budg")]
        [Display(Name = "Tot.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalBudget { get; set; }

        /// <summary>
        /// Like every shim here, it carries no Range or Display attribute, because it is never
        /// stored or shown.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TotalBudget' instead.", true)]
        public virtual decimal _nb_budg { get; set; }

        /// <summary>
        /// Uses a narrower range than the budget fields, -99999 to 999999. A value such as 1000000
        /// fails validation with the shared message, while 999999 passes because the bounds are
        /// inclusive.
        /// </summary>
        [Column("nb_aperc")]
        [Display(Name = "Percentage")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Percentage { get; set; }

        /// <summary>
        /// Has the same decimal type as Percentage, so moving a reference from the shim to the
        /// mapped property is purely a rename.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Percentage' instead.", true)]
        public virtual decimal _nb_aperc { get; set; }

        /// <summary>
        /// First of the Current series, columns nb_cbp01 to nb_cbp24. Periods 01 to 13 are declared
        /// here, periods 14 to 20 and 21 to 24 further down. The Column attribute, not the
        /// declaration order, decides which column each property maps to.
        /// </summary>
        [Column("nb_cbp01")]
        [Display(Name = "Per 01 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per01CurrentBudget { get; set; }

        /// <summary>
        /// The Obsolete message names the property to use instead, so the compiler error points
        /// straight at Per01CurrentBudget.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Per01CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp01 { get; set; }

        /// <summary>
        /// The period number in the property name matches the two-digit suffix of its column, for
        /// example Per02CurrentBudget and nb_cbp02. Keep them aligned when editing, because the
        /// Fields enum and the copy request refer only to the property name.
        /// </summary>
        [Column("nb_cbp02")]
        [Display(Name = "Per 02 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per02CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per02CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp02 { get; set; }

        /// <summary>
        /// Every Current period shares the same range and error message. The message does not name
        /// the field; Display supplies the label, here "Per 03 Cur.Budget", for DataAnnotations
        /// messages.
        /// </summary>
        [Column("nb_cbp03")]
        [Display(Name = "Per 03 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per03CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per03CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp03 { get; set; }

        /// <summary>
        /// Being decimal, a value such as 1234.56 is held exactly, so copying it through the copy
        /// request or comparing it after a round trip involves no binary rounding.
        /// </summary>
        [Column("nb_cbp04")]
        [Display(Name = "Per 04 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per04CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per04CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp04 { get; set; }

        [Column("nb_cbp05")]
        [Display(Name = "Per 05 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per05CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per05CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp05 { get; set; }

        /// <summary>
        /// Display gives "Per 06 Cur.Budget" as this member's name for DataAnnotations, in place of
        /// the property name.
        /// </summary>
        [Column("nb_cbp06")]
        [Display(Name = "Per 06 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per06CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per06CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp06 { get; set; }

        /// <summary>
        /// As with the other periods, nothing in this class reads or sums this value. It changes
        /// only when assigned, loaded or copied.
        /// </summary>
        [Column("nb_cbp07")]
        [Display(Name = "Per 07 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per07CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per07CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp07 { get; set; }

        [Column("nb_cbp08")]
        [Display(Name = "Per 08 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per08CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per08CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp08 { get; set; }

        [Column("nb_cbp09")]
        [Display(Name = "Per 09 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per09CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per09CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp09 { get; set; }

        [Column("nb_cbp10")]
        [Display(Name = "Per 10 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per10CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per10CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp10 { get; set; }

        [Column("nb_cbp11")]
        [Display(Name = "Per 11 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per11CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per11CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp11 { get; set; }

        /// <summary>
        /// Per12 and Per13 sit at the end of the first declared block of each series. Period 13 is
        /// not special in the code: Fields and Into handle it like any other period.
        /// </summary>
        [Column("nb_cbp12")]
        [Display(Name = "Per 12 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per12CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per12CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp12 { get; set; }

        /// <summary>
        /// Last period of the first Current block. Periods 14 onward of this series come after the
        /// NYear method, factor, total and percentage columns.
        /// </summary>
        [Column("nb_cbp13")]
        [Display(Name = "Per 13 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per13CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per13CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp13 { get; set; }

        /// <summary>
        /// Rev series, columns nb_rbp01 to nb_rbp24, labelled "Per NN Rev.Budget". It has the same
        /// range as Current, and in the Fields enum it is the sixth and last entry for each period.
        /// </summary>
        [Column("nb_rbp01")]
        [Display(Name = "Per 01 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per01RevBudget { get; set; }

        /// <summary>
        /// Shim for nb_rbp01. It is unmapped, so it adds no column to reads or writes of the table.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Per01RevBudget' instead.", true)]
        public virtual decimal _nb_rbp01 { get; set; }

        [Column("nb_rbp02")]
        [Display(Name = "Per 02 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per02RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per02RevBudget' instead.", true)]
        public virtual decimal _nb_rbp02 { get; set; }

        /// <summary>
        /// Same pattern as periods 01 and 02 of this series: the column nb_rbp03 matches the 03 in
        /// the property name.
        /// </summary>
        [Column("nb_rbp03")]
        [Display(Name = "Per 03 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per03RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per03RevBudget' instead.", true)]
        public virtual decimal _nb_rbp03 { get; set; }

        [Column("nb_rbp04")]
        [Display(Name = "Per 04 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per04RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per04RevBudget' instead.", true)]
        public virtual decimal _nb_rbp04 { get; set; }

        [Column("nb_rbp05")]
        [Display(Name = "Per 05 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per05RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per05RevBudget' instead.", true)]
        public virtual decimal _nb_rbp05 { get; set; }

        [Column("nb_rbp06")]
        [Display(Name = "Per 06 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per06RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per06RevBudget' instead.", true)]
        public virtual decimal _nb_rbp06 { get; set; }

        [Column("nb_rbp07")]
        [Display(Name = "Per 07 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per07RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per07RevBudget' instead.", true)]
        public virtual decimal _nb_rbp07 { get; set; }

        [Column("nb_rbp08")]
        [Display(Name = "Per 08 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per08RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per08RevBudget' instead.", true)]
        public virtual decimal _nb_rbp08 { get; set; }

        [Column("nb_rbp09")]
        [Display(Name = "Per 09 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per09RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per09RevBudget' instead.", true)]
        public virtual decimal _nb_rbp09 { get; set; }

        [Column("nb_rbp10")]
        [Display(Name = "Per 10 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per10RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per10RevBudget' instead.", true)]
        public virtual decimal _nb_rbp10 { get; set; }

        [Column("nb_rbp11")]
        [Display(Name = "Per 11 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per11RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per11RevBudget' instead.", true)]
        public virtual decimal _nb_rbp11 { get; set; }

        [Column("nb_rbp12")]
        [Display(Name = "Per 12 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per12RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per12RevBudget' instead.", true)]
        public virtual decimal _nb_rbp12 { get; set; }

        [Column("nb_rbp13")]
        [Display(Name = "Per 13 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per13RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per13RevBudget' instead.", true)]
        public virtual decimal _nb_rbp13 { get; set; }

        /// <summary>
        /// Previous series. Its columns use the shorter prefix nb_pb with no trailing p, for
        /// example nb_pb01, so a search for the nb_cbp or nb_rbp pattern will not find them.
        /// </summary>
        [Column("nb_pb01")]
        [Display(Name = "Per 01 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per01PreviousBudget { get; set; }

        /// <summary>
        /// Shim for nb_pb01. The raw name it blocks is the shorter nb_pb form, not a pb-p form.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Per01PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb01 { get; set; }

        [Column("nb_pb02")]
        [Display(Name = "Per 02 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per02PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per02PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb02 { get; set; }

        [Column("nb_pb03")]
        [Display(Name = "Per 03 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per03PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per03PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb03 { get; set; }

        [Column("nb_pb04")]
        [Display(Name = "Per 04 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per04PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per04PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb04 { get; set; }

        [Column("nb_pb05")]
        [Display(Name = "Per 05 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per05PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per05PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb05 { get; set; }

        [Column("nb_pb06")]
        [Display(Name = "Per 06 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per06PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per06PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb06 { get; set; }

        [Column("nb_pb07")]
        [Display(Name = "Per 07 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per07PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per07PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb07 { get; set; }

        [Column("nb_pb08")]
        [Display(Name = "Per 08 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per08PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per08PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb08 { get; set; }

        [Column("nb_pb09")]
        [Display(Name = "Per 09 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per09PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per09PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb09 { get; set; }

        [Column("nb_pb10")]
        [Display(Name = "Per 10 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per10PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per10PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb10 { get; set; }

        [Column("nb_pb11")]
        [Display(Name = "Per 11 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per11PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per11PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb11 { get; set; }

        [Column("nb_pb12")]
        [Display(Name = "Per 12 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per12PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per12PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb12 { get; set; }

        [Column("nb_pb13")]
        [Display(Name = "Per 13 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per13PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per13PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb13 { get; set; }

        /// <summary>
        /// Prrv series, labelled "PrRv.Budget" and stored in nb_pr01 to nb_pr24. The Fields enum
        /// and the copy request use the property name exactly as written here.
        /// </summary>
        [Column("nb_pr01")]
        [Display(Name = "Per 01 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per01PrrvBudget { get; set; }

        /// <summary>
        /// Shim for nb_pr01. Note the column prefix nb_pr differs from the Previous series' nb_pb
        /// by one letter.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Per01PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr01 { get; set; }

        [Column("nb_pr02")]
        [Display(Name = "Per 02 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per02PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per02PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr02 { get; set; }

        [Column("nb_pr03")]
        [Display(Name = "Per 03 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per03PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per03PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr03 { get; set; }

        [Column("nb_pr04")]
        [Display(Name = "Per 04 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per04PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per04PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr04 { get; set; }

        [Column("nb_pr05")]
        [Display(Name = "Per 05 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per05PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per05PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr05 { get; set; }

        [Column("nb_pr06")]
        [Display(Name = "Per 06 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per06PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per06PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr06 { get; set; }

        [Column("nb_pr07")]
        [Display(Name = "Per 07 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per07PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per07PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr07 { get; set; }

        [Column("nb_pr08")]
        [Display(Name = "Per 08 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per08PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per08PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr08 { get; set; }

        [Column("nb_pr09")]
        [Display(Name = "Per 09 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per09PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per09PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr09 { get; set; }

        [Column("nb_pr10")]
        [Display(Name = "Per 10 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per10PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per10PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr10 { get; set; }

        [Column("nb_pr11")]
        [Display(Name = "Per 11 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per11PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per11PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr11 { get; set; }

        [Column("nb_pr12")]
        [Display(Name = "Per 12 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per12PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per12PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr12 { get; set; }

        [Column("nb_pr13")]
        [Display(Name = "Per 13 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per13PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per13PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr13 { get; set; }

        /// <summary>
        /// NYear series, columns nb_nb01 to nb_nb24, labelled "N.Yr.Budget". Its column prefix
        /// repeats the table-wide nb_ prefix, giving names such as nb_nb01.
        /// </summary>
        [Column("nb_nb01")]
        [Display(Name = "Per 01 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per01NYearBudget { get; set; }

        /// <summary>
        /// Shim for nb_nb01. Because of the doubled prefix, the raw name is easy to confuse with
        /// the table's nb_ prefix alone.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Per01NYearBudget' instead.", true)]
        public virtual decimal _nb_nb01 { get; set; }

        [Column("nb_nb02")]
        [Display(Name = "Per 02 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per02NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per02NYearBudget' instead.", true)]
        public virtual decimal _nb_nb02 { get; set; }

        [Column("nb_nb03")]
        [Display(Name = "Per 03 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per03NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per03NYearBudget' instead.", true)]
        public virtual decimal _nb_nb03 { get; set; }

        [Column("nb_nb04")]
        [Display(Name = "Per 04 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per04NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per04NYearBudget' instead.", true)]
        public virtual decimal _nb_nb04 { get; set; }

        [Column("nb_nb05")]
        [Display(Name = "Per 05 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per05NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per05NYearBudget' instead.", true)]
        public virtual decimal _nb_nb05 { get; set; }

        [Column("nb_nb06")]
        [Display(Name = "Per 06 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per06NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per06NYearBudget' instead.", true)]
        public virtual decimal _nb_nb06 { get; set; }

        [Column("nb_nb07")]
        [Display(Name = "Per 07 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per07NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per07NYearBudget' instead.", true)]
        public virtual decimal _nb_nb07 { get; set; }

        [Column("nb_nb08")]
        [Display(Name = "Per 08 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per08NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per08NYearBudget' instead.", true)]
        public virtual decimal _nb_nb08 { get; set; }

        [Column("nb_nb09")]
        [Display(Name = "Per 09 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per09NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per09NYearBudget' instead.", true)]
        public virtual decimal _nb_nb09 { get; set; }

        [Column("nb_nb10")]
        [Display(Name = "Per 10 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per10NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per10NYearBudget' instead.", true)]
        public virtual decimal _nb_nb10 { get; set; }

        [Column("nb_nb11")]
        [Display(Name = "Per 11 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per11NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per11NYearBudget' instead.", true)]
        public virtual decimal _nb_nb11 { get; set; }

        [Column("nb_nb12")]
        [Display(Name = "Per 12 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per12NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per12NYearBudget' instead.", true)]
        public virtual decimal _nb_nb12 { get; set; }

        [Column("nb_nb13")]
        [Display(Name = "Per 13 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per13NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per13NYearBudget' instead.", true)]
        public virtual decimal _nb_nb13 { get; set; }

        /// <summary>
        /// NYearRevised series, columns nb_nr01 to nb_nr24, labelled "N.YrRv.Budget". In the Fields
        /// enum it is the third entry for each period, after Current and NYear.
        /// </summary>
        [Column("nb_nr01")]
        [Display(Name = "Per 01 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per01NYearRevisedBudget { get; set; }

        /// <summary>
        /// Shim for nb_nr01. Like the others, it exists only to turn old references into compile
        /// errors.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Per01NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr01 { get; set; }

        [Column("nb_nr02")]
        [Display(Name = "Per 02 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per02NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per02NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr02 { get; set; }

        [Column("nb_nr03")]
        [Display(Name = "Per 03 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per03NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per03NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr03 { get; set; }

        [Column("nb_nr04")]
        [Display(Name = "Per 04 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per04NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per04NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr04 { get; set; }

        [Column("nb_nr05")]
        [Display(Name = "Per 05 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per05NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per05NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr05 { get; set; }

        [Column("nb_nr06")]
        [Display(Name = "Per 06 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per06NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per06NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr06 { get; set; }

        [Column("nb_nr07")]
        [Display(Name = "Per 07 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per07NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per07NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr07 { get; set; }

        [Column("nb_nr08")]
        [Display(Name = "Per 08 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per08NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per08NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr08 { get; set; }

        [Column("nb_nr09")]
        [Display(Name = "Per 09 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per09NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per09NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr09 { get; set; }

        [Column("nb_nr10")]
        [Display(Name = "Per 10 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per10NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per10NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr10 { get; set; }

        [Column("nb_nr11")]
        [Display(Name = "Per 11 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per11NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per11NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr11 { get; set; }

        [Column("nb_nr12")]
        [Display(Name = "Per 12 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per12NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per12NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr12 { get; set; }

        [Column("nb_nr13")]
        [Display(Name = "Per 13 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per13NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per13NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr13 { get; set; }

        /// <summary>
        /// Method code for the NYear figures, column nb_nmeth. It defaults to "M" like Method but
        /// has no enum or display wrapper, so whatever string is assigned is kept verbatim.
        /// </summary>
        [Column("nb_nmeth")]
        [Display(Name = "Method N.Yr Budget")]
        public virtual string MethodNYearBudget { get; set; }

        /// <summary>
        /// Shim for nb_nmeth. Because it is a string, the error is the only thing that stops it
        /// from silently shadowing MethodNYearBudget in code.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MethodNYearBudget' instead.", true)]
        public virtual string _nb_nmeth { get; set; }

        /// <summary>
        /// Factor string for the NYear figures, column nb_nfact. It defaults to an empty string and
        /// is copied through its own Fields member.
        /// </summary>
        [Column("nb_nfact")]
        [Display(Name = "Factor N.Yr Budget")]
        public virtual string FactorNYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FactorNYearBudget' instead.", true)]
        public virtual string _nb_nfact { get; set; }

        /// <summary>
        /// Stored as its own column. Nothing in this class derives it from the NYear periods, so it
        /// holds whatever was last assigned, loaded or copied.
        /// </summary>
        [Column("nb_nbudg")]
        [Display(Name = "Tot.N.Yr Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalNYearBudget { get; set; }

        /// <summary>
        /// Shim for nb_nbudg. Note that it differs from the TotalBudget shim nb_budg by a single n.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TotalNYearBudget' instead.", true)]
        public virtual decimal _nb_nbudg { get; set; }

        /// <summary>
        /// Same -99999 to 999999 range as Percentage, unlike the wider range used by the budget
        /// fields.
        /// </summary>
        [Column("nb_naperc")]
        [Display(Name = "N.Yr Percentage")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NYearPercentage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NYearPercentage' instead.", true)]
        public virtual decimal _nb_naperc { get; set; }

        /// <summary>
        /// Current series periods 14 to 20 resume here, after the NYear method, factor, total and
        /// percentage columns, and use the same range as periods 01 to 13.
        /// </summary>
        [Column("nb_cbp14")]
        [Display(Name = "Per 14 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per14CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per14CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp14 { get; set; }

        [Column("nb_cbp15")]
        [Display(Name = "Per 15 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per15CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per15CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp15 { get; set; }

        [Column("nb_cbp16")]
        [Display(Name = "Per 16 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per16CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per16CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp16 { get; set; }

        [Column("nb_cbp17")]
        [Display(Name = "Per 17 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per17CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per17CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp17 { get; set; }

        [Column("nb_cbp18")]
        [Display(Name = "Per 18 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per18CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per18CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp18 { get; set; }

        [Column("nb_cbp19")]
        [Display(Name = "Per 19 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per19CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per19CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp19 { get; set; }

        /// <summary>
        /// Per20 closes the 14 to 20 block of Current. Periods 21 to 24 of this series come only
        /// after the 14 to 20 blocks of the other five series.
        /// </summary>
        [Column("nb_cbp20")]
        [Display(Name = "Per 20 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per20CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per20CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp20 { get; set; }

        /// <summary>
        /// Rev periods 14 to 20, with the same range and label pattern as periods 01 to 13.
        /// </summary>
        [Column("nb_rbp14")]
        [Display(Name = "Per 14 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per14RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per14RevBudget' instead.", true)]
        public virtual decimal _nb_rbp14 { get; set; }

        [Column("nb_rbp15")]
        [Display(Name = "Per 15 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per15RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per15RevBudget' instead.", true)]
        public virtual decimal _nb_rbp15 { get; set; }

        [Column("nb_rbp16")]
        [Display(Name = "Per 16 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per16RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per16RevBudget' instead.", true)]
        public virtual decimal _nb_rbp16 { get; set; }

        [Column("nb_rbp17")]
        [Display(Name = "Per 17 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per17RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per17RevBudget' instead.", true)]
        public virtual decimal _nb_rbp17 { get; set; }

        [Column("nb_rbp18")]
        [Display(Name = "Per 18 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per18RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per18RevBudget' instead.", true)]
        public virtual decimal _nb_rbp18 { get; set; }

        [Column("nb_rbp19")]
        [Display(Name = "Per 19 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per19RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per19RevBudget' instead.", true)]
        public virtual decimal _nb_rbp19 { get; set; }

        [Column("nb_rbp20")]
        [Display(Name = "Per 20 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per20RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per20RevBudget' instead.", true)]
        public virtual decimal _nb_rbp20 { get; set; }

        /// <summary>
        /// Previous periods 14 to 20. The columns keep the short nb_pb prefix, for example nb_pb14.
        /// </summary>
        [Column("nb_pb14")]
        [Display(Name = "Per 14 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per14PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per14PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb14 { get; set; }

        [Column("nb_pb15")]
        [Display(Name = "Per 15 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per15PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per15PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb15 { get; set; }

        [Column("nb_pb16")]
        [Display(Name = "Per 16 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per16PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per16PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb16 { get; set; }

        [Column("nb_pb17")]
        [Display(Name = "Per 17 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per17PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per17PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb17 { get; set; }

        [Column("nb_pb18")]
        [Display(Name = "Per 18 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per18PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per18PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb18 { get; set; }

        [Column("nb_pb19")]
        [Display(Name = "Per 19 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per19PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per19PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb19 { get; set; }

        [Column("nb_pb20")]
        [Display(Name = "Per 20 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per20PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per20PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb20 { get; set; }

        /// <summary>
        /// Prrv periods 14 to 20, columns nb_pr14 to nb_pr20.
        /// </summary>
        [Column("nb_pr14")]
        [Display(Name = "Per 14 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per14PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per14PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr14 { get; set; }

        [Column("nb_pr15")]
        [Display(Name = "Per 15 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per15PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per15PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr15 { get; set; }

        [Column("nb_pr16")]
        [Display(Name = "Per 16 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per16PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per16PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr16 { get; set; }

        [Column("nb_pr17")]
        [Display(Name = "Per 17 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per17PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per17PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr17 { get; set; }

        [Column("nb_pr18")]
        [Display(Name = "Per 18 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per18PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per18PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr18 { get; set; }

        [Column("nb_pr19")]
        [Display(Name = "Per 19 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per19PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per19PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr19 { get; set; }

        [Column("nb_pr20")]
        [Display(Name = "Per 20 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per20PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per20PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr20 { get; set; }

        /// <summary>
        /// NYear periods 14 to 20, columns nb_nb14 to nb_nb20.
        /// </summary>
        [Column("nb_nb14")]
        [Display(Name = "Per 14 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per14NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per14NYearBudget' instead.", true)]
        public virtual decimal _nb_nb14 { get; set; }

        [Column("nb_nb15")]
        [Display(Name = "Per 15 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per15NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per15NYearBudget' instead.", true)]
        public virtual decimal _nb_nb15 { get; set; }

        [Column("nb_nb16")]
        [Display(Name = "Per 16 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per16NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per16NYearBudget' instead.", true)]
        public virtual decimal _nb_nb16 { get; set; }

        [Column("nb_nb17")]
        [Display(Name = "Per 17 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per17NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per17NYearBudget' instead.", true)]
        public virtual decimal _nb_nb17 { get; set; }

        [Column("nb_nb18")]
        [Display(Name = "Per 18 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per18NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per18NYearBudget' instead.", true)]
        public virtual decimal _nb_nb18 { get; set; }

        [Column("nb_nb19")]
        [Display(Name = "Per 19 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per19NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per19NYearBudget' instead.", true)]
        public virtual decimal _nb_nb19 { get; set; }

        [Column("nb_nb20")]
        [Display(Name = "Per 20 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per20NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per20NYearBudget' instead.", true)]
        public virtual decimal _nb_nb20 { get; set; }

        /// <summary>
        /// NYearRevised periods 14 to 20, columns nb_nr14 to nb_nr20.
        /// </summary>
        [Column("nb_nr14")]
        [Display(Name = "Per 14 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per14NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per14NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr14 { get; set; }

        [Column("nb_nr15")]
        [Display(Name = "Per 15 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per15NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per15NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr15 { get; set; }

        [Column("nb_nr16")]
        [Display(Name = "Per 16 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per16NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per16NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr16 { get; set; }

        [Column("nb_nr17")]
        [Display(Name = "Per 17 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per17NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per17NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr17 { get; set; }

        [Column("nb_nr18")]
        [Display(Name = "Per 18 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per18NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per18NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr18 { get; set; }

        [Column("nb_nr19")]
        [Display(Name = "Per 19 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per19NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per19NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr19 { get; set; }

        [Column("nb_nr20")]
        [Display(Name = "Per 20 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per20NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per20NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr20 { get; set; }

        /// <summary>
        /// Final declared block, holding periods 21 to 24 of all six series. As elsewhere, the
        /// Range attribute is the only constraint attached to these values.
        /// </summary>
        [Column("nb_cbp21")]
        [Display(Name = "Per 21 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per21CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per21CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp21 { get; set; }

        [Column("nb_cbp22")]
        [Display(Name = "Per 22 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per22CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per22CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp22 { get; set; }

        [Column("nb_cbp23")]
        [Display(Name = "Per 23 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per23CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per23CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp23 { get; set; }

        /// <summary>
        /// Per24 is the highest period in every series, and the Fields enum and Into also stop at
        /// period 24.
        /// </summary>
        [Column("nb_cbp24")]
        [Display(Name = "Per 24 Cur.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per24CurrentBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per24CurrentBudget' instead.", true)]
        public virtual decimal _nb_cbp24 { get; set; }

        /// <summary>
        /// Rev periods 21 to 24, columns nb_rbp21 to nb_rbp24.
        /// </summary>
        [Column("nb_rbp21")]
        [Display(Name = "Per 21 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per21RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per21RevBudget' instead.", true)]
        public virtual decimal _nb_rbp21 { get; set; }

        [Column("nb_rbp22")]
        [Display(Name = "Per 22 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per22RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per22RevBudget' instead.", true)]
        public virtual decimal _nb_rbp22 { get; set; }

        [Column("nb_rbp23")]
        [Display(Name = "Per 23 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per23RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per23RevBudget' instead.", true)]
        public virtual decimal _nb_rbp23 { get; set; }

        [Column("nb_rbp24")]
        [Display(Name = "Per 24 Rev.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per24RevBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per24RevBudget' instead.", true)]
        public virtual decimal _nb_rbp24 { get; set; }

        /// <summary>
        /// Previous periods 21 to 24, still using the nb_pb prefix.
        /// </summary>
        [Column("nb_pb21")]
        [Display(Name = "Per 21 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per21PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per21PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb21 { get; set; }

        [Column("nb_pb22")]
        [Display(Name = "Per 22 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per22PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per22PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb22 { get; set; }

        [Column("nb_pb23")]
        [Display(Name = "Per 23 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per23PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per23PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb23 { get; set; }

        [Column("nb_pb24")]
        [Display(Name = "Per 24 Prv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per24PreviousBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per24PreviousBudget' instead.", true)]
        public virtual decimal _nb_pb24 { get; set; }

        /// <summary>
        /// Prrv periods 21 to 24, columns nb_pr21 to nb_pr24.
        /// </summary>
        [Column("nb_pr21")]
        [Display(Name = "Per 21 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per21PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per21PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr21 { get; set; }

        [Column("nb_pr22")]
        [Display(Name = "Per 22 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per22PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per22PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr22 { get; set; }

        [Column("nb_pr23")]
        [Display(Name = "Per 23 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per23PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per23PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr23 { get; set; }

        [Column("nb_pr24")]
        [Display(Name = "Per 24 PrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per24PrrvBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per24PrrvBudget' instead.", true)]
        public virtual decimal _nb_pr24 { get; set; }

        /// <summary>
        /// NYear periods 21 to 24, columns nb_nb21 to nb_nb24.
        /// </summary>
        [Column("nb_nb21")]
        [Display(Name = "Per 21 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per21NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per21NYearBudget' instead.", true)]
        public virtual decimal _nb_nb21 { get; set; }

        [Column("nb_nb22")]
        [Display(Name = "Per 22 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per22NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per22NYearBudget' instead.", true)]
        public virtual decimal _nb_nb22 { get; set; }

        [Column("nb_nb23")]
        [Display(Name = "Per 23 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per23NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per23NYearBudget' instead.", true)]
        public virtual decimal _nb_nb23 { get; set; }

        [Column("nb_nb24")]
        [Display(Name = "Per 24 N.Yr.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per24NYearBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per24NYearBudget' instead.", true)]
        public virtual decimal _nb_nb24 { get; set; }

        /// <summary>
        /// NYearRevised periods 21 to 24, columns nb_nr21 to nb_nr24.
        /// </summary>
        [Column("nb_nr21")]
        [Display(Name = "Per 21 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per21NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per21NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr21 { get; set; }

        [Column("nb_nr22")]
        [Display(Name = "Per 22 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per22NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per22NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr22 { get; set; }

        [Column("nb_nr23")]
        [Display(Name = "Per 23 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per23NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per23NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr23 { get; set; }

        /// <summary>
        /// Last budget period property in the class. Adding a period beyond 24 would need a
        /// property, a shim, a Fields member and a line in Into.
        /// </summary>
        [Column("nb_nr24")]
        [Display(Name = "Per 24 N.YrRv.Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Per24NYearRevisedBudget { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Per24NYearRevisedBudget' instead.", true)]
        public virtual decimal _nb_nr24 { get; set; }

        /// <summary>
        /// Creation date, column datecreated, marked as a required date through OperaRequired.
        /// SetDefaultValues fills it with Now(). It is not a Fields member, so the copy request
        /// never carries it over.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Last-modified date, column datemodified. Nothing in this class updates it when a value
        /// changes or in PreSave, so it keeps the value from SetDefaultValues or the loader unless
        /// set explicitly.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Numeric state behind RecordStatusType, stored as a short in the column state. The values
        /// 1, 2 and 3 map to Active, Deleted and Transaction, and any other value maps to
        /// UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Navigation to a NominalFactor. Unlike NominalAccount, it has no cache, no lookup and no
        /// Column attribute in this class.
        /// </summary>
        [Display(Name = "Factor")]
        public virtual NominalFactor NominalFactor { get; set; }

        /// <summary>
        /// Foreign-key column for the account-code half of the link to nacnt, named as its column.
        /// The NominalAccount getter queries only while both this and the cost-centre key below are
        /// null.
        /// </summary>
        [Column("_fk_company_nbudg_nacnt_nominalaccount_na_acnt")]
        [Display(Name = "Foreign key field for nacnt to nbudg - NominalAccountsNl to NominalBudgets")]
        public virtual string _VirtualForeignKeyForfkcompanynbudgnacntnominalaccountnaacnt { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanynbudgnacntnominalaccountnaacnt' instead.", true)]
        public virtual string __fk_company_nbudg_nacnt_nominalaccount_na_acnt { get; set; }

        /// <summary>
        /// Cost-centre half of the same link. A non-null value here also stops the getter's query,
        /// and the getter then returns whatever the cache holds, which is null if nothing was
        /// assigned.
        /// </summary>
        [Column("_fk_company_nbudg_nacnt_nominalaccount_na_cntr")]
        [Display(Name = "Foreign key field for nacnt to nbudg - NominalAccountsNl to NominalBudgets")]
        public virtual string _VirtualForeignKeyForfkcompanynbudgnacntnominalaccountnacntr { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanynbudgnacntnominalaccountnacntr' instead.", true)]
        public virtual string __fk_company_nbudg_nacnt_nominalaccount_na_cntr { get; set; }

        /// <summary>
        /// Lazily resolved account for NominalAccountCode. The first qualifying read queries the
        /// company's NominalAccounts once and caches the answer, including a null for "not found".
        /// Later reads return the cache. Assigning a value skips the query and makes PreSave
        /// rebuild the code string from that account.
        /// </summary>
        [Display(Name = "Account (NL)")]
        public virtual NominalAccount NominalAccount
        {
            get
            {
                // All four conditions must hold for a query to run: not yet fetched, both
                // foreign-key columns null, and no cached account. If either foreign-key column
                // has a value, no query runs and the getter returns the cache, which is null
                // unless an account was assigned.
                if (!__FetchedNominalAccount && _VirtualForeignKeyForfkcompanynbudgnacntnominalaccountnaacnt == null && _VirtualForeignKeyForfkcompanynbudgnacntnominalaccountnacntr == null && __NominalAccount == null)
                {
                    // The explicit cast assumes ParentContext is a CompanyDatabase. If it is some
                    // other type, the cast throws InvalidCastException before the null check on
                    // the next line is reached.
                    var info = (CompanyDatabase)ParentContext;
                    // A record built with the parameterless constructor arrives here with no
                    // context and fails with a plain Exception instead of returning null.
                    if (info == null) { throw new Exception("Unable to obtain parent context"); };
                    // FirstOrDefault yields null when nothing matches. Example: for
                    // NominalAccountCode "12345678ABCD", Substring(0, 8) gives "12345678" for the
                    // account and Substring(8, 4) gives "ABCD" for the cost centre, and a row must
                    // equal both to match.
                    __NominalAccount = info.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == NominalAccountCode.Substring(0, 8) && p.CostCentreCode == NominalAccountCode.Substring(8, 4));
                    // Set even when the query returned null, so a missing account is not looked up
                    // again on later reads. Changing NominalAccountCode afterwards does not
                    // trigger a new lookup either.
                    __FetchedNominalAccount = true;
                }
                // Returns the cache in every branch, so a read that skipped the query, because the
                // flag was already set or a foreign key was present, can return null.
                return __NominalAccount;
            }
            set
            {
                // Marks the account as known, so the getter never queries again and PreSave will
                // copy the account's codes, provided the value is non-null.
                __FetchedNominalAccount = true;
                // Assigning null leaves NominalAccountCode untouched at save, because PreSave
                // requires a non-null account. It also stops the getter from looking the account
                // up.
                __NominalAccount = value;
            }
        }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local values for the three recognised states, compared against the short
                // RecordStatus in the chain below.
                Int16 active = 1;
                Int16 deleted = 2;
                Int16 trans = 3;

                // Example: RecordStatus 3 fails the first two tests and returns Transaction, while
                // a record built without defaults holds 0 and returns UnknownType.
                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == trans)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value. Assigning Transaction or UnknownType matches
            // no case, so RecordStatus keeps its previous number and reading the property back can
            // give a different value than the one assigned.
            set
            {
                // The switch has no default branch, so unmatched values simply fall out without
                // any effect.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes the same 1 that SetDefaultValues uses and that the getter reads
                        // as Active.
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Writes 2, which the getter reads back as Deleted.
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Enum view of the Method code, not stored. For the five known letters, setting the enum
        /// writes the matching letter and reading it maps the letter back, so values round-trip.
        /// </summary>
        [NotMapped]
        [Display(Name = "Method")]
        [Computed]
        public NominalBudgetMethodEnums MethodEnum
        {
            get
            {
                // Exact, case-sensitive string comparison. A null Method, as on a record built
                // without defaults, falls through every branch to Unknown.
                if (this.Method == "A") // Actual
                    return NominalBudgetMethodEnums.Actual;
                else if (this.Method == "B") // Budget Prior
                    return NominalBudgetMethodEnums.BudgetPrior;
                else if (this.Method == "F") // Factored
                    return NominalBudgetMethodEnums.Factored;
                else if (this.Method == "M") // Manual
                    return NominalBudgetMethodEnums.Manual;
                else if (this.Method == "R") // Revised Prior
                    return NominalBudgetMethodEnums.RevisedPrior;
                else
                    return NominalBudgetMethodEnums.Unknown;
            }
            set
            {
                // Unknown matches no case, so setting MethodEnum to Unknown leaves Method as it
                // was instead of clearing it.
                switch (value)
                {
                    // Each case writes the letter the getter tests for. Keep this switch, the
                    // getter and MethodDisplayText in step when a method code is added.
                    case NominalBudgetMethodEnums.Actual:
                        this.Method = "A";
                        break;
                    case NominalBudgetMethodEnums.BudgetPrior:
                        this.Method = "B";
                        break;
                    case NominalBudgetMethodEnums.Factored:
                        this.Method = "F";
                        break;
                    case NominalBudgetMethodEnums.Manual:
                        this.Method = "M";
                        break;
                    case NominalBudgetMethodEnums.RevisedPrior:
                        this.Method = "R";
                        break;
                }
            }
        }

        /// <summary>
        /// Display label for the Method code. It is read-only, covers the same five letters as
        /// MethodEnum, and returns an empty string for anything else, including null.
        /// </summary>
        [Computed]
        [Display(Name = "Method")]
        public virtual string MethodDisplayText
        {
            get
            {
                // Example: Method "R" gives "Revised Prior", matching MethodEnum's RevisedPrior,
                // and Method "X" gives "".
                if (this.Method == "A") // Actual
                    return "Actual";
                else if (this.Method == "B") // Budget Prior
                    return "Budget Prior";
                else if (this.Method == "F") // Factored
                    return "Factored";
                else if (this.Method == "M") // Manual
                    return "Manual";
                else if (this.Method == "R") // Revised Prior
                    return "Revised Prior";
                else
                    return "";
            }
        }

        /// <summary>
        /// Fluent helper created by CopyRecord. Fields are chosen through WithFields and
        /// ExceptFields, then applied with Into for an existing record or AsNominalBudget for a new
        /// one. The same request can be applied more than once, and each application reads the
        /// source afresh.
        /// </summary>
        public class NominalBudgetCopyRecordRequest
        {
            /// <summary>
            /// Source record, held by reference rather than copied. Its values are read at the
            /// moment Into runs.
            /// </summary>
            private NominalBudget ParentEntity { get; set; }
            private NominalBudget TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every Fields member is copied. A non-empty list limits
            /// copying to the members it contains.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusions take priority over inclusions, so a member that appears in both lists is
            /// not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// No null check here. A null entity shows up only later, when Into reads from it or
            /// AsNominalBudget reads its ParentContext.
            /// </summary>
            public NominalBudgetCopyRecordRequest(NominalBudget entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The separate first parameter means at least one field is always passed, so this
            /// method never leaves the include list empty, which would mean copying everything.
            /// </summary>
            public NominalBudgetCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier list instead of adding to it, so
                // WithFields(Method).WithFields(TotalBudget) copies only TotalBudget.
                this.IncludedFields = fields.ToList();
                // The first argument is appended after the params array. Order does not matter
                // because Into only calls Contains, and duplicates have no effect.
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same shape as WithFields, but for exclusions. Used without WithFields, it means copy
            /// every member except the ones listed.
            /// </summary>
            public NominalBudgetCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces rather than accumulates, so all exclusions must be passed in a
                // single call.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each selected field from the source onto template, with one guarded
            /// assignment per Fields member in enum order. RecordId, both dates, the foreign-key
            /// columns, ParentContext and the cached NominalAccount are never touched, since none
            /// of them are Fields members. A null template fails at the first field that passes its
            /// check.
            /// </summary>
            public void Into(NominalBudget template)
            {
                // Guard used on every line: copy unless the member is excluded, and only if there
                // is no include list or the list names this member. Example: WithFields(Method,
                // TotalBudget).ExceptFields(TotalBudget) copies only Method.
                if (!ExcludedFields.Contains(Fields.FactorNYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FactorNYearBudget))) template.FactorNYearBudget = ParentEntity.FactorNYearBudget;
                // Copies the raw code string, so an unrecognised code such as one MethodEnum reads
                // as Unknown is carried over unchanged.
                if (!ExcludedFields.Contains(Fields.Method) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Method))) template.Method = ParentEntity.Method;
                if (!ExcludedFields.Contains(Fields.MethodNYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MethodNYearBudget))) template.MethodNYearBudget = ParentEntity.MethodNYearBudget;
                // Copies only the string. If template had already fetched or been assigned a
                // NominalAccount, it keeps that cache, and its PreSave writes that account's codes
                // over the value copied here.
                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (!ExcludedFields.Contains(Fields.NYearPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NYearPercentage))) template.NYearPercentage = ParentEntity.NYearPercentage;
                // The 144 period assignments run one period at a time. Each period covers Current,
                // NYear, NYearRevised, Previous, Prrv and Rev in that order, matching the enum
                // layout.
                if (!ExcludedFields.Contains(Fields.Per01CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per01CurrentBudget))) template.Per01CurrentBudget = ParentEntity.Per01CurrentBudget;
                // NYear periods are copied through their own members, independently of
                // MethodNYearBudget and TotalNYearBudget, so a selection can take one without the
                // others.
                if (!ExcludedFields.Contains(Fields.Per01NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per01NYearBudget))) template.Per01NYearBudget = ParentEntity.Per01NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per01NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per01NYearRevisedBudget))) template.Per01NYearRevisedBudget = ParentEntity.Per01NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per01PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per01PreviousBudget))) template.Per01PreviousBudget = ParentEntity.Per01PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per01PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per01PrrvBudget))) template.Per01PrrvBudget = ParentEntity.Per01PrrvBudget;
                // Rev is the sixth and last entry for period 01, and period 02 starts on the next
                // line.
                if (!ExcludedFields.Contains(Fields.Per01RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per01RevBudget))) template.Per01RevBudget = ParentEntity.Per01RevBudget;
                // Each line scans both lists with Contains, a linear search, so the cost of Into
                // grows with list length times the 154 members checked.
                if (!ExcludedFields.Contains(Fields.Per02CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per02CurrentBudget))) template.Per02CurrentBudget = ParentEntity.Per02CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per02NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per02NYearBudget))) template.Per02NYearBudget = ParentEntity.Per02NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per02NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per02NYearRevisedBudget))) template.Per02NYearRevisedBudget = ParentEntity.Per02NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per02PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per02PreviousBudget))) template.Per02PreviousBudget = ParentEntity.Per02PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per02PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per02PrrvBudget))) template.Per02PrrvBudget = ParentEntity.Per02PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per02RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per02RevBudget))) template.Per02RevBudget = ParentEntity.Per02RevBudget;
                if (!ExcludedFields.Contains(Fields.Per03CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per03CurrentBudget))) template.Per03CurrentBudget = ParentEntity.Per03CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per03NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per03NYearBudget))) template.Per03NYearBudget = ParentEntity.Per03NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per03NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per03NYearRevisedBudget))) template.Per03NYearRevisedBudget = ParentEntity.Per03NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per03PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per03PreviousBudget))) template.Per03PreviousBudget = ParentEntity.Per03PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per03PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per03PrrvBudget))) template.Per03PrrvBudget = ParentEntity.Per03PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per03RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per03RevBudget))) template.Per03RevBudget = ParentEntity.Per03RevBudget;
                if (!ExcludedFields.Contains(Fields.Per04CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per04CurrentBudget))) template.Per04CurrentBudget = ParentEntity.Per04CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per04NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per04NYearBudget))) template.Per04NYearBudget = ParentEntity.Per04NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per04NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per04NYearRevisedBudget))) template.Per04NYearRevisedBudget = ParentEntity.Per04NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per04PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per04PreviousBudget))) template.Per04PreviousBudget = ParentEntity.Per04PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per04PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per04PrrvBudget))) template.Per04PrrvBudget = ParentEntity.Per04PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per04RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per04RevBudget))) template.Per04RevBudget = ParentEntity.Per04RevBudget;
                if (!ExcludedFields.Contains(Fields.Per05CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per05CurrentBudget))) template.Per05CurrentBudget = ParentEntity.Per05CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per05NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per05NYearBudget))) template.Per05NYearBudget = ParentEntity.Per05NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per05NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per05NYearRevisedBudget))) template.Per05NYearRevisedBudget = ParentEntity.Per05NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per05PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per05PreviousBudget))) template.Per05PreviousBudget = ParentEntity.Per05PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per05PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per05PrrvBudget))) template.Per05PrrvBudget = ParentEntity.Per05PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per05RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per05RevBudget))) template.Per05RevBudget = ParentEntity.Per05RevBudget;
                if (!ExcludedFields.Contains(Fields.Per06CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per06CurrentBudget))) template.Per06CurrentBudget = ParentEntity.Per06CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per06NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per06NYearBudget))) template.Per06NYearBudget = ParentEntity.Per06NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per06NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per06NYearRevisedBudget))) template.Per06NYearRevisedBudget = ParentEntity.Per06NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per06PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per06PreviousBudget))) template.Per06PreviousBudget = ParentEntity.Per06PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per06PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per06PrrvBudget))) template.Per06PrrvBudget = ParentEntity.Per06PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per06RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per06RevBudget))) template.Per06RevBudget = ParentEntity.Per06RevBudget;
                if (!ExcludedFields.Contains(Fields.Per07CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per07CurrentBudget))) template.Per07CurrentBudget = ParentEntity.Per07CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per07NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per07NYearBudget))) template.Per07NYearBudget = ParentEntity.Per07NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per07NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per07NYearRevisedBudget))) template.Per07NYearRevisedBudget = ParentEntity.Per07NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per07PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per07PreviousBudget))) template.Per07PreviousBudget = ParentEntity.Per07PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per07PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per07PrrvBudget))) template.Per07PrrvBudget = ParentEntity.Per07PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per07RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per07RevBudget))) template.Per07RevBudget = ParentEntity.Per07RevBudget;
                if (!ExcludedFields.Contains(Fields.Per08CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per08CurrentBudget))) template.Per08CurrentBudget = ParentEntity.Per08CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per08NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per08NYearBudget))) template.Per08NYearBudget = ParentEntity.Per08NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per08NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per08NYearRevisedBudget))) template.Per08NYearRevisedBudget = ParentEntity.Per08NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per08PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per08PreviousBudget))) template.Per08PreviousBudget = ParentEntity.Per08PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per08PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per08PrrvBudget))) template.Per08PrrvBudget = ParentEntity.Per08PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per08RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per08RevBudget))) template.Per08RevBudget = ParentEntity.Per08RevBudget;
                if (!ExcludedFields.Contains(Fields.Per09CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per09CurrentBudget))) template.Per09CurrentBudget = ParentEntity.Per09CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per09NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per09NYearBudget))) template.Per09NYearBudget = ParentEntity.Per09NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per09NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per09NYearRevisedBudget))) template.Per09NYearRevisedBudget = ParentEntity.Per09NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per09PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per09PreviousBudget))) template.Per09PreviousBudget = ParentEntity.Per09PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per09PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per09PrrvBudget))) template.Per09PrrvBudget = ParentEntity.Per09PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per09RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per09RevBudget))) template.Per09RevBudget = ParentEntity.Per09RevBudget;
                if (!ExcludedFields.Contains(Fields.Per10CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per10CurrentBudget))) template.Per10CurrentBudget = ParentEntity.Per10CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per10NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per10NYearBudget))) template.Per10NYearBudget = ParentEntity.Per10NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per10NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per10NYearRevisedBudget))) template.Per10NYearRevisedBudget = ParentEntity.Per10NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per10PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per10PreviousBudget))) template.Per10PreviousBudget = ParentEntity.Per10PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per10PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per10PrrvBudget))) template.Per10PrrvBudget = ParentEntity.Per10PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per10RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per10RevBudget))) template.Per10RevBudget = ParentEntity.Per10RevBudget;
                if (!ExcludedFields.Contains(Fields.Per11CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per11CurrentBudget))) template.Per11CurrentBudget = ParentEntity.Per11CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per11NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per11NYearBudget))) template.Per11NYearBudget = ParentEntity.Per11NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per11NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per11NYearRevisedBudget))) template.Per11NYearRevisedBudget = ParentEntity.Per11NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per11PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per11PreviousBudget))) template.Per11PreviousBudget = ParentEntity.Per11PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per11PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per11PrrvBudget))) template.Per11PrrvBudget = ParentEntity.Per11PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per11RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per11RevBudget))) template.Per11RevBudget = ParentEntity.Per11RevBudget;
                if (!ExcludedFields.Contains(Fields.Per12CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per12CurrentBudget))) template.Per12CurrentBudget = ParentEntity.Per12CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per12NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per12NYearBudget))) template.Per12NYearBudget = ParentEntity.Per12NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per12NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per12NYearRevisedBudget))) template.Per12NYearRevisedBudget = ParentEntity.Per12NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per12PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per12PreviousBudget))) template.Per12PreviousBudget = ParentEntity.Per12PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per12PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per12PrrvBudget))) template.Per12PrrvBudget = ParentEntity.Per12PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per12RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per12RevBudget))) template.Per12RevBudget = ParentEntity.Per12RevBudget;
                if (!ExcludedFields.Contains(Fields.Per13CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per13CurrentBudget))) template.Per13CurrentBudget = ParentEntity.Per13CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per13NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per13NYearBudget))) template.Per13NYearBudget = ParentEntity.Per13NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per13NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per13NYearRevisedBudget))) template.Per13NYearRevisedBudget = ParentEntity.Per13NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per13PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per13PreviousBudget))) template.Per13PreviousBudget = ParentEntity.Per13PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per13PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per13PrrvBudget))) template.Per13PrrvBudget = ParentEntity.Per13PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per13RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per13RevBudget))) template.Per13RevBudget = ParentEntity.Per13RevBudget;
                // Periods 14 to 20 are copied exactly like periods 01 to 13, even though their
                // properties are declared in a separate block.
                if (!ExcludedFields.Contains(Fields.Per14CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per14CurrentBudget))) template.Per14CurrentBudget = ParentEntity.Per14CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per14NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per14NYearBudget))) template.Per14NYearBudget = ParentEntity.Per14NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per14NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per14NYearRevisedBudget))) template.Per14NYearRevisedBudget = ParentEntity.Per14NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per14PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per14PreviousBudget))) template.Per14PreviousBudget = ParentEntity.Per14PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per14PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per14PrrvBudget))) template.Per14PrrvBudget = ParentEntity.Per14PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per14RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per14RevBudget))) template.Per14RevBudget = ParentEntity.Per14RevBudget;
                if (!ExcludedFields.Contains(Fields.Per15CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per15CurrentBudget))) template.Per15CurrentBudget = ParentEntity.Per15CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per15NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per15NYearBudget))) template.Per15NYearBudget = ParentEntity.Per15NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per15NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per15NYearRevisedBudget))) template.Per15NYearRevisedBudget = ParentEntity.Per15NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per15PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per15PreviousBudget))) template.Per15PreviousBudget = ParentEntity.Per15PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per15PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per15PrrvBudget))) template.Per15PrrvBudget = ParentEntity.Per15PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per15RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per15RevBudget))) template.Per15RevBudget = ParentEntity.Per15RevBudget;
                if (!ExcludedFields.Contains(Fields.Per16CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per16CurrentBudget))) template.Per16CurrentBudget = ParentEntity.Per16CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per16NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per16NYearBudget))) template.Per16NYearBudget = ParentEntity.Per16NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per16NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per16NYearRevisedBudget))) template.Per16NYearRevisedBudget = ParentEntity.Per16NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per16PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per16PreviousBudget))) template.Per16PreviousBudget = ParentEntity.Per16PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per16PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per16PrrvBudget))) template.Per16PrrvBudget = ParentEntity.Per16PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per16RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per16RevBudget))) template.Per16RevBudget = ParentEntity.Per16RevBudget;
                if (!ExcludedFields.Contains(Fields.Per17CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per17CurrentBudget))) template.Per17CurrentBudget = ParentEntity.Per17CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per17NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per17NYearBudget))) template.Per17NYearBudget = ParentEntity.Per17NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per17NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per17NYearRevisedBudget))) template.Per17NYearRevisedBudget = ParentEntity.Per17NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per17PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per17PreviousBudget))) template.Per17PreviousBudget = ParentEntity.Per17PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per17PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per17PrrvBudget))) template.Per17PrrvBudget = ParentEntity.Per17PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per17RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per17RevBudget))) template.Per17RevBudget = ParentEntity.Per17RevBudget;
                if (!ExcludedFields.Contains(Fields.Per18CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per18CurrentBudget))) template.Per18CurrentBudget = ParentEntity.Per18CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per18NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per18NYearBudget))) template.Per18NYearBudget = ParentEntity.Per18NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per18NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per18NYearRevisedBudget))) template.Per18NYearRevisedBudget = ParentEntity.Per18NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per18PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per18PreviousBudget))) template.Per18PreviousBudget = ParentEntity.Per18PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per18PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per18PrrvBudget))) template.Per18PrrvBudget = ParentEntity.Per18PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per18RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per18RevBudget))) template.Per18RevBudget = ParentEntity.Per18RevBudget;
                if (!ExcludedFields.Contains(Fields.Per19CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per19CurrentBudget))) template.Per19CurrentBudget = ParentEntity.Per19CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per19NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per19NYearBudget))) template.Per19NYearBudget = ParentEntity.Per19NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per19NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per19NYearRevisedBudget))) template.Per19NYearRevisedBudget = ParentEntity.Per19NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per19PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per19PreviousBudget))) template.Per19PreviousBudget = ParentEntity.Per19PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per19PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per19PrrvBudget))) template.Per19PrrvBudget = ParentEntity.Per19PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per19RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per19RevBudget))) template.Per19RevBudget = ParentEntity.Per19RevBudget;
                if (!ExcludedFields.Contains(Fields.Per20CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per20CurrentBudget))) template.Per20CurrentBudget = ParentEntity.Per20CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per20NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per20NYearBudget))) template.Per20NYearBudget = ParentEntity.Per20NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per20NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per20NYearRevisedBudget))) template.Per20NYearRevisedBudget = ParentEntity.Per20NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per20PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per20PreviousBudget))) template.Per20PreviousBudget = ParentEntity.Per20PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per20PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per20PrrvBudget))) template.Per20PrrvBudget = ParentEntity.Per20PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per20RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per20RevBudget))) template.Per20RevBudget = ParentEntity.Per20RevBudget;
                // Periods 21 to 24, the last block of period lines.
                if (!ExcludedFields.Contains(Fields.Per21CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per21CurrentBudget))) template.Per21CurrentBudget = ParentEntity.Per21CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per21NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per21NYearBudget))) template.Per21NYearBudget = ParentEntity.Per21NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per21NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per21NYearRevisedBudget))) template.Per21NYearRevisedBudget = ParentEntity.Per21NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per21PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per21PreviousBudget))) template.Per21PreviousBudget = ParentEntity.Per21PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per21PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per21PrrvBudget))) template.Per21PrrvBudget = ParentEntity.Per21PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per21RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per21RevBudget))) template.Per21RevBudget = ParentEntity.Per21RevBudget;
                if (!ExcludedFields.Contains(Fields.Per22CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per22CurrentBudget))) template.Per22CurrentBudget = ParentEntity.Per22CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per22NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per22NYearBudget))) template.Per22NYearBudget = ParentEntity.Per22NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per22NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per22NYearRevisedBudget))) template.Per22NYearRevisedBudget = ParentEntity.Per22NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per22PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per22PreviousBudget))) template.Per22PreviousBudget = ParentEntity.Per22PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per22PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per22PrrvBudget))) template.Per22PrrvBudget = ParentEntity.Per22PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per22RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per22RevBudget))) template.Per22RevBudget = ParentEntity.Per22RevBudget;
                if (!ExcludedFields.Contains(Fields.Per23CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per23CurrentBudget))) template.Per23CurrentBudget = ParentEntity.Per23CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per23NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per23NYearBudget))) template.Per23NYearBudget = ParentEntity.Per23NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per23NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per23NYearRevisedBudget))) template.Per23NYearRevisedBudget = ParentEntity.Per23NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per23PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per23PreviousBudget))) template.Per23PreviousBudget = ParentEntity.Per23PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per23PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per23PrrvBudget))) template.Per23PrrvBudget = ParentEntity.Per23PrrvBudget;
                if (!ExcludedFields.Contains(Fields.Per23RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per23RevBudget))) template.Per23RevBudget = ParentEntity.Per23RevBudget;
                if (!ExcludedFields.Contains(Fields.Per24CurrentBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per24CurrentBudget))) template.Per24CurrentBudget = ParentEntity.Per24CurrentBudget;
                if (!ExcludedFields.Contains(Fields.Per24NYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per24NYearBudget))) template.Per24NYearBudget = ParentEntity.Per24NYearBudget;
                if (!ExcludedFields.Contains(Fields.Per24NYearRevisedBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per24NYearRevisedBudget))) template.Per24NYearRevisedBudget = ParentEntity.Per24NYearRevisedBudget;
                if (!ExcludedFields.Contains(Fields.Per24PreviousBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per24PreviousBudget))) template.Per24PreviousBudget = ParentEntity.Per24PreviousBudget;
                if (!ExcludedFields.Contains(Fields.Per24PrrvBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per24PrrvBudget))) template.Per24PrrvBudget = ParentEntity.Per24PrrvBudget;
                // Last period assignment. A period added to the entity needs both a Fields member
                // and a line here, or copies will skip it.
                if (!ExcludedFields.Contains(Fields.Per24RevBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Per24RevBudget))) template.Per24RevBudget = ParentEntity.Per24RevBudget;
                // The five non-period members follow: Percentage, RecordStatus, StockProfileCode,
                // TotalBudget and TotalNYearBudget.
                if (!ExcludedFields.Contains(Fields.Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Percentage))) template.Percentage = ParentEntity.Percentage;
                // RecordStatus is copied by default. Copying a record whose state is 2 therefore
                // gives a record that RecordStatusType reads as Deleted, unless this member is
                // excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.StockProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockProfileCode))) template.StockProfileCode = ParentEntity.StockProfileCode;
                // Totals are copied as stored values, not recalculated from the copied periods. A
                // partial WithFields selection can therefore leave template's total unchanged
                // while its periods change.
                if (!ExcludedFields.Contains(Fields.TotalBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalBudget))) template.TotalBudget = ParentEntity.TotalBudget;
                if (!ExcludedFields.Contains(Fields.TotalNYearBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalNYearBudget))) template.TotalNYearBudget = ParentEntity.TotalNYearBudget;
            }

            /// <summary>
            /// Builds a new record, fills it through Into with the current selection, and returns
            /// it.
            /// </summary>
            public NominalBudget AsNominalBudget()
            {
                NominalBudget template;

                // How the new record is constructed depends on whether the source is bound to a
                // context.
                if (this.ParentEntity.ParentContext != null)
                {
                    // With a context, the record comes from that CompanyDatabase's
                    // GetNewNominalBudget, called with false and true.
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewNominalBudget(false, true);
                }
                else
                {
                    // Without a context, the parameterless constructor is used, so this class sets
                    // no context, defaults or RecordId. The copy's NominalAccount getter will
                    // throw until an account or a ParentContext is assigned.
                    template = new NominalBudget();
                }

                // Runs after construction, so copied values override whatever the new record
                // started with for the selected fields.
                this.Into(template);

                // Returns the same instance that Into filled. Nothing in this method adds it to
                // the context's sets or saves it.
                return template;
            }
        }

        /// <summary>
        /// Names the copyable columns for WithFields and ExceptFields, with 154 members taking
        /// implicit values 0 to 153 in declaration order. Inserting a member mid-list renumbers
        /// every member after it, which matters to any code that stores or compares the numbers.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// FactorNYearBudget is 0, the enum's default value, so an uninitialised Fields
            /// variable means this member.
            /// </summary>
            FactorNYearBudget,
            Method,
            MethodNYearBudget,
            /// <summary>
            /// The NominalAccountCode member copies the code string only, never the related account
            /// object.
            /// </summary>
            NominalAccountCode,
            NYearPercentage,
            /// <summary>
            /// Per01CurrentBudget is 5, and each period then takes six consecutive values. A
            /// member's value is 5 + (period - 1) × 6 + its position in Current, NYear,
            /// NYearRevised, Previous, Prrv, Rev, counting from 0. Example: Per14PreviousBudget = 5
            /// + 13 × 6 + 3 = 86.
            /// </summary>
            Per01CurrentBudget,
            Per01NYearBudget,
            Per01NYearRevisedBudget,
            Per01PreviousBudget,
            Per01PrrvBudget,
            Per01RevBudget,
            Per02CurrentBudget,
            Per02NYearBudget,
            Per02NYearRevisedBudget,
            Per02PreviousBudget,
            Per02PrrvBudget,
            Per02RevBudget,
            Per03CurrentBudget,
            Per03NYearBudget,
            Per03NYearRevisedBudget,
            Per03PreviousBudget,
            Per03PrrvBudget,
            Per03RevBudget,
            Per04CurrentBudget,
            Per04NYearBudget,
            Per04NYearRevisedBudget,
            Per04PreviousBudget,
            Per04PrrvBudget,
            Per04RevBudget,
            Per05CurrentBudget,
            Per05NYearBudget,
            Per05NYearRevisedBudget,
            Per05PreviousBudget,
            Per05PrrvBudget,
            Per05RevBudget,
            Per06CurrentBudget,
            Per06NYearBudget,
            Per06NYearRevisedBudget,
            Per06PreviousBudget,
            Per06PrrvBudget,
            Per06RevBudget,
            Per07CurrentBudget,
            Per07NYearBudget,
            Per07NYearRevisedBudget,
            Per07PreviousBudget,
            Per07PrrvBudget,
            Per07RevBudget,
            Per08CurrentBudget,
            Per08NYearBudget,
            Per08NYearRevisedBudget,
            Per08PreviousBudget,
            Per08PrrvBudget,
            Per08RevBudget,
            Per09CurrentBudget,
            Per09NYearBudget,
            Per09NYearRevisedBudget,
            Per09PreviousBudget,
            Per09PrrvBudget,
            Per09RevBudget,
            Per10CurrentBudget,
            Per10NYearBudget,
            Per10NYearRevisedBudget,
            Per10PreviousBudget,
            Per10PrrvBudget,
            Per10RevBudget,
            Per11CurrentBudget,
            Per11NYearBudget,
            Per11NYearRevisedBudget,
            Per11PreviousBudget,
            Per11PrrvBudget,
            Per11RevBudget,
            Per12CurrentBudget,
            Per12NYearBudget,
            Per12NYearRevisedBudget,
            Per12PreviousBudget,
            Per12PrrvBudget,
            Per12RevBudget,
            Per13CurrentBudget,
            Per13NYearBudget,
            Per13NYearRevisedBudget,
            Per13PreviousBudget,
            Per13PrrvBudget,
            Per13RevBudget,
            /// <summary>
            /// Per14CurrentBudget is 83 by the same formula, 5 + 13 × 6 + 0, even though period 14
            /// is declared in a separate block of properties.
            /// </summary>
            Per14CurrentBudget,
            Per14NYearBudget,
            Per14NYearRevisedBudget,
            Per14PreviousBudget,
            Per14PrrvBudget,
            Per14RevBudget,
            Per15CurrentBudget,
            Per15NYearBudget,
            Per15NYearRevisedBudget,
            Per15PreviousBudget,
            Per15PrrvBudget,
            Per15RevBudget,
            Per16CurrentBudget,
            Per16NYearBudget,
            Per16NYearRevisedBudget,
            Per16PreviousBudget,
            Per16PrrvBudget,
            Per16RevBudget,
            Per17CurrentBudget,
            Per17NYearBudget,
            Per17NYearRevisedBudget,
            Per17PreviousBudget,
            Per17PrrvBudget,
            Per17RevBudget,
            Per18CurrentBudget,
            Per18NYearBudget,
            Per18NYearRevisedBudget,
            Per18PreviousBudget,
            Per18PrrvBudget,
            Per18RevBudget,
            Per19CurrentBudget,
            Per19NYearBudget,
            Per19NYearRevisedBudget,
            Per19PreviousBudget,
            Per19PrrvBudget,
            Per19RevBudget,
            Per20CurrentBudget,
            Per20NYearBudget,
            Per20NYearRevisedBudget,
            Per20PreviousBudget,
            Per20PrrvBudget,
            Per20RevBudget,
            Per21CurrentBudget,
            Per21NYearBudget,
            Per21NYearRevisedBudget,
            Per21PreviousBudget,
            Per21PrrvBudget,
            Per21RevBudget,
            Per22CurrentBudget,
            Per22NYearBudget,
            Per22NYearRevisedBudget,
            Per22PreviousBudget,
            Per22PrrvBudget,
            Per22RevBudget,
            Per23CurrentBudget,
            Per23NYearBudget,
            Per23NYearRevisedBudget,
            Per23PreviousBudget,
            Per23PrrvBudget,
            Per23RevBudget,
            /// <summary>
            /// Per24CurrentBudget is 143, and Per24RevBudget at 148 is the last period member.
            /// </summary>
            Per24CurrentBudget,
            Per24NYearBudget,
            Per24NYearRevisedBudget,
            Per24PreviousBudget,
            Per24PrrvBudget,
            Per24RevBudget,
            /// <summary>
            /// Percentage is 149. The five non-period members after the periods take the values 149
            /// to 153.
            /// </summary>
            Percentage,
            /// <summary>
            /// RecordStatus can be copied, but the datecreated and datemodified columns have no
            /// members here and are never copied.
            /// </summary>
            RecordStatus,
            StockProfileCode,
            TotalBudget,
            /// <summary>
            /// Last member, value 153, handled by the final line of Into.
            /// </summary>
            TotalNYearBudget,
        }
    }
}
