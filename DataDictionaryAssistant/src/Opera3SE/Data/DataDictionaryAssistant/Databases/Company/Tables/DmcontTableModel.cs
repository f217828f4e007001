/*
 * Describes one table of the data dictionary, the dmcont contact details table in the Sales
 * Pipeline Management module, as an IDataDictionaryTable. The owning database is supplied at
 * construction and joins are pushed in afterwards through AddJoin. Joins sit in a single list that
 * the ParentJoins and ChildJoins views split by which side of the join this instance is on. The
 * field list is built only on the first read of Fields and then reused. Its entries follow the
 * column names in plain string order, which is why lsearch10 comes straight after lsearch1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every member except Fields is implemented explicitly, so Database, Joins, Module, the
    /// captions and the join views can only be reached through an IDataDictionaryTable reference.
    /// Fields is public and can also be read through the class type itself.
    /// </summary>
    public class DmcontTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields calls InitialiseFieldList. After that it holds
        /// the finished list, and later reads reuse it rather than rebuilding it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Holds the database handed to the constructor and is returned unchanged by Database.
        /// Nothing here checks it for null or ever changes it after construction.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side of the join this table is
        /// on. ParentJoins and ChildJoins filter this one list rather than keeping separate lists.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Only records the owning database. The constructor builds no fields and adds no joins, so
        /// Joins stays empty until some caller in the assembly calls AddJoin.
        /// </summary>
        internal DmcontTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// Appends without any check for duplicates or for which tables the join names. A join
        /// added twice appears twice in every view. A join naming neither side as this instance
        /// shows up in Joins but in neither ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the backing list itself, typed as a read-only collection, rather than a copy.
        /// Anyone holding the result sees joins added by later AddJoin calls, unlike the snapshots
        /// returned by ParentJoins and ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module, ModuleShortCode, Caption and TableName are fixed literals, so every instance
        /// reports the same module and the same table name, dmcont, whatever database it belongs
        /// to.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return @"Sales Pipeline Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return @"X"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return @"Contact Details"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return @"dmcont"; }
        }

        /// <summary>
        /// Both availability flags are constant true, so this table is reported as usable both in
        /// XRL and in Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// The first read builds the list through InitialiseFieldList, and later reads skip that
        /// step. Each call wraps the same underlying list in a new read-only view, so callers see
        /// the entries without being able to add to or remove from the list through that view.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null test is the only guard on the build, so the list is created once for
                // each instance and never refreshed after that.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps the joins where this instance is the child table, that is, the joins leading
            // up to a parent. The == test on an interface-typed property compares references.
            // ToList takes a snapshot, so joins added later are missing from a collection already
            // returned. A join with this table on both sides appears here and in ChildJoins.
            get { return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins: keeps the joins where this instance is the parent table,
            // compared by reference, and copies the result into a new list so the returned
            // collection does not change on later AddJoin calls.
            get { return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion

        /// <summary>
        /// Assigns a fresh list and fills it with one entry per column. Each entry gets the column
        /// name, two text labels and a FieldDataTypes value. In most entries the two labels are
        /// identical. Text is kept exactly as written, trailing spaces included.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField(@"address1", @"Address Line 1 ", @"Address1", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"address2", @"Address Line 2 ", @"Address2", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"address3", @"Address Line 3 ", @"Address3", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"address4", @"Address Line 4 ", @"Address4", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"addrid", @"Address ID", @"Address ID", FieldDataTypes.uinteger));
            _fields.Add(new DataDictionaryAssistantField(@"attribute1", @"Attribute 1", @"Attribute 1", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"attribute2", @"Attribute 2", @"Attribute 2", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"attribute3", @"Attribute 3", @"Attribute 3", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"attribute4", @"Attribute 4", @"Attribute 4", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"attribute5", @"Attribute 5", @"Attribute 5", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"attribute6", @"Attribute 6", @"Attribute 6", FieldDataTypes.character));
            // callalloc and callowner are logical fields, true or false, unlike the ID columns
            // around them, which use uinteger.
            _fields.Add(new DataDictionaryAssistantField(@"callalloc", @"Call Allocator", @"Call Allocator", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"callowner", @"Call Owner", @"Call Owner", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"changedon", @"Changed On ", @"Changed On ", FieldDataTypes.datetime));
            // charge and cost both use the currency type. They sit apart here only because the
            // entries follow column-name order rather than grouping by meaning.
            _fields.Add(new DataDictionaryAssistantField(@"charge", @"Hourly Charge", @"Hourly Charge", FieldDataTypes.currency));
            _fields.Add(new DataDictionaryAssistantField(@"comp_name", @"Company Name", @"Company Name", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"comp_no", @"Company Ref.", @"Company Ref.", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"compaccess", @"Company Access Level", @"Company Access Level", FieldDataTypes.currency));
            _fields.Add(new DataDictionaryAssistantField(@"compid", @"Company ID", @"Company ID", FieldDataTypes.uinteger));
            _fields.Add(new DataDictionaryAssistantField(@"contid", @"Contact ID", @"Contact ID", FieldDataTypes.uinteger));
            // Free-text columns such as contnotes, histtext, skillmemo and the two Outlook ID
            // columns use the memo type instead of character.
            _fields.Add(new DataDictionaryAssistantField(@"contnotes", @"Contact Notes", @"Contact Notes", FieldDataTypes.memo));
            _fields.Add(new DataDictionaryAssistantField(@"cost", @"Hourly Cost", @"Hourly Cost", FieldDataTypes.currency));
            _fields.Add(new DataDictionaryAssistantField(@"country", @"Country ", @"Country ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"createdid", @"Created ID", @"Created ID", FieldDataTypes.uinteger));
            _fields.Add(new DataDictionaryAssistantField(@"createdon", @"Created On ", @"Created On ", FieldDataTypes.datetime));
            _fields.Add(new DataDictionaryAssistantField(@"ctentryid", @"Outlook Entry ID", @"Outlook Entry ID", FieldDataTypes.memo));
            _fields.Add(new DataDictionaryAssistantField(@"ctstoreid", @"Outlook Store ID", @"Outlook Store ID", FieldDataTypes.memo));
            // The eight cudf columns are character fields whose two labels both carry a trailing
            // space, for example "User Field 1 ".
            _fields.Add(new DataDictionaryAssistantField(@"cudf1", @"User Field 1 ", @"User Field 1 ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"cudf2", @"User Field 2 ", @"User Field 2 ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"cudf3", @"User Field 3 ", @"User Field 3 ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"cudf4", @"User Field 4 ", @"User Field 4 ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"cudf5", @"User Field 5 ", @"User Field 5 ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"cudf6", @"User Field 6 ", @"User Field 6 ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"cudf7", @"User Field 7 ", @"User Field 7 ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"cudf8", @"User Field 8 ", @"User Field 8 ", FieldDataTypes.character));
            // customer and supplier are the two account reference columns, labelled "Account Ref.
            // [SL]" and "Account Ref, [PL]", both typed as character.
            _fields.Add(new DataDictionaryAssistantField(@"customer", @"Account Ref. [SL]", @"Account Ref. [SL]", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.date));
            _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.date));
            _fields.Add(new DataDictionaryAssistantField(@"department", @"Department ", @"Department ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"dm_terrtry", @"Territory", @"Territory", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"dob", @"Date of Birth", @"Date of Birth", FieldDataTypes.date));
            _fields.Add(new DataDictionaryAssistantField(@"email", @"Primary Email Address ", @"Primary Email Address ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"email2", @"Second Email Address", @"Second Email Address", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"email3", @"Third Email Address", @"Third Email Address", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"ext1", @"Extension 1", @"Extension 1", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"ext2", @"Extension 2", @"Extension 2", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"fax", @"Fax", @"Fax", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"firstname", @"First Name", @"First Name", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"gender", @"Gender", @"Gender", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"histtext", @"History Text", @"History Text", FieldDataTypes.memo));
            _fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.uinteger));
            _fields.Add(new DataDictionaryAssistantField(@"installeng", @"Installation Engineer", @"Installation Engineer", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"issuewh", @"Default Issue Warehouse", @"Default Issue Warehouse", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"jobtitle", @"Job Title ", @"Job Title ", FieldDataTypes.character));
            // The lall columns are logical flags paired by label with the contact channels. For
            // example, lallphone4 "Allow Home Telephone?" matches phone4 "Home Telephone" further
            // down.
            _fields.Add(new DataDictionaryAssistantField(@"lallemail", @"Allow Email?", @"Allow Email?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallfax", @"Allow Fax?", @"Allow Fax?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallmobile", @"Allow Mobile?", @"Allow Mobile?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallphone1", @"Allow Business Telephone?", @"Allow Business Telephone?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallphone2", @"Allow Direct Line?", @"Allow Direct Line?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallphone3", @"Allow Assistant Telephone?", @"Allow Assistant Telephone?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallphone4", @"Allow Home Telephone?", @"Allow Home Telephone?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallphone5", @"Allow Home Fax?", @"Allow Home Fax?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallphone6", @"Allow Other Telephone?", @"Allow Other Telephone?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lallphone7", @"Allow Other Fax?", @"Allow Other Fax?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lastcont", @"Last Contact", @"Last Contact", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"lastname", @"Surname", @"Surname", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"lemployee", @"Employee?", @"Employee?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"linactive", @"Inactive", @"Inactive", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lnocalls", @"No Cold Calls ", @"No Cold Calls ", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lnoemail", @"No Bulk Email ", @"No Bulk Email ", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lnomail", @"No Mail Shots", @"No Mail Shots", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lprojl", @"Project Leader?", @"Project Leader?", FieldDataTypes.logical));
            // For the lsearch entries the two labels differ. lsearch1 passes "User Defined Search
            // Field 1" and "Search Field 1". Entries 12 and 15 through 20 pass the long text
            // twice. The order is plain string order, so lsearch1 is followed by lsearch10 to
            // lsearch19, then lsearch2, then lsearch20, then lsearch3.
            _fields.Add(new DataDictionaryAssistantField(@"lsearch1", @"User Defined Search Field 1", @"Search Field 1", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch10", @"User Defined Search Field 10", @"Search Field 10", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch11", @"User Defined Search Field 11", @"Search Field 11", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch12", @"User Defined Search Field 12", @"User Defined Search Field 12", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch13", @"User Defined Search Field 13", @"Search Field 13", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch14", @"User Defined Search Field 14", @"Search Field 14", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch15", @"User Defined Search Field 15", @"User Defined Search Field 15", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch16", @"User Defined Search Field 16", @"User Defined Search Field 16", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch17", @"User Defined Search Field 17", @"User Defined Search Field 17", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch18", @"User Defined Search Field 18", @"User Defined Search Field 18", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch19", @"User Defined Search Field 19", @"User Defined Search Field 19", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch2", @"User Defined Search Field 2", @"Search Field 2", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch20", @"User Defined Search Field 20", @"User Defined Search Field 20", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch3", @"User Defined Search Field 3", @"Search Field 3", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch4", @"User Defined Search Field 4", @"Search Field 4", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch5", @"User Defined Search Field 5", @"Search Field 5", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch6", @"User Defined Search Field 6", @"Search Field 6", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch7", @"User Defined Search Field 7", @"Search Field 7", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch8", @"User Defined Search Field 8", @"Search Field 8", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsearch9", @"User Defined Search Field 9", @"Search Field 9", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"lsubc", @"Sub-Contractor?", @"Sub-Contractor?", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"mainteng", @"Maintenance Engineer", @"Maintenance Engineer", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"mobile", @"Mobile", @"Mobile", FieldDataTypes.character));
            // noptcont is the only column built through a helper, because it also carries
            // shortlist values. Its place between mobile and notgrpid keeps the string order of
            // the list.
            _fields.Add(Field_noptcont());
            _fields.Add(new DataDictionaryAssistantField(@"notgrpid", @"Notification Group", @"Notification Group", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"notownch", @"Notify Own Changes", @"Notify Own Changes", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"notuser", @"Notify User", @"Notify User", FieldDataTypes.logical));
            // operaid, labelled "Ledger Contact", is typed currency, while operanetid and ownerid
            // next to it use uinteger.
            _fields.Add(new DataDictionaryAssistantField(@"operaid", @"Ledger Contact", @"Ledger Contact", FieldDataTypes.currency));
            _fields.Add(new DataDictionaryAssistantField(@"operanetid", @"OperaNet User ID", @"OperaNet User ID", FieldDataTypes.uinteger));
            _fields.Add(new DataDictionaryAssistantField(@"outofhours", @"Work Out Of Hours", @"Work Out Of Hours", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"ovrdiary", @"Override Diary", @"Override Diary", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField(@"ownerid", @"Owner ID", @"Owner ID", FieldDataTypes.uinteger));
            _fields.Add(new DataDictionaryAssistantField(@"peopleprof", @"People Profile", @"People Profile", FieldDataTypes.character));
            // phone1 to phone7 are character fields whose labels line up one for one with the
            // lallphone flags above, from "Business Telephone" through "Other Fax".
            _fields.Add(new DataDictionaryAssistantField(@"phone1", @"Business Telephone", @"Business Telephone", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"phone2", @"Direct Line", @"Direct Line", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"phone3", @"Assistant Telephone", @"Assistant Telephone", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"phone4", @"Home Telephone", @"Home Telephone", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"phone5", @"Home Fax", @"Home Fax", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"phone6", @"Other Telephone", @"Other Telephone", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"phone7", @"Other Fax", @"Other Fax", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"postcode", @"Post Code ", @"Post Code ", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"salutation", @"Salutation", @"Salutation", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"site_name", @"Site Name", @"Site Name", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"skillmemo", @"Skills", @"Skills", FieldDataTypes.memo));
            // state is the only entry in this list typed FieldDataTypes.name. Every other column
            // uses character, uinteger, logical, currency, date, datetime or memo.
            _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.name));
            _fields.Add(new DataDictionaryAssistantField(@"supplier", @"Account Ref, [PL]", @"Account Ref, [PL]", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"title", @"Title", @"Title", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"username", @"User Name", @"User Name", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField(@"website", @"Web Site ", @"Web Site ", FieldDataTypes.character));
            // wn_ref is the last entry in string order, so a caller reading Fields in sequence
            // gets it last.
            _fields.Add(new DataDictionaryAssistantField(@"wn_ref", @"HR Reference", @"HR Reference", FieldDataTypes.character));
        }
        /// <summary>
        /// Creates the noptcont field and attaches three shortlist values in the order 1, 2, 3
        /// before returning it to InitialiseFieldList. Each value passes a code string, an
        /// identifier and two labels. For example, code "2" is paired with OrderContact and the
        /// label "Order Contact". Each call builds a new field with its own shortlist, so entries
        /// added here do not leak between instances.
        /// </summary>
        private DataDictionaryAssistantField Field_noptcont()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField(@"noptcont", @"Contact Option", @"Contact Option", FieldDataTypes.currency);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "AccountsContact", "Accounts Contact", "Accounts Contact"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "OrderContact", "Order Contact", "Order Contact"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "OtherContact", "Other Contact", "Other Contact"));
            return result;
        }
    }
}
