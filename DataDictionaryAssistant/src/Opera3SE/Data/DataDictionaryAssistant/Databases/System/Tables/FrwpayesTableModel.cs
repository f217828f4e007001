/*
 * Represents the frwpayes table as a constant in-memory description made of a table name, a
 * caption, two availability flags set to false, seven column definitions and a list of joins. A
 * parent database is stored once through the constructor. Joins are added afterwards with AddJoin.
 * The field list is built lazily on the first Fields read. ParentJoins and ChildJoins are derived
 * views, recomputed on each call by filtering the join list for joins where this instance is the
 * child or the parent.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class FrwpayesTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Remains null until Fields is first read, and after that the one list is reused.
        /// </summary>
        private global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database =
            null;

        /// <summary>
        /// Initialised empty so every join property returns an empty collection before any join is
        /// added.
        /// </summary>
        private global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            _joins =
                new global::System.Collections.Generic
                    .List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        internal FrwpayesTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds without checking for null or duplicates, so the same join added twice is listed
        /// twice.
        /// </summary>
        internal void AddJoin(
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// As an explicit interface member, this is reachable only through an IDataDictionaryTable
        /// reference.
        /// </summary>
        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the backing list directly, so later AddJoin calls are visible to anyone already
        /// holding it.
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
            get { return @"Scottish PAYE Rates"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return @"frwpayes"; }
        }

        /// <summary>
        /// Constant false for every instance, as is the reporting flag after it.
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

                // A new read-only wrapper over the live list is returned on every call, so callers
                // cannot add or remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            // Filters by reference equality with this instance on ChildTable. For example, given
            // join A with ChildTable equal to this and join B with ParentTable equal to this, the
            // result is only A. ToList takes a copy, so the returned collection does not reflect
            // joins added afterwards.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            // For the same example this gives only B. A join with this table on both sides shows
            // up in both views, and a join with it on neither side shows up only in Joins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Creates a new list filled in a fixed order, which Fields exposes as is.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new global::System.Collections.Generic.List
                <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();

            // Every field is given the column name, the same label twice, and a FieldDataTypes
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

            // state is the single Binary column, while id before it is a String.
            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"state", @"State", @"State",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Binary));

            // The three trailing we_ columns are Numeric, which makes seven fields altogether.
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
