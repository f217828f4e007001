/*
 * Describes the company database's "cline" table to the data dictionary, using fixed metadata plus
 * a field list and join lists. The parent database is taken at construction and handed back
 * unchanged. Joins are appended through AddJoin by code in the same assembly, then split by
 * direction each time they are read. The field list is built on the first read of Fields and
 * reused afterwards; one field carries a shortlist of allowed values, built by its own helper.
 * Apart from Fields, every member is an explicit interface implementation, so callers reach it
 * only through IDataDictionaryTable.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// One instance describes one table, and its join lists are only as complete as the AddJoin
    /// calls made on it.
    /// </summary>
    public class ClineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, when InitialiseFieldList fills it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initializer is always replaced in the constructor with whatever the caller
        /// passed, null included, since nothing is checked.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join touching this table, in both directions; ParentJoins and ChildJoins
        /// filter it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        
        /// <summary>
        /// Internal, so only code in this assembly can create the table and attach it to its
        /// database.
        /// </summary>
        internal ClineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check is made, so adding the same join twice makes it appear twice in Joins
        /// and in whichever filtered list matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the live list itself rather than a copy, so joins added after a caller took this
        /// reference still show up through it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }


        /// <summary>
        /// Module, short code, caption and table name are constants; TableName is the physical
        /// table name, while Caption is the display text.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Bill of Materials";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "B";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "W/Order Lines";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "cline";
            }
        }

        /// <summary>
        /// Both availability flags are fixed true, so the table is always offered to XRL and to
        /// Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Public as well as satisfying the interface, so code holding the concrete type can read
        /// fields without a cast.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first call builds the list; later calls skip this and reuse the same list,
                // so its contents and order stay fixed for the object's lifetime.
                if ( _fields == null ) InitialiseFieldList();
                // Each call returns a new read-only wrapper over the same underlying list, so
                // callers cannot add or remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            { 
                // Selects joins where this table is the child, meaning those leading up to a
                // parent table. The == on the interface type compares references, so a join only
                // matches if it holds this exact instance. A fresh list is built each read, so
                // later AddJoin calls are reflected.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins, selecting joins where this table is the parent. A join
                // naming this instance as both parent and child appears in both lists.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Adds 43 fields, sorted alphabetically by name. Fields exposes them in exactly this
        /// order. Most pass the same string as both caption and description.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("cy_alloqty", "Quantity Allocated", "Quantity Allocated", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_assembl", "Assembly Reference", "Assembly Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_assmmin", "Assembly Minimum", "Assembly Minimum", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_cmplqty", "Quantity Completed", "Quantity Completed", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_coquant", "Component Quantity", "Component Quantity", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_cvcoref", "Component Reference", "Component Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_cvrecno", "Assembly Structure Ref. No.", "Assembly Structure Ref. No.", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_cwcode", "Intended Warehouse", "Intended Warehouse", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_cxassm", "Works Order Assembly", "Works Order Assembly", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_cxref", "Works Order Reference", "Works Order Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_cxref2", "Reference", "Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_extend", "Extended Description", "Extended Description", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("cy_fromst", "Quantity From Stock", "Quantity From Stock", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_isassm", "Not used", "Not used", FieldDataTypes.Decision));
            _fields.Add(new DataDictionaryAssistantField("cy_issdate", "Date Issued", "Date Issued", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("cy_labour", "Labour Item", "Labour Item", FieldDataTypes.Decision));
            _fields.Add(new DataDictionaryAssistantField("cy_lineno", "Works Order Line Number", "Works Order Line Number", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_path", "Component Level", "Component Level", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cy_phassm", "Phantom Flag", "Phantom Flag", FieldDataTypes.Decision));
            _fields.Add(new DataDictionaryAssistantField("cy_price", "Price", "Price", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_reqdate", "Date Required", "Date Required", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("cy_reqqty", "Quantity Required", "Quantity Required", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_show", "Display Line", "Display Line", FieldDataTypes.Decision));
            _fields.Add(new DataDictionaryAssistantField("cy_stock", "Stock Item", "Stock Item", FieldDataTypes.Decision));
            // This field is the only one built by a helper, because it needs shortlist values
            // attached before it goes into the list. That keeps it in its alphabetical place
            // between cy_stock and cy_tomake.
            _fields.Add(Field_cy_subassm());
            _fields.Add(new DataDictionaryAssistantField("cy_tomake", "Quantity To Make", "Quantity To Make", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_toproce", "Quantity To Process", "Quantity To Process", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_value", "Value", "Value", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_wipqty", "Quantity WIP", "Quantity WIP", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cy_wipval", "Component WIP Value", "Component WIP Value", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }

        /// <summary>
        /// Creates the field and attaches its three allowed values, in the order Expandable,
        /// Expanded, Fixed.
        /// </summary>
        private DataDictionaryAssistantField Field_cy_subassm()
        {
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("cy_subassm", "Sub Assembly Flag", "Sub Assembly Flag", FieldDataTypes.Text);

            // Each shortlist value pairs a stored code with a display caption followed by two
            // further strings.
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("+", "Expandable", "expandable", "expandable"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("-", "Expanded", "expanded", "expanded"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Fixed", "fixed", "fixed"));    
            
            // Returns the field complete with its shortlist, so InitialiseFieldList needs no
            // further setup.
            return newField;
        }


    }
}
