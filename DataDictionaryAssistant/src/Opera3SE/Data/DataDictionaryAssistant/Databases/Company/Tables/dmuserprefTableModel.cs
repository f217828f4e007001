/*
 * Describes the dmuserpref table of the company database as a data dictionary entry: fixed module,
 * caption, table name and availability flags, a column list, and the joins that link it to other
 * tables. The owning database is given at construction, and joins are added afterwards through
 * AddJoin, so the join views reflect whatever has been registered by the time they are read. The
 * column list is built only on the first read of Fields and is kept for the life of the instance.
 * Most members implement the interface explicitly, so they are reachable only through an
 * IDataDictionaryTable reference, while Fields is public.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Core;

    public class DmuserprefTableModel : IDataDictionaryTable
    {
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList then fills it once, and later reads
		/// reuse the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join registered for this table, whichever side it is on; ParentJoins and
		/// ChildJoins split it by comparing each join's ends with this instance.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #region IDataDictionaryTable
		/// <summary>
		/// Internal, so tables are created only inside this assembly; the parent database is stored
		/// as given, with no null check.
		/// </summary>
		internal DmuserprefTableModel(IDataDictionaryDatabase parentDatabase)
        {
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates, so adding the same join twice makes it appear
		/// twice in Joins, ParentJoins and ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
        {
			_joins.Add(join);
		}
		IDataDictionaryDatabase IDataDictionaryTable.Database
        {
			get { return _database; }
		}

		/// <summary>
		/// Hands back the live list itself rather than a copy, so joins added later through AddJoin
		/// show up in a collection already obtained.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
			get { return _joins; }
		}
		string IDataDictionaryTable.Module
        {
			get { return "Sales Pipeline Management"; }
		}
		string IDataDictionaryTable.ModuleShortCode
        {
			get { return "X"; }
		}
		string IDataDictionaryTable.Caption
        {
			get { return "CRM User Preferences"; }
		}
		string IDataDictionaryTable.TableName
        {
			get { return "dmuserpref"; }
		}
		bool IDataDictionaryTable.IsAvailableInXRL
        {
			get { return true; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices
        {
			get { return true; }
		}

		/// <summary>
		/// Builds the column list on first access; the returned wrapper is read-only but views the
		/// same list, so it is not a snapshot.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
        {
			get
			{
				if (_fields == null) { InitialiseFieldList(); }
				return _fields.AsReadOnly();
			}
		}
		/// <summary>
		/// Joins in which this table is the child, so the other end is its parent; ToList takes a
		/// snapshot, and joins added afterwards need a fresh read.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}
		/// <summary>
		/// The mirror of ParentJoins: joins where this table is the parent end, again as a snapshot
		/// taken at read time.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}
        #endregion

        /// <summary>
        /// Builds 26 columns in alphabetical order of column name, and this is the order callers
        /// see through Fields. Each entry passes the column name, the same text twice, and the data
        /// type.
        /// </summary>
        private void InitialiseFieldList()
        {
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("contid", "Contact Id", "Contact Id", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datedisp", "Default Date Display", "Default Date Display", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("dcurruser", "Default Views To My User", "Default Views To My User", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("defacttype", "Default Activity Type", "Default Activity Type", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("emailsig", "Email Signature", "Email Signature", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("fontname", "Default Font Name", "Default Font Name", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("fontsize", "Default Font Size", "Default Font Size", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("letttempl", "Quick Letter Template", "Quick Letter Template", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("nextquote", "Next Quotation Number", "Next Quotation Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefcomp", "Company Code Prefix", "Company Code Prefix", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefcompr", "Company Code Prefix Remote", "Company Code Prefix Remote", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefequip", "Equipment Code Prefix", "Equipment Code Prefix", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefhelp", "Helpdesk Code Prefix", "Helpdesk Code Prefix", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefhelppm", "Helpdesk PM Prefix", "Helpdesk PM Prefix", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefopp", "Opportunity Code Prefix", "Opportunity Code Prefix", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefoppr", "Opportunity Code Prefix Remote", "Opportunity Code Prefix Remote", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefquote", "Quote Code Prefix", "Quote Code Prefix", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("prefserv", "Contract Code Prefix", "Contract Code Prefix", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("schddisp", "Default Scheduler Display", "Default Scheduler Display", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("showlostop", "Show Lost Opportunities", "Show Lost Opportunities", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("showwonop", "Show Won Opportunities", "Show Won Opportunities", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
			_fields.Add(new DataDictionaryAssistantField("transact", "Transfer Activities To Outlook", "Transfer Activities To Outlook", FieldDataTypes.Boolean));
        }
    }
}
