/*
 * Describes one table, seqrepm, to the data dictionary. It supplies fixed metadata, a field list
 * built on first use, and joins that other code registers through AddJoin. Fields are created once
 * per instance when Fields is first read, and then cached. Joins are stored in a single list.
 * ParentJoins and ChildJoins filter that list on each read by comparing the join's table
 * references with this instance, so joins must be added before those views are read to appear in
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Instances are created through the internal constructor and receive joins through AddJoin.
    /// Most members are explicit interface implementations, so they are reachable only through an
    /// IDataDictionaryTable reference; Fields is the exception.
    /// </summary>
    public class SeqrepmTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; null is the signal that the list has not been
        /// built yet.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initializer is always overwritten by the constructor, which stores whatever it
        /// is given without checking it.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added, in whichever direction, and feeds Joins, ParentJoins and
        /// ChildJoins alike.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Only code in the same assembly can create this model and hand it its parent database.
        /// </summary>
        internal SeqrepmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in whichever filtered view it matches.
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
		/// Returns the stored list itself rather than a copy, so joins added later also appear in a
		/// collection handed out earlier.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

		/// <summary>
		/// These values are constants, identical for every instance.
		/// </summary>
		string IDataDictionaryTable.Module { get { return "System"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "Y"; } }
		string IDataDictionaryTable.Caption { get { return "Report Manager"; } }
		string IDataDictionaryTable.TableName { get { return "seqrepm"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
		
		/// <summary>
		/// Public, unlike the other members, so it can be read without casting to the interface.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the list. Later reads reuse it, so the 21 field objects
                // are created only once per instance.
                if (_fields == null)
                    InitialiseFieldList();
                // Each call wraps the same cached list in a fresh read-only view.
                return _fields.AsReadOnly();
            }
        }

		/// <summary>
		/// Returns joins in which this table is the child, meaning the joins that lead up to a
		/// parent table.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // The == on interface-typed operands compares references, so only this exact
                // instance matches. ToList takes a snapshot, and joins added afterwards do not
                // appear in a collection already returned.
                return _joins.Where(j => j.ChildTable == this)
                    .ToList().AsReadOnly();
            }
        }

		/// <summary>
		/// Mirror of ParentJoins: a join whose ParentTable is this instance lands here. A join with
		/// this instance on both sides appears in both views. A join naming neither side appears in
		/// neither view, although Joins still lists it.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this)
                    .ToList().AsReadOnly();
            }
        }


        /// <summary>
        /// Builds a new list, and the order of the Add calls is the order Fields exposes. Fields
        /// without shortlists are built inline, while the two that carry shortlists come from
        /// helper methods placed at their positions in the sequence.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Each inline field uses the same text for both its short and long caption.
            _fields.Add(new DataDictionaryAssistantField(fieldName: "datecreated",
                                                         shortCaption: "Date created",
                                                         longCaption: "Date created",
                                                         dataType: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "datemodified",
                                                         shortCaption: "Date modified",
                                                         longCaption: "Date modified",
                                                         dataType: FieldDataTypes.Date));
            // The only field typed as an identifier.
            _fields.Add(new DataDictionaryAssistantField(fieldName: "id",
                                                         shortCaption: "Unique ID",
                                                         longCaption: "Unique ID",
                                                         dataType: FieldDataTypes.Identifier));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_basenam",
                                                         shortCaption: "Main Table Name",
                                                         longCaption: "Main Table Name",
                                                         dataType: FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_basetab",
                                                         shortCaption: "Main Database",
                                                         longCaption: "Main Database",
                                                         dataType: FieldDataTypes.String));
            // Memo-typed fields hold free-length text, such as the control, SQL and behaviour
            // data.
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_control",
                                                         shortCaption: "Sequence Control",
                                                         longCaption: "Sequence Control",
                                                         dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_delete",
                                                         shortCaption: "Show Deleted Records",
                                                         longCaption: "Show Deleted Records",
                                                         dataType: FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_desc",
                                                         shortCaption: "Report Description",
                                                         longCaption: "Report Description",
                                                         dataType: FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_fields",
                                                         shortCaption: "Field Descriptors",
                                                         longCaption: "Field Descriptors",
                                                         dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_file",
                                                         shortCaption: "Report Name",
                                                         longCaption: "Report Name",
                                                         dataType: FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_filter",
                                                         shortCaption: "Filter Control",
                                                         longCaption: "Filter Control",
                                                         dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_hotkey",
                                                         shortCaption: "Hot Key",
                                                         longCaption: "Hot Key",
                                                         dataType: FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_module",
                                                         shortCaption: "Module",
                                                         longCaption: "Module",
                                                         dataType: FieldDataTypes.String));
            // Built by a helper because it carries shortlist values.
            _fields.Add(Field_rp_orient());
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_output",
                                                         shortCaption: "Output Control",
                                                         longCaption: "Output Control",
                                                         dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_sql",
                                                         shortCaption: "SQL",
                                                         longCaption: "SQL",
                                                         dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_templt",
                                                         shortCaption: "Report Template",
                                                         longCaption: "Report Template",
                                                         dataType: FieldDataTypes.String));
            // Also built by a helper, for the same reason as rp_orient.
            _fields.Add(Field_rp_type());
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_user",
                                                         shortCaption: "Report Behaviour",
                                                         longCaption: "Report Behaviour",
                                                         dataType: FieldDataTypes.Memo));
            // Numeric like rp_orient and rp_type, but no shortlist values are attached.
            _fields.Add(new DataDictionaryAssistantField(fieldName: "rp_xlsopt",
                                                         shortCaption: "Excel Report Option",
                                                         longCaption: "Excel Report Option",
                                                         dataType: FieldDataTypes.Numeric));
            // Typed as an enumeration, yet no shortlist values are added for it here.
            _fields.Add(new DataDictionaryAssistantField(fieldName: "state",
                                                         shortCaption: "State",
                                                         longCaption: "State",
                                                         dataType: FieldDataTypes.Enumeration));
        }



        /// <summary>
        /// Creates a new numeric field on each call and attaches two allowed values before
        /// returning it. It is called only from InitialiseFieldList, so it runs once per instance.
        /// </summary>
        private DataDictionaryAssistantField Field_rp_orient()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField(fieldName: "rp_orient",
                                                                                  shortCaption: "Orientation",
                                                                                  longCaption: "Orientation",
                                                                                  dataType: FieldDataTypes.Numeric);

            // Shortlist values are passed as strings, "1" and "2", even though the field's data
            // type is numeric. Each value repeats one text for its short description, long
            // description and display value.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "1",
                                                                                  shortDesc: "Protrait",
                                                                                  longDesc: "Protrait",
                                                                                  displayValue: "Protrait"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "2",
                                                                                  shortDesc: "Landscape",
                                                                                  longDesc: "Landscape",
                                                                                  displayValue: "Landscape"));

            return field;
        }

        /// <summary>
        /// Same pattern as Field_rp_orient: a new numeric field whose shortlist maps "1" to List
        /// and "2" to Summary.
        /// </summary>
        private DataDictionaryAssistantField Field_rp_type()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField(fieldName: "rp_type",
                                                                                  shortCaption: "Report Type",
                                                                                  longCaption: "Report Type",
                                                                                  dataType: FieldDataTypes.Numeric);

            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "1",
                                                                                  shortDesc: "List",
                                                                                  longDesc: "List",
                                                                                  displayValue: "List"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(value: "2",
                                                                                  shortDesc: "Summary",
                                                                                  longDesc: "Summary",
                                                                                  displayValue: "Summary"));

            // The caller adds this field to the list between rp_templt and rp_user.
            return field;
        }
    }
}
