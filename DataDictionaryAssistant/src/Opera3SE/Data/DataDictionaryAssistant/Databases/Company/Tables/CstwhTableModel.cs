/*
 * Describes one stock-per-warehouse table to the data dictionary. Fixed strings give its module,
 * short code, caption and physical name, and two flags mark it as available to XRL and to
 * Reporting Services. Its column list is built lazily on the first read of Fields and then kept
 * for the life of the object. Joins are pushed in from outside through AddJoin after construction.
 * The parent and child join views are filtered from that one shared list on every read, so they
 * only show joins added before the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Apart from Fields and the two internal methods, every member is an explicit interface
    /// implementation, so it can only be reached through an IDataDictionaryTable reference, not
    /// through a CstwhTableModel variable.
    /// </summary>
    public class CstwhTableModel : IDataDictionaryTable
    {

        /// <summary>
        /// Null until the first Fields read; InitialiseFieldList fills it once and later reads
        /// reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;                                                                                                                                                                                                                                  


        /// <summary>
        /// Set only by the constructor and handed back unchanged by Database; no null check is
        /// made, so a null parent is stored and returned as is.
        /// </summary>
        private IDataDictionaryDatabase _database = null;                                                                                                                                                                                                                            


        /// <summary>
        /// Starts empty and only grows through AddJoin; the same list backs Joins, ParentJoins and
        /// ChildJoins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();                                                                                                                                                                                                  


        /// <summary>
        /// Internal, so instances can only be created inside this assembly, by code that supplies
        /// the owning database.
        /// </summary>
        internal CstwhTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        

        /// <summary>
        /// Appends without checking for null or duplicates, so adding the same join twice makes it
        /// appear twice in Joins and in whichever filtered view it matches.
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
        /// Returns the live list rather than a copy, so joins added later through AddJoin also show
        /// up in a collection a caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module and short code are constants, the same for every instance whatever parent
        /// database was passed in.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Stock Control"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "C"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Stock Per Warehouse"; }
        }

        /// <summary>
        /// Lower-case physical table name, in the same style as the lower-case column names
        /// declared in InitialiseFieldList.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "cstwh"; }
        }

        /// <summary>
        /// Both availability flags are hard-coded true; no instance state affects them.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the list is created only when first asked for, so constructing the
                // table does no column work for callers that never read Fields.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the existing list, so callers cannot add or remove columns
                // through the returned collection; each call makes a new wrapper over the same
                // list.
                return _fields.AsReadOnly();
            }
        }
      
        /// <summary>
        /// Joins in which this table is the child, which lead to its parent tables. Interface
        /// operands are compared by reference, so only joins built with this exact instance match.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // ToList takes a snapshot, so unlike Joins the returned collection does not change
                // when AddJoin is called afterwards.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: joins in which this instance is the parent, which lead to its
        /// child tables.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        
        /// <summary>
        /// Declares 65 columns, each with its database name, two descriptive strings (identical for
        /// every column here) and a data type. They are ordered by an ordinal sort of the column
        /// names, which is why cs_iss10 to cs_iss13 come before cs_iss2.
        /// </summary>
        private void InitialiseFieldList()
        {
            // The list is assigned before it is filled, so once this has run the null check in
            // Fields will not call it again.
            _fields = new List<IDataDictionaryField>();
            
            // To add a column, add one line here with a lower-case name placed in sorted position,
            // matching the layout of the rest of the list.
            _fields.Add(new DataDictionaryAssistantField("cs_alloc", "Quantity Allocated", "Quantity Allocated", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_bin", "Bin Number", "Bin Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_compwip", "Component WIP", "Component WIP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_cost", "Stock Cost Price", "Stock Cost Price", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_delch", "Delivery Charge Code", "Delivery Charge Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_exten", "Extended Description", "Extended Description", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("cs_freest", "Free Stock", "Free Stock", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_instock", "Quantity In Stock", "Quantity In Stock", FieldDataTypes.Decimal));
            // The period issue totals are offset by one. cs_iss1 is the current period, and
            // cs_issN holds period N-1, so cs_iss2 is period 1, cs_iss10 is period 9 and cs_iss13
            // is period 12.
            _fields.Add(new DataDictionaryAssistantField("cs_iss1", "Per.Cur.Issue Total", "Per.Cur.Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss10", "Per.  9 Issue Total", "Per.  9 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss11", "Per. 10 Issue Total", "Per. 10 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss12", "Per. 11 Issue Total", "Per. 11 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss13", "Per. 12 Issue Total", "Per. 12 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss2", "Per.  1 Issue Total", "Per.  1 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss3", "Per.  2 Issue Total", "Per.  2 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss4", "Per.  3 Issue Total", "Per.  3 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss5", "Per.  4 Issue Total", "Per.  4 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss6", "Per.  5 Issue Total", "Per.  5 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss7", "Per.  6 Issue Total", "Per.  6 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss8", "Per.  7 Issue Total", "Per.  7 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_iss9", "Per.  8 Issue Total", "Per.  8 Issue Total", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_labcost", "Labour Cost", "Labour Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_lastiss", "Last Issue Date", "Last Issue Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("cs_lastrct", "Last Receipt Date", "Last Receipt Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("cs_lc", "Unit Landed Cost", "Unit Landed Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_lcost", "Last Cost Price", "Last Cost Price", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_llc", "Last Unit Landed Cost", "Last Unit Landed Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_lupdate", "Last Updated Date", "Last Updated Date", FieldDataTypes.DateTime));
            // Dates elsewhere are typed DateTime, but this time is typed String, so consumers
            // receive it as text separate from cs_lupdate.
            _fields.Add(new DataDictionaryAssistantField("cs_luptime", "Last Updated Time", "Last Updated Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_matcost", "Material Cost", "Material Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_minst", "Minimum Stock", "Minimum Stock", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_order", "Quantity On Order", "Quantity On Order", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_ref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_reordl", "Reorder Level", "Reorder Level", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_reordq", "Reorder Quantity", "Reorder Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_saleord", "Sales Order Quantity", "Sales Order Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_saletim", "Sale Lead Time", "Sale Lead Time", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_sell", "Stock Selling Price", "Stock Selling Price", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_shelf", "Shelf Life", "Shelf Life", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_shldcst", "Stock Holding Cost", "Stock Holding Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_supcod1", "Supp. 1 Stock Ref", "Supp. 1 Stock Ref", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_supcod2", "Supp. 2 Stock Ref", "Supp. 2 Stock Ref", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_supcod3", "Supp. 3 Stock Ref", "Supp. 3 Stock Ref", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_supcos1", "Supp. 1 Cost", "Supp. 1 Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_supcos2", "Supp. 2 Cost", "Supp. 2 Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_supcos3", "Supp. 3 Cost", "Supp. 3 Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_supltm1", "Supp. 1 Lead Time", "Supp. 1 Lead Time", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_supltm2", "Supp. 2 Lead Time", "Supp. 2 Lead Time", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_supltm3", "Supp. 3 Lead Time", "Supp. 3 Lead Time", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_supp1", "Supp. 1 Account Code", "Supp. 1 Account Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_supp2", "Supp. 2 Account Code", "Supp. 2 Account Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_supp3", "Supp. 3 Account Code", "Supp. 3 Account Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_takeadj", "Last Stocktake Adjustment Qty", "Last Stocktake Adjustment Qty", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_takedte", "Last Counted Date", "Last Counted Date", FieldDataTypes.DateTime));
            // Named as an ID but typed Decimal, unlike the id column further down, which is
            // Integer.
            _fields.Add(new DataDictionaryAssistantField("cs_takeid", "Active Stock ID", "Active Stock ID", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_takepr", "Stocktake Profile", "Stocktake Profile", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_takeqty", "Last Counted Quantity", "Last Counted Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_wardate", "Warrenty Date", "Warrenty Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("cs_whar", "Warehouse Code", "Warehouse Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cs_woalloc", "WO Allocated", "WO Allocated", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("cs_workord", "Works Order Qty", "Works Order Qty", FieldDataTypes.Decimal));
            // The last four columns lack the cs_ prefix. Among them, id is the only Integer column
            // in the table and state the only Blob.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));

        }
    }
}
