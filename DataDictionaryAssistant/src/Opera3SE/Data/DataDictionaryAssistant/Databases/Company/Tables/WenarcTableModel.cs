/*
 * Describes one payroll archive table to a data dictionary, so the table and its columns can be
 * listed by name, caption and data type. The table's identity (module, short code, caption, table
 * name and two availability flags) is returned as constants. The column list is built on the first
 * read of Fields and then reused. Joins are pushed in from outside through AddJoin, and
 * ParentJoins and ChildJoins filter that one list by whether this instance is the join's child or
 * parent table. A few coded columns are built by helper methods that attach a shortlist of stored
 * codes and their display texts.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they are reachable only through an
    /// IDataDictionaryTable reference; Fields is the one public property and is also visible on the
    /// class itself.
    /// </summary>
    public class WenarcTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which calls InitialiseFieldList to fill it; after
        /// that the same list is returned on every read and never rebuilt.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once in the constructor and returned unchanged by Database; nothing else in the
        /// class reads or changes it.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join that touches this table, whichever side this table is on. It is created
        /// with the instance, so Joins, ParentJoins and ChildJoins work with zero joins and return
        /// empty collections rather than null.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so instances are created inside the same assembly. The parent database is
        /// stored without a null check, so a null argument comes back as a null from Database.
        /// </summary>
        internal WenarcTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no null or duplicate check. Adding the same join twice makes it appear
        /// twice in Joins and in whichever filtered list it matches. A null entry would make
        /// ParentJoins and ChildJoins throw NullReferenceException, because their lambdas read
        /// j.ChildTable and j.ParentTable.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the database given to the constructor, linking the table back to its owner.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the _joins list object itself, typed as read-only, so a caller holding this
        /// reference sees joins added later by AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Constant module name that groups this table with the other payroll tables; it is paired
        /// with the one-letter code in ModuleShortCode.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

        /// <summary>
        /// One-letter code paired with the Payroll module name above.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        /// <summary>
        /// Human-readable table title, as distinct from the physical name in TableName.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "EE Main Archive";
            }
        }

        /// <summary>
        /// Physical table name. Its columns, built in InitialiseFieldList, mostly carry the wna_
        /// prefix apart from the shared audit and id columns.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "wenarc"; }
        }

        /// <summary>
        /// Constant true: this table is always offered for XRL use.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        /// <summary>
        /// Constant true, like the XRL flag: the table is always offered for Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// On the first read, a null _fields triggers InitialiseFieldList, and later reads reuse
        /// the built list. AsReadOnly returns a wrapper over that same list each time, so callers
        /// cannot add or remove fields through it. Because fields are created only here, a caller
        /// that never reads Fields never creates them.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Picks the joins in which this table is the child, which are the links up to its parent
        /// tables. The == between an interface-typed property and this has no user-defined
        /// operator, so it compares references: a join must hold this exact instance, not another
        /// object for the same table name. A new list is built on every call, so the result is a
        /// snapshot. For example, with joins A (child = this) and B (parent = this), this returns
        /// only A.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The mirror of ParentJoins: joins in which this instance is the parent, so links down to
        /// child tables. A join whose parent and child are both this instance appears in both
        /// ParentJoins and ChildJoins. With joins A (child = this) and B (parent = this), this
        /// returns only B.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Builds the full column list in a fixed sequence, and that sequence is the order Fields
        /// exposes. Each plain field gets its column name, two caption strings and a data type.
        /// Where a column has a counterpart ending in _rev, the pair is added next to each other,
        /// though some _rev columns such as wna_sihntx_rev have no base column here.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // The datecreated and sq_crdate columns share the caption "Date created", so captions
            // are not unique and only the column name tells them apart.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // The id column is typed Blob, unlike every other column here.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Blob));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date last amended", "Date last amended", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time last amended", "Time last amended", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User last amended", "User last amended", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time created", "Time created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User created", "User created", FieldDataTypes.String));
            // The state column is the only Integer-typed field in the list.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wna_annpen", "Starter: ann. pension", "Starter: ann. pension", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_aprn", "Apprentice", "Apprentice", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_asppado", "ShPP Adopt TDTP", "ShPP Adopt TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_asppado_rev", "ShPP Adopt TDTP revised", "ShPP Adopt TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_asppbrt", "ShPP Birth TDTP", "ShPP Birth TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_asppbrt_rev", "ShPP Birth TDTP revised", "ShPP Birth TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_class1a", "Class 1A TDTP", "Class 1A TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_class1a_rev", "Class 1A TDTP revised", "Class 1A TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_cstcde", "Dept./CC as at EOY", "Dept./CC as at EOY", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_dir", "Director", "Director", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_dir_rev", "Director revised", "Director revised", FieldDataTypes.Logical));
            // Coded columns come from helper methods that return a field with its shortlist
            // already attached. Each helper builds a new object per call, and each is called once
            // here.
            _fields.Add(Field_wna_dirctr());
            _fields.Add(Field_wna_dirctr_rev());
            _fields.Add(new DataDictionaryAssistantField("wna_dirdtap", "Dir. date of appoint.", "Dir. date of appoint.", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wna_dirdtap_rev", "Dir. date of appoint. revised", "Dir. date of appoint. revised", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wna_dirstpd", "Dir. start period", "Dir. start period", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_dirstpd_rev", "Dir. start period revised", "Dir. start period revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_eeacom", "Starter: EEA or Common", "Starter: EEA or Common", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_eoygrp", "Group at EOY", "Group at EOY", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_epm6", "Starter: EPM6", "Starter: EPM6", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_flexpen", "Flex. pen.", "Flex. pen.", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_flexpen_rev", "Flex. pen. revised", "Flex. pen. revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_freep", "Freeport Relief", "Freeport Relief", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_grosstd", "Gross pay TDTP", "Gross pay TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_group", "Payroll group", "Payroll group", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_grsprv", "Prev. emp. taxbl pay", "Prev. emp. taxbl pay", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_grsprv_rev", "Prev. emp. taxbl pay revised", "Prev. emp. taxbl pay revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_holidtp", "Holiday ind.", "Holiday ind.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_hrswrk", "Hours worked", "Hours worked", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_hrswrk_rev", "Hours worked revised", "Hours worked revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_irregpy", "Irregular pay.", "Irregular pay.", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_irregpy_rev", "Irregular pay. revised", "Irregular pay. revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_izenr", "IZENR Relief", "IZENR Relief", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_leavdt", "Leave date", "Leave date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wna_leavdt_rev", "Leave date revised", "Leave date revised", FieldDataTypes.Date));
            // Leaver status and its revised copy are built by separate helpers that carry the same
            // seven codes.
            _fields.Add(Field_wna_lvr());
            _fields.Add(Field_wna_lvr_rev());
            _fields.Add(new DataDictionaryAssistantField("wna_lvrpd", "Leaver period", "Leaver period", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_lvrpd_rev", "Leaver period revised", "Leaver period revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_niadj", "NI adjusted this tax year", "NI adjusted this tax year", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_nicde", "NI category", "NI category", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_occpen", "Occ. pen. or ann.", "Occ. pen. or ann.", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_occpen_rev", "Occ. pen. or ann. revised", "Occ. pen. or ann. revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_offpay", "Off-payroll worker", "Off-payroll worker", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_offpay_rev", "Off-payroll worker revised", "Off-payroll worker revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_p45sprv", "Prev. emp. P45 status", "Prev. emp. P45 status", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_p46sprv", "P46/starter-dec. status", "P46/starter-dec. status", FieldDataTypes.Currency));
            // Pay frequency has no revised counterpart in this list, unlike the other shortlist
            // columns, so only a single helper is called.
            _fields.Add(Field_wna_payfrq());
            _fields.Add(new DataDictionaryAssistantField("wna_pcels", "Pension Comm Lump Sum", "Pension Comm Lump Sum", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pcels_rev", "Pension Comm Lump Sum Revision", "Pension Comm Lump Sum Revision", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pendb", "Pen. death benf.", "Pen. death benf.", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pendb_rev", "Pen. death benf. revised", "Pen. death benf. revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pensih", "Pen. ill health", "Pen. ill health", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pensih_rev", "Pen. ill health revised", "Pen. ill health revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_plcfwd", "Postgrad. loan TDTP", "Postgrad. loan TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_plcfwd_rev", "Postgrad. loan TDTP revised", "Postgrad. loan TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_plflag", "Postgrad. loan", "Postgrad. loan", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_plflag_rev", "Postgrad. loan revised", "Postgrad. loan revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_prof", "Profile as at EOY", "Profile as at EOY", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_pyaftlv", "Paym. after leaving", "Paym. after leaving", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pyaftlv_rev", "Paym. after leaving revised", "Paym. after leaving revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pynoni", "Pen. pay. non-ind.", "Pen. pay. non-ind.", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_pynoni_rev", "Pen. pay. non-ind. revised", "Pen. pay. non-ind. revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_rcntbrv", "Starter: rec. bereaved", "Starter: rec. bereaved", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_recrv", "Record revised", "Record revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_ref", "Employee reference", "Employee reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_sals", "Stand Alone Lump Sum", "Stand Alone Lump Sum", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_sals_rev", "Stand Alone Lump Sum Revision", "Stand Alone Lump Sum Revision", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_sap", "SAP TDTP", "SAP TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_sap_rev", "SAP TDTP revised", "SAP TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_sihntx_rev", "Flex. non-tax. pay. revised", "Flex. non-tax. pay. revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_sihtxb_rev", "Flex. taxable pay. revised", "Flex. taxable pay. revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_slcfwd", "Student loan TDTP", "Student loan TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_slcfwd_rev", "Student loan TDTP revised", "Student loan TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_slflag", "Student loan plan 1", "Student loan plan 1", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_slflag_rev", "Student loan plan 1 revised", "Student loan plan 1 revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_slflag2", "Student loan plan 2", "Student loan plan 2", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_slflag2_rev", "Student loan plan 2 revised", "Student loan plan 2 revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_slflag4", "Student loan plan 4", "Student loan plan 4", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_slflag4_rev", "Student loan plan 4 revised", "Student loan plan 4 revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_snlp", "SNCP TDTP", "SNCP TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_snlp_rev", "SNCP TDTP revised", "SNCP TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_spbp", "SPBP TDTP", "SPBP TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_spbp_rev", "SPBP TDTP revised", "SPBP TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_sppadop", "SPP adopt TDTP", "SPP adopt TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_sppadop_rev", "SPP adopt TDTP revised", "SPP adopt TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_sppbrth", "SPP birth TDTP", "SPP birth TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_sppbrth_rev", "SPP birth TDTP revised", "SPP birth TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_startdt", "Start date", "Start date", FieldDataTypes.Date));
            // Tax status and its revised copy use matching three-code shortlists from their two
            // helpers.
            _fields.Add(Field_wna_stcde());
            _fields.Add(Field_wna_stcde_rev());
            _fields.Add(new DataDictionaryAssistantField("wna_taxcde", "Tax code", "Tax code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_taxcde_rev", "Tax code revised", "Tax code revised", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wna_taxprv", "Prev. emp. tax paid", "Prev. emp. tax paid", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_taxprv_rev", "Prev. emp. tax paid revised", "Prev. emp. tax paid revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tgrspay", "Taxble py TDTP", "Taxble py TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tgrspay_rev", "Taxble py TDTP revised", "Taxble py TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tniee", "Employee NI TDTP", "Employee NI TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tnier", "Employer NI TDTP", "Employer NI TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tniern", "NI'able earnings TDTP", "NI'able earnings TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totabs", "Absence days TDTP", "Absence days TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totbft", "Benf. taxed TDTP", "Benf. taxed TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totbft_rev", "Benf. taxed TDTP revised", "Benf. taxed TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totchrt", "Charity paid TDTP", "Charity paid TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tothol", "Total holiday days", "Total holiday days", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totnnpn", "Not net pay pen TDTP", "Not net pay pen TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totnnpn_rev", "Not net pay pen TDTP revised", "Not net pay pen TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totpenl", "Pensionable Pay TDTP", "Pensionable Pay TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totpenl_rev", "Pensionable Pay TDTP revised", "Pensionable Pay TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totpens", "Net pay pen TDTP", "Net pay pen TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totpens_rev", "Net pay pen TDTP revised", "Net pay pen TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totsmp", "SMP TDTP", "SMP TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totsmp_rev", "SMP TDTP revised", "SMP TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totsspd", "SSP Days TDTP", "SSP Days TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_totsspr", "SSP TDTP", "SSP TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tottax", "Tax paid TDTP", "Tax paid TDTP", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_tottax_rev", "Tax paid TDTP revised", "Tax paid TDTP revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_trivc_rev", "Triv. comm. pen. revised", "Triv. comm. pen. revised", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wna_trvcma_rev", "Triv. comm. A revised", "Triv. comm. A revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_trvcmb_rev", "Triv. comm. B revised", "Triv. comm. B revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_trvcmc_rev", "Triv. comm. C revised", "Triv. comm. C revised", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("wna_vt1st", "Veteran first day", "Veteran first day", FieldDataTypes.Date));
            // Week1/month1 and its revised copy are built by helpers that each add three shortlist
            // entries.
            _fields.Add(Field_wna_wk1flg());
            _fields.Add(Field_wna_wk1flg_rev());
            // The archive's tax year is typed String, while the revision marker added next is
            // typed Currency.
            _fields.Add(new DataDictionaryAssistantField("wna_year", "Tax year of archive", "Tax year of archive", FieldDataTypes.String));
            // The last field added is the only shortlisted column whose codes are numeric text
            // ("0" to "2") rather than letters or blank.
            _fields.Add(Field_wna_yearrv());
        }
        
        /// <summary>
        /// Creates the director-status field as String and attaches its three allowed codes.
        /// Field_wna_dirctr_rev repeats the same codes, so a change to one list has to be made in
        /// the other for the base and revised columns to decode alike.
        /// </summary>
        DataDictionaryAssistantField Field_wna_dirctr()
        {
            var f = new DataDictionaryAssistantField(
                "wna_dirctr",
                "Director status",
                "Director status",
                FieldDataTypes.String
                );
            // Each shortlist entry takes the stored code, a PascalCase name and two display texts.
            // Here a blank stored value maps to Standard.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Standard", "Standard", "Standard"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "PaymentOnAccount", "Payment on Account", "Payment on Account"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "Special", "Special", "Special"));
            return f;
        }
        
        /// <summary>
        /// Revised copy of Field_wna_dirctr, differing only in the column name and captions; its
        /// shortlist is the same three entries.
        /// </summary>
        DataDictionaryAssistantField Field_wna_dirctr_rev()
        {
            var f = new DataDictionaryAssistantField(
                "wna_dirctr_rev",
                "Director status revised",
                "Director status revised",
                FieldDataTypes.String
                );
            // The shortlist here must stay identical to the one in Field_wna_dirctr.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Standard", "Standard", "Standard"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "PaymentOnAccount", "Payment on Account", "Payment on Account"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "Special", "Special", "Special"));
            return f;
        }
        
        /// <summary>
        /// Creates the leaver-status field with seven coded states, from blank (not left) through
        /// letters for leaving this period, left, left in a previous year, interim, re-instated and
        /// marked for erasure.
        /// </summary>
        DataDictionaryAssistantField Field_wna_lvr()
        {
            var f = new DataDictionaryAssistantField(
                "wna_lvr",
                "Leaver status",
                "Leaver status",
                FieldDataTypes.String
                );
            // A blank code means the employee has not left. Any value outside these seven codes
            // has no shortlist entry to decode it.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotLeft", "Not Left", "Not Left"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "LeaverThisPeriod", "Leaver this period", "Leaver this period"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "EmployeeHasLeft", "Employee has left", "Employee has left"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "EmployeeLeftInPreviousYearDetailsAreRetainedForReporting", "Employee left in previous year, details are retained for reporting", "Employee left in previous year, details are retained for reporting"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "InterimLeaver", "Interim leaver", "Interim leaver"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "EmployeeHasBeenReInstated", "Employee has been re-instated", "Employee has been re-instated"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("X", "EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate", "Employee has left, details will be erased from file on the next update", "Employee has left, details will be erased from file on the next update"));
            return f;
        }
        
        /// <summary>
        /// Revised copy of Field_wna_lvr. The seven entries are repeated line for line, so both
        /// lists need matching edits.
        /// </summary>
        DataDictionaryAssistantField Field_wna_lvr_rev()
        {
            var f = new DataDictionaryAssistantField(
                "wna_lvr_rev",
                "Leaver status revised",
                "Leaver status revised",
                FieldDataTypes.String
                );
            // Same blank-means-not-left entry as in Field_wna_lvr, keeping the revised column
            // decoded the same way.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotLeft", "Not Left", "Not Left"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "LeaverThisPeriod", "Leaver this period", "Leaver this period"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "EmployeeHasLeft", "Employee has left", "Employee has left"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "EmployeeLeftInPreviousYearDetailsAreRetainedForReporting", "Employee left in previous year, details are retained for reporting", "Employee left in previous year, details are retained for reporting"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "InterimLeaver", "Interim leaver", "Interim leaver"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "EmployeeHasBeenReInstated", "Employee has been re-instated", "Employee has been re-instated"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("X", "EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate", "Employee has left, details will be erased from file on the next update", "Employee has left, details will be erased from file on the next update"));
            return f;
        }
        
        /// <summary>
        /// Creates the pay-frequency field. The codes are "2" and "4" for two- and four-weekly, "M"
        /// for monthly and "W" for weekly, with blank shown as Not Paid.
        /// </summary>
        DataDictionaryAssistantField Field_wna_payfrq()
        {
            var f = new DataDictionaryAssistantField(
                "wna_payfrq",
                "Pay frequency",
                "Pay frequency",
                FieldDataTypes.String
                );
            // The blank entry comes first, so Not Paid is the first choice in the shortlist order.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotPaid", "Not Paid", "Not Paid"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "TwoWeekly", "2-Weekly", "2-Weekly"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "FourWeekly", "4-Weekly", "4-Weekly"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
            return f;
        }
        
        /// <summary>
        /// Creates the tax-status field with three codes: blank for rest of UK, "S" for Scottish
        /// and "C" for Welsh.
        /// </summary>
        DataDictionaryAssistantField Field_wna_stcde()
        {
            var f = new DataDictionaryAssistantField(
                "wna_stcde",
                "Tax status",
                "Tax status",
                FieldDataTypes.String
                );
            // A blank stored code is listed as Rest of UK Tax Payer rather than as an unset value.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "rUKTaxPayer", "Rest of UK Tax Payer", "Rest of UK Tax Payer"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "ScottishTaxpayer", "Scottish Taxpayer", "Scottish Taxpayer"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "WelshTaxpayer", "Welsh Taxpayer", "Welsh Taxpayer"));
            return f;
        }
        
        /// <summary>
        /// Revised copy of Field_wna_stcde with the same three codes, which must stay in step with
        /// it.
        /// </summary>
        DataDictionaryAssistantField Field_wna_stcde_rev()
        {
            var f = new DataDictionaryAssistantField(
                "wna_stcde_rev",
                "Tax status revised",
                "Tax status revised",
                FieldDataTypes.String
                );
            // Same three entries as the base tax-status shortlist, starting with the blank
            // rest-of-UK code.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "rUKTaxPayer", "Rest of UK Tax Payer", "Rest of UK Tax Payer"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "ScottishTaxpayer", "Scottish Taxpayer", "Scottish Taxpayer"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "WelshTaxpayer", "Welsh Taxpayer", "Welsh Taxpayer"));
            return f;
        }
        
        /// <summary>
        /// Creates the Week1/month1 field as String with three shortlist entries covering blank,
        /// "N" and "Y".
        /// </summary>
        DataDictionaryAssistantField Field_wna_wk1flg()
        {
            var f = new DataDictionaryAssistantField(
                "wna_wk1flg",
                "Week1/month1",
                "Week1/month1",
                FieldDataTypes.String
                );
            // Both blank and "N" are listed with the display text No, so either stored value reads
            // as No. Their PascalCase names, "no" and "No", differ only in case.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }
        
        /// <summary>
        /// Revised copy of Field_wna_wk1flg with the same three entries.
        /// </summary>
        DataDictionaryAssistantField Field_wna_wk1flg_rev()
        {
            var f = new DataDictionaryAssistantField(
                "wna_wk1flg_rev",
                "Week1/month1 revised",
                "Week1/month1 revised",
                FieldDataTypes.String
                );
            // As in the base field, blank and "N" both display No; the two lists have to match for
            // the column pair to agree.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }
        
        /// <summary>
        /// Creates the tax-year revision marker, typed Currency even though its three codes are
        /// given as strings.
        /// </summary>
        DataDictionaryAssistantField Field_wna_yearrv()
        {
            var f = new DataDictionaryAssistantField(
                "wna_yearrv",
                "Tax year revised",
                "Tax year revised",
                FieldDataTypes.Currency
                );
            // Code "0" means not revised, "1" means revised but not yet in a prior-year FPS, and
            // "2" means revised and included in one.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NotRevised", "Not revised", "Not revised"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "RevisedNotInFPS", "Revised (not yet included in prior year FPS)", "Revised (not yet included in prior year FPS)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "RevisedAndInFPS", "Revised (included in a prior year FPS)", "Revised (included in a prior year FPS)"));
            return f;
        }
    }
}
