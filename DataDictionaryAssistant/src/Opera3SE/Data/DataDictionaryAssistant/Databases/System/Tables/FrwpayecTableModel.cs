/*
 * Models the frwpayec table in memory with a constant table name and caption, both availability
 * flags false, a join list and seven column definitions. The constructor keeps a reference to the
 * owning database. AddJoin grows the join list after construction, and the column list is created
 * only when Fields is first read. The parent and child join views are computed on each call from
 * that one join list, depending on whether this instance is a join's parent or child table.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class FrwpayecTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Left null until the first read of Fields, which fills it once for the object's lifetime.
        /// </summary>
        private global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database =
            null;

        /// <summary>
        /// Starts as an empty list, so Joins, ParentJoins and ChildJoins are empty rather than
        /// failing before any join is added.
        /// </summary>
        private global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            _joins =
                new global::System.Collections.Generic
                    .List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        internal FrwpayecTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends as given, with no null or duplicate check, so a repeated join is listed once per
        /// call.
        /// </summary>
        internal void AddJoin(
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Explicitly implemented, so this is visible only through an IDataDictionaryTable
        /// reference.
        /// </summary>
        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Exposes the live backing list rather than a snapshot, so joins added later show up here
        /// too.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get { return @""; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.
            ModuleShortCode
        {
            get { return @""; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get { return @"Welsh PAYE rate"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return @"frwpayec"; }
        }

        /// <summary>
        /// Hard-coded to false, like the reporting flag below.
        /// </summary>
        bool
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.
            IsAvailableInXRL
        {
            get { return false; }
        }

        bool
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.
            IsAvailableInReportingServices
        {
            get { return false; }
        }

        public global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // Each call wraps the live list in a fresh read-only view, so callers cannot add
                // or remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            // Matches by reference on ChildTable. For example, if the list holds join A with
            // ChildTable equal to this and join B with ParentTable equal to this, only A is
            // returned. The matches are copied by ToList, so a returned collection does not grow
            // when AddJoin runs later.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            // Returns only B for the example above. A join that has this table as both parent and
            // child appears in both views, while one with neither appears only in Joins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Creates the list anew and adds columns in a fixed order that Fields then exposes
        /// unchanged.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new global::System.Collections.Generic.List
                <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();

            // The arguments are the column name, the same label text twice, and a FieldDataTypes
            // value.
            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"datecreated", @"Date created", @"Date created",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));

            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"datemodified", @"Date modified", @"Date modified",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));

            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"id", @"Id", @"Id",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));

            // state is typed Binary, the only such column here, while id above is a String.
            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"state", @"State", @"State",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Binary));

            // The three we_ columns at the end are all Numeric, for seven fields in total.
            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"we_cmbw", @"We_cmbw", @"We_cmbw",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));

            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"we_intx", @"We_intx", @"We_intx",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));

            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"we_number", @"We_number", @"We_number",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
        }
    }
}
