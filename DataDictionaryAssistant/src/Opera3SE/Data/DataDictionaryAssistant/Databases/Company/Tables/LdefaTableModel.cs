/*
 * Describes the company-database table ldefa to the data dictionary: its name, caption and module,
 * its column descriptors, and the joins it takes part in. The constructor stores the owning
 * database, and AddJoin, reachable only from the same assembly, fills a single join list. Reading
 * ParentJoins or ChildJoins filters that list by which side of each join is this instance. The
 * column descriptors are created on the first read of Fields and kept for every read after that.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables {
    /// <summary>
    /// Apart from Fields, the interface members are implemented explicitly, so code holding an
    /// LdefaTableModel reference must cast to IDataDictionaryTable to read them.
    /// </summary>
    public class LdefaTableModel : IDataDictionaryTable {
        #region Private Members

        /// <summary>
        /// Set only in the constructor; the Database property hands it back without any check.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Null means the columns have not been built yet; Fields uses that as its signal to call
        /// InitialiseFieldList.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Created empty at construction, so Joins, ParentJoins and ChildJoins return empty
        /// collections rather than null until AddJoin is called.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion Private Members
        #region Constructors

        /// <summary>
        /// The unnamed constructor for the LdefaTableModel class
        /// </summary>
        /// <param name="parentDatabase">The database to which this LdefaTableModel belongs.</param>
        internal LdefaTableModel (IDataDictionaryDatabase parentDatabase) {
            _database = parentDatabase;
        }

        #endregion Constructors

        /// <summary>
        /// No filtering or duplicate check: any join passed in is kept, even one that does not name
        /// this table on either side. Such a join is counted in Joins but left out of both filtered
        /// views.
        /// </summary>
        internal void AddJoin (IDataDictionaryJoin join) {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database {
            get {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins {
            get {
                // The list is returned directly rather than copied, so later AddJoin calls change
                // what an earlier caller sees.
                return _joins;
            }
        }

        string IDataDictionaryTable.Module {
            get {
                return "Edition";
            }
        }
        string IDataDictionaryTable.ModuleShortCode {
            get {
                return "9";
            }
        }
        string IDataDictionaryTable.Caption {
            get {
                return "EDI Field Defaults";
            }
        }
        string IDataDictionaryTable.TableName {
            get {
                return "ldefa";
            }
        }
        bool IDataDictionaryTable.IsAvailableInXRL {
            get {
                return false;
            }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices {
            get {
                return false;
            }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields {
            get {
                // Lazy build. For example, the first read finds _fields null and builds the
                // descriptors. A second read skips the build and wraps the same list again.
                if (_fields == null)
                    InitialiseFieldList();

                // The wrapper reads through to _fields, so it reflects that list rather than a
                // copy.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
            get {
                // Example: with join A (parent this, child X) and join B (parent X, child this),
                // this returns only B and ChildJoins returns only A. Matching is by reference on
                // the join's ChildTable, and the result is a new list on each read.
                return _joins.Where((j) => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
            get {
                // Same filtering as ParentJoins but on ParentTable, so it yields the joins in
                // which this table is the parent.
                return _joins.Where((j) => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion IDataDictionaryTable Members
        #region Private Methods

        /// <summary>
        /// Assigns a new list before adding, so it always starts from empty. Descriptors are added
        /// in alphabetical order of column name, and that is the order Fields returns. Each entry
        /// passes identical text for its two descriptive arguments.
        /// </summary>
        private void InitialiseFieldList () {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Autoinc));
            _fields.Add(new DataDictionaryAssistantField("lf_account", "Account Code", "Account Code", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lf_default", "Default Value", "Default Value", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lf_element", "Field Name", "Field Name", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lf_falias", "Edition Level Alias", "Edition Level Alias", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("lf_fname", "Edition Field Name", "Edition Field Name", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lf_force", "Force Entry", "Force Entry", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("lf_level", "Level No", "Level No", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("lf_memo", "Advanced Default", "Advanced Default", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("lf_message", "Message Name", "Message Name", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lf_segment", "Segment", "Segment", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User Name", "Creation User Name", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.General));
        }
        #endregion Private Methods
    }
}
