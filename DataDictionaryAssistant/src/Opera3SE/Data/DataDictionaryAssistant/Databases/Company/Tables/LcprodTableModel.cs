/*
 * Describes the company-database table lcprod to the data dictionary. It holds fixed metadata such
 * as the table name, caption and module, a column list built on demand, and the joins that link
 * lcprod to other tables. The owning database comes in through the constructor and is handed back
 * unchanged. Joins are added one at a time through AddJoin by code in the same assembly. The
 * parent and child views are filtered from that single join list each time they are read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables {
    /// <summary>
    /// Most members implement IDataDictionaryTable explicitly, so they can only be reached through
    /// an interface reference; Fields is public and can also be read directly from the class.
    /// </summary>
    public class LcprodTableModel : IDataDictionaryTable {
        #region Private Members

        /// <summary>
        /// Assigned once by the constructor and returned as-is by Database, so whatever was passed
        /// in, null included, is what callers get back.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it and every later
        /// read reuses it.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Every join registered through AddJoin, in the order registered, whichever side of the
        /// join this table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion Private Members
        #region Constructors

        /// <summary>
        /// The unnamed constructor for the LcprodTableModel class
        /// </summary>
        /// <param name="parentDatabase">The database to which this LcprodTableModel belongs.</param>
        internal LcprodTableModel (IDataDictionaryDatabase parentDatabase) {
            _database = parentDatabase;
        }

        #endregion Constructors

        /// <summary>
        /// Appends without looking for duplicates, so registering the same join twice makes it
        /// appear twice in Joins and in whichever filtered view matches it.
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
                // Returns the backing list itself, typed as read-only, so joins added later
                // through AddJoin also show up through a reference obtained earlier.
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
                return "Customer Products";
            }
        }
        string IDataDictionaryTable.TableName {
            get {
                return "lcprod";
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
                // On the first read the descriptors are built; later reads find _fields already
                // set and go straight to the return.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the existing list rather than copying it, so each read gets a
                // new wrapper over the same descriptor objects.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
            get {
                // Keeps joins whose child side is this instance, compared by reference, and copies
                // them into a new list on every read. A join with this table on both sides appears
                // here and in ChildJoins; one with this table on neither side appears in neither.
                return _joins.Where((j) => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
            get {
                // Mirror of ParentJoins: keeps joins whose parent side is this instance, again as
                // a fresh copy per read.
                return _joins.Where((j) => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion IDataDictionaryTable Members
        #region Private Methods

        /// <summary>
        /// Creates the column descriptors in alphabetical order of column name, passing the same
        /// text for both descriptive arguments; Fields exposes them in this order.
        /// </summary>
        private void InitialiseFieldList () {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Autoinc));
            _fields.Add(new DataDictionaryAssistantField("lc_barcode", "Cust. Bar Code", "Cust. Bar Code", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lc_cnref", "Stock Reference", "Stock Reference", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lc_cswhar", "Default Stk. Whse.", "Default Stk. Whse.", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lc_cusref", "Cust. Product Ref.", "Cust. Product Ref.", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lc_desc", "Cust. Product Desc", "Cust. Product Desc", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lc_pacsize", "Customer Pack Size", "Customer Pack Size", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("lc_prodref", "Product Ref.", "Product Ref.", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("lc_snacct", "Cust. Account", "Cust. Account", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Amended", "Date Amended", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Amended", "Time Amended", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Amended", "User Amended", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.General));
        }
        #endregion Private Methods
    }
}
