/*
 * Describes one database table to data-dictionary consumers: its name, module, caption,
 * availability flags, fields and joins. An instance is built with its parent database, and joins
 * are then appended one at a time through AddJoin. That single join list backs Joins, ParentJoins
 * and ChildJoins, which split it by whether this instance is the child or the parent side. Field
 * descriptors are created lazily on the first read of Fields and reused afterwards. Apart from
 * Fields, the constructor and AddJoin, every member is an explicit interface implementation,
 * reachable only through an IDataDictionaryTable reference.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class AdpoutTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once for the
        /// life of the instance.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added, whichever side this table is on, so Joins can return joins in
        /// both directions.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal AdpoutTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no null or duplicate check here, so adding the same join twice makes it appear
        /// twice in Joins and in the filtered lists.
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
        /// Returns the underlying list itself, so joins added later through AddJoin also show up in
        /// a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            // Module and ModuleShortCode are fixed constants that are always returned as a pair
            // for this table.
            get { return "Cashbook"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "A"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "ECB Payment Details"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "adpout"; }
        }

        /// <summary>
        /// Both availability flags are fixed false for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check runs on every read, but the list is built only on the first read;
                // later reads reuse it.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the same list without copying it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Matches by reference against this instance: a join whose ChildTable is this
                // table and whose ParentTable is another table appears here but not in ChildJoins.
                // Each call builds a fresh list, so a result already returned does not show joins
                // added later.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The mirror of ParentJoins. A join whose parent and child are both this instance
                // would satisfy both filters and appear in both lists.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Each entry passes the column name, the same caption text twice, and a data type, and
        /// Fields exposes the entries in the order they are added here.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("au_account", "Ledger Account Code", "Ledger Account Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_acnt", "Bank Account", "Bank Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_batchid", "Payment Batch ID", "Payment Batch ID", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("au_bic", "BIC", "BIC", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_cbtype", "Cashbook Type", "Cashbook Type", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_ecbpayd", "ECB Value Date", "ECB Value Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("au_ecbtype", "ECB Type", "ECB Type", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_entry", "Cashbook Entry Ref.", "Cashbook Entry Ref.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_fcdec", "Currency Decimals", "Currency Decimals", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("au_fcmult", "Currency Mult Flag", "Currency Mult Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("au_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("au_fcurr", "Foreign Currency", "Foreign Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_fcval", "Foreign Value", "Foreign Value", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("au_home", "Home Value", "Home Value", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("au_iban", "IBAN", "IBAN", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_inputby", "Payment Input By", "Payment Input By", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_name", "Ledger Account Name", "Ledger Account Name", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_payid", "Payment ID - ECB", "Payment ID - ECB", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("au_pbank", "Payee Bank A/c No.", "Payee Bank A/c No.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_postgrp", "Group Posting", "Group Posting", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("au_psort", "Payee Bank Sort Code", "Payee Bank Sort Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_pstdate", "ECB Transaction Date", "ECB Transaction Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("au_refer", "Transaction Ref.", "Transaction Ref.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_source", "Source Ledger ID", "Source Ledger ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("au_srcco", "Source Company ID", "Source Company ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            // The state column is the only one in this list given FieldDataTypes.Unknown instead
            // of a concrete type.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Unknown));
        }
    }
}
