/*
 * Describes the ssale table of the company database as data dictionary metadata: its module,
 * caption, table name, availability flags, fields and joins. The owning database is fixed at
 * construction. Joins are supplied afterwards through AddJoin, so the join properties reflect
 * whatever has been added by the time they are read. Field definitions are built once, on the
 * first read of Fields, and cached for later reads. Two columns carry shortlists that pair stored
 * codes with captions.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;

    using CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Core;

    public class SsaleTableModel : IDataDictionaryTable
    {
        internal SsaleTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Joins are stored without duplicate or null checks. One list holds both directions, and
        /// ParentJoins and ChildJoins split it by comparing each join's ChildTable or ParentTable
        /// with this instance.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Hands out the underlying list itself, so joins added later are visible through it.
        /// ParentJoins and ChildJoins instead return a filtered copy taken at the time of the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module => "Sales Ledger";
        string IDataDictionaryTable.ModuleShortCode => "S";
        string IDataDictionaryTable.Caption => "Sales Codes";
        string IDataDictionaryTable.TableName => "ssale";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is created only on the first access; every later call reuses it and
                // wraps it in a fresh read-only view.
                if(_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// A join counts as a parent join when this table is its child side. The comparison is by
        /// reference, because == on interface types cannot be overloaded.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
        #endregion

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            #region Table Fields
			// Fields are added in alphabetical order of column name, and Fields exposes them in
			// that same order.
			_fields.Add(new DataDictionaryAssistantField("datecreated",	"Date created",	"Date created",	FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("ss_acode", "Sales Code", "Sales Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ss_adesc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(Field_ss_costind());
			_fields.Add(new DataDictionaryAssistantField("ss_nominal", "NL Account", "NL Account", FieldDataTypes.String));
			_fields.Add(Field_ss_qtyind());
			_fields.Add(new DataDictionaryAssistantField("ss_vatcode", "VAT Code", "VAT Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
			#endregion
        }

		#region Field Shortlist Generators
		/// <summary>
		/// Builds ss_costind together with its shortlist. An empty stored string and "N" each get
		/// an entry captioned No, alongside "Y" for Yes.
		/// </summary>
		private DataDictionaryAssistantField Field_ss_costind()
		{
			DataDictionaryAssistantField ret = new DataDictionaryAssistantField("ss_costind", "Cst Indicator", "Cst Indicator", FieldDataTypes.String);
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No",	"No"));
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
			return ret;
		}

		/// <summary>
		/// Attaches the same three-entry shortlist as Field_ss_costind to ss_qtyind, so an empty
		/// value and "N" both show as No.
		/// </summary>
		private DataDictionaryAssistantField Field_ss_qtyind()
		{
			DataDictionaryAssistantField ret = new DataDictionaryAssistantField("ss_qtyind", "Qty Indicator", "Qty Indicator", FieldDataTypes.String);
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No",	"No"));
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
			return ret;
		}

		#endregion //Field Shortlist Generators

		#region Private Members
		/// <summary>
		/// Null until the first read of Fields triggers InitialiseFieldList.
		/// </summary>
		private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion

    }
}
