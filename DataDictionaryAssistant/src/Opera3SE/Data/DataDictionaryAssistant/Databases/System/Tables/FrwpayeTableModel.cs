/*
 * Describes the frwpaye table as a fixed in-memory model made of a name, a caption, two
 * availability flags that are both false, seven column definitions and a join list. The parent
 * database is stored at construction, and joins are appended later through AddJoin. Fields builds
 * its column list on first read. ParentJoins and ChildJoins are not stored; each call filters the
 * single join list by which side of a join refers to this instance.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class FrwpayeTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, and the same list is reused after that.
        /// </summary>
        private global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database =
            null;

        /// <summary>
        /// Created empty so the join properties return empty collections before any AddJoin call.
        /// </summary>
        private global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            _joins =
                new global::System.Collections.Generic
                    .List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        internal FrwpayeTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no null or duplicate check, so adding one join twice makes it appear twice in
        /// Joins and in any filtered view it matches.
        /// </summary>
        internal void AddJoin(
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Explicit interface members like this one can be reached only through an
        /// IDataDictionaryTable reference.
        /// </summary>
        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the backing list itself, so a caller holding it also sees joins added
        /// afterwards.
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
            get { return @"PAYE Rates"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return @"frwpaye"; }
        }

        /// <summary>
        /// Both availability flags are the constant false for every instance.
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

                // AsReadOnly makes a new read-only wrapper over the live list on each call.
                return _fields.AsReadOnly();
            }
        }

        global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            // Compares each join against this instance by reference. For example, with join A
            // whose ChildTable is this and join B whose ParentTable is this, the result is only A.
            // ToList copies the matches, so later AddJoin calls do not change a collection already
            // returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        global::System.Collections.Generic.IReadOnlyCollection
        <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>
            Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            // In the example above this yields only B. A join naming this table on both sides
            // would appear in both views, and one naming it on neither side appears only in Joins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Builds a new list in a fixed order, and Fields exposes that order unchanged.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new global::System.Collections.Generic.List
                <Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();

            // Each field gets the column name, the same label twice, and a FieldDataTypes value.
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

            // state is the only Binary column, while id above is a String.
            _fields.Add(
                new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField(
                    @"state", @"State", @"State",
                    Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Binary));

            // The three we_ columns share the Numeric type, which brings the total to seven
            // fields.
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
