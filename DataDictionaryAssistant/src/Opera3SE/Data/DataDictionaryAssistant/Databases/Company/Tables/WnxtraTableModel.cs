/*
 * Describes the payroll employee extra table "wnxtra" to the data dictionary, with the same shape
 * as the nominal transfer model. It has fixed metadata, a column list built on first use, and a
 * list of joins that the owning database adds through AddJoin. Unlike wnoml, it is flagged
 * unavailable to both XRL and Reporting Services, and none of its columns has a short list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WnxtraTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields, which fills it once and keeps it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Every join passed to AddJoin, on either side; the filtered join properties read it again
        /// on each call.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


        internal WnxtraTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No null or duplicate check is made, and the order in which joins are added is kept.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }



        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Hands out the backing list itself, so later AddJoin calls are visible to anyone holding
        /// it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }



        string IDataDictionaryTable.Module { get { return ("Payroll"); } }

        string IDataDictionaryTable.ModuleShortCode { get { return ("W"); } }

        string IDataDictionaryTable.Caption { get { return ("Employee Extra"); } }

        string IDataDictionaryTable.TableName { get { return ("wnxtra"); } }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds and caches the list; later reads wrap the same list in a
                // fresh read-only view.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Matches ChildTable by reference against this instance; each read builds a new filtered
        /// list from _joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly(); } } // Joins where this table is the child in the join

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly(); } } // Joins where this tables is the parent in the join

        /// <summary>
        /// Ten columns are added: the four common ones first, then the wnx_ columns sorted by name,
        /// none of them with a short list. The order here is the order Fields returns.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "ID", "ID", FieldDataTypes.NaturalNumber));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.LotusText));
            _fields.Add(new DataDictionaryAssistantField("wnx_group", "Group Code", "Group Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wnx_miscar", "SPBP NI Miscarriage", "SPBP NI Miscarriage", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wnx_ref", "Employee Ref.", "Employee Ref.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wnx_rtistr", "RTI Random Str", "RTI Random Str", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wnx_spbpni", "SPBP NI TD", "SPBP NI TD", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wnx_spbpnp", "SPBP TDTP", "SPBP TDTP", FieldDataTypes.Integer));
        }
    }
}
