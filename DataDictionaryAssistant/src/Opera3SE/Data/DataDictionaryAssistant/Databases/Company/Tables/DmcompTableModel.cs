/*
 * Describes the dmcomp table as a data dictionary entry, using fixed metadata, a join list and a
 * field list. The owning code builds the table with its parent database and then feeds joins in
 * through AddJoin. The field list is only built on the first read of Fields. ParentJoins and
 * ChildJoins filter the one join list by whether this instance is the child or the parent side of
 * each join. Joins can be added at any time, and later reads of the join properties reflect them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they can only be reached through an
    /// IDataDictionaryTable reference; Fields is the only public property callable on the class
    /// type itself.
    /// </summary>
    public class DmcompTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, and InitialiseFieldList is the only code that
        /// assigns it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initializer is always overwritten by the constructor, which stores whatever
        /// database it was given without checking it.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created eagerly, so Joins, ParentJoins and ChildJoins return an empty collection rather
        /// than null before any AddJoin call.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		/// <summary>
		/// Internal, so only code in the same assembly can create the table; a null parentDatabase
		/// is accepted and later returned as is by Database.
		/// </summary>
		internal DmcompTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
		
		/// <summary>
		/// No null or duplicate check: adding the same join twice makes it appear twice in Joins
		/// and in whichever filtered list matches it.
		/// </summary>
		internal void AddJoin(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
		{
		    _joins.Add(join);
		}
	
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Returns the backing list itself rather than a snapshot, so a caller holding this
		/// collection sees joins added later through AddJoin.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		/// <summary>
		/// Module, ModuleShortCode, Caption and TableName are constants, so every instance reports
		/// the same values whatever database it belongs to.
		/// </summary>
		string IDataDictionaryTable.Module { get { return "Sales Pipeline Management"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "X"; } }
        string IDataDictionaryTable.Caption { get { return "Company Details"; } }
        string IDataDictionaryTable.TableName { get { return "dmcomp"; } }
        /// <summary>
        /// Both availability flags are hard-coded true for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
                
        /// <summary>
        /// The field list is built lazily and then reused. Each read returns a new read-only
        /// wrapper over the same list, so the field order is the order InitialiseFieldList adds
        /// them.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first read finds _fields null; later reads skip the rebuild and reuse
                // the already populated list.
                if(_fields == null)
                    InitialiseFieldList();
                
                return _fields.AsReadOnly();
            }
        }
		/// <summary>
		/// The join is matched with == on an interface type, which compares references, so only
		/// joins whose ChildTable is this very instance are kept. Each call builds a new list, so
		/// unlike Joins the result is a snapshot. For example, a join whose ParentTable is another
		/// table and whose ChildTable is this one appears here and not in ChildJoins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get{ return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Mirror of ParentJoins: this keeps joins whose ParentTable is this instance. A join with
        /// this instance on both sides would appear in both lists.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// Builds the 86 field definitions in ordinal order of the first argument. That is why
        /// cudf10 sits between cudf1 and cudf2, and lsearch10 to lsearch19 sit between lsearch1 and
        /// lsearch2. A new entry keeps the list sorted only if it is inserted where it falls in
        /// that order, and nothing here enforces it.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Starts from a fresh list; the Fields getter calls this only while _fields is null,
            // so entries are not added twice.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("address1", "Address Line 1", "Address1", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("address2", "Address Line 2", "Address2", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("address3", "Address Line 3", "Address3", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("address4", "Address Line 4", "Address4", FieldDataTypes.Character));
            // changedon and createdon use DateAndTime, while datecreated and datemodified further
            // down use Date, so code reading these columns must expect both kinds.
            _fields.Add(new DataDictionaryAssistantField("changedon", "Last Changed", "Last Changed", FieldDataTypes.DateAndTime));
            _fields.Add(new DataDictionaryAssistantField("charge", "Default Employee Hourly Charge", "Default Employee Hourly Charge", FieldDataTypes.DecimalPlaces));
            _fields.Add(new DataDictionaryAssistantField("comm1", "Comment1", "Comment1", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("comm2", "Comment2", "Comment2", FieldDataTypes.Character));
            // The third string is sometimes shorter than the second, as here where "Company Name"
            // becomes "Name", so code must not assume the two strings match.
            _fields.Add(new DataDictionaryAssistantField("comp_name", "Company Name", "Name", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("comp_no", "Company Reference", "Reference", FieldDataTypes.Character));
            // compid is one of five DatabaseRowReference fields, along with createdid, id, ownerid
            // and resellerid.
            _fields.Add(new DataDictionaryAssistantField("compid", "Company ID", "Company ID", FieldDataTypes.DatabaseRowReference));
            // compnotes and histtext are the only Blob fields in the list.
            _fields.Add(new DataDictionaryAssistantField("compnotes", "Company Notes", "Company Notes", FieldDataTypes.Blob));
            _fields.Add(new DataDictionaryAssistantField("comptype", "Company Type", "Company Type", FieldDataTypes.Character));
            // cost shortens its third string to "Hourly Cost", while the matching charge entry
            // repeats its second string in full.
            _fields.Add(new DataDictionaryAssistantField("cost", "Default Employee Hourly Cost", "Hourly Cost", FieldDataTypes.DecimalPlaces));
            _fields.Add(new DataDictionaryAssistantField("country", "Country", "Country", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("createdid", "Created By", "Created By", FieldDataTypes.DatabaseRowReference));
            _fields.Add(new DataDictionaryAssistantField("createdon", "Created On", "Created On", FieldDataTypes.DateAndTime));
            _fields.Add(new DataDictionaryAssistantField("cudf1", "User Field 1", "User Field 1", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf10", "User Field 10", "User Field 10", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf2", "User Field 2", "User Field 2", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf3", "User Field 3", "User Field 3", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf4", "User Field 4", "User Field 4", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf5", "User Field 5", "User Field 5", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf6", "User Field 6", "User Field 6", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf7", "User Field 7", "User Field 7", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf8", "User Field 8", "User Field 8", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("cudf9", "User Field 9", "User Field 9", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("currency", "Currency", "Currency", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("customer", "Account Ref. [SL]", "Account Ref. [SL]", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("dm_analsys", "Sales Analysis Code", "Sales Analysis Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_custype", "Customer Type", "Customer Type", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_desp", "Despatch Method", "Despatch Method", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_region", "Region", "Region", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_route", "Route", "Route", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("dm_terrtry", "Territory", "Territory", FieldDataTypes.Character));
            // dormant is the first of the Logical fields; vatreg, poreq and the lsearch entries
            // share this type.
            _fields.Add(new DataDictionaryAssistantField("dormant", "Dormant Flag", "Dormant", FieldDataTypes.Logical));
            // dp_code repeats its column name in both text strings instead of a readable caption.
            _fields.Add(new DataDictionaryAssistantField("dp_code", "dp_code", "dp_code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("email", "Email Address", "Email Address", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("fax", "Fax", "Fax", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("histtext", "History", "History", FieldDataTypes.Blob));
            _fields.Add(new DataDictionaryAssistantField("hourcharge", "Default Hourly Charge", "Default Hourly Charge", FieldDataTypes.DecimalPlaces));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.DatabaseRowReference));
            _fields.Add(new DataDictionaryAssistantField("ind_cat", "Industry Category", "Industry Category", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("isprivate", "Private Account", "Private Account", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lkeyaccnt", "Key Account", "Key Account", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lreseller", "Agent or Reseller?", "Agent/Reseller?", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch1", "User Defined Search Field 1", "Search Field 1", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch10", "User Defined Search Field 10", "Search Field 10", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch11", "User Defined Search Field 11", "Search Field 11", FieldDataTypes.Logical));
            // lsearch12 and lsearch15 to lsearch20 repeat "User Defined Search Field N" in the
            // third string, while the other lsearch entries shorten it to "Search Field N". Code
            // reading the third string will see both forms.
            _fields.Add(new DataDictionaryAssistantField("lsearch12", "User Defined Search Field 12", "User Defined Search Field 12", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch13", "User Defined Search Field 13", "Search Field 13", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch14", "User Defined Search Field 14", "Search Field 14", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch15", "User Defined Search Field 15", "User Defined Search Field 15", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch16", "User Defined Search Field 16", "User Defined Search Field 16", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch17", "User Defined Search Field 17", "User Defined Search Field 17", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch18", "User Defined Search Field 18", "User Defined Search Field 18", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch19", "User Defined Search Field 19", "User Defined Search Field 19", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch2", "User Defined Search Field 2", "Search Field 2", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch20", "User Defined Search Field 20", "User Defined Search Field 20", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch3", "User Defined Search Field 3", "Search Field 3", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch4", "User Defined Search Field 4", "Search Field 4", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch5", "User Defined Search Field 5", "Search Field 5", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch6", "User Defined Search Field 6", "Search Field 6", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch7", "User Defined Search Field 7", "Search Field 7", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch8", "User Defined Search Field 8", "Search Field 8", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lsearch9", "User Defined Search Field 9", "Search Field 9", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("oth_cat", "Company Category", "Company Category", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("othercomp", "Account Ref. [Other]", "Account Ref. [Other]", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("ownerid", "Owned By", "Owned By", FieldDataTypes.DatabaseRowReference));
            _fields.Add(new DataDictionaryAssistantField("poreq", "Helpdesk PO Required", "Helpdesk PO Required", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("postcode", "Post Code", "Post Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("price_list", "Price List", "Price List", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("priorty", "Billing Priority", "Billing Priority", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("referred", "Referral Method", "Referral Method", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("resellerid", "Reseller / Agent", "Reseller / Agent", FieldDataTypes.DatabaseRowReference));
            _fields.Add(new DataDictionaryAssistantField("servarea", "Service Area", "Service Area", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("site_name", "Site Name", "Site Name", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("slaprofile", "SLA Profile", "SLA Profile", FieldDataTypes.Character));
            // state is the only field declared as Integer.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("supplier", "Account Ref. [PL]", "Account Ref. [PL]", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("telephone", "Telephone", "Telephone", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("vatreg", "VAT Registered", "VAT Registered", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("warehouse", "Default Warehouse Code", "Default Warehouse Code", FieldDataTypes.Character));
            // website is the last entry in ordinal order; a field added below it must still sort
            // after it to keep the list ordered.
            _fields.Add(new DataDictionaryAssistantField("website", "Web Site", "Web Site", FieldDataTypes.Character));
        } 
    }
}
