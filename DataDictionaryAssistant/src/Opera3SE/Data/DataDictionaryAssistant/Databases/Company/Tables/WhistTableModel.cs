/*
 * Describes one payroll history table to a data dictionary: its module, caption, table name and
 * availability flags, its columns and the joins that link it to other tables. An owning database
 * creates the model and hands it joins through AddJoin; consumers then read it through
 * IDataDictionaryTable. The column list is built lazily on the first read of Fields and cached in
 * _fields, so later reads reuse it. Joins sit in one list, and ParentJoins and ChildJoins filter
 * that list by which side of each join this instance occupies.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they can be reached only through an
    /// IDataDictionaryTable reference. Fields is the exception: it is public and can also be read
    /// on the class itself.
    /// </summary>
    public class WhistTableModel : IDataDictionaryTable
    {
        #region Private Data
        /// <summary>
        /// Stays null until the first read of Fields, which fills it through InitialiseFieldList.
        /// After that it holds the same list instance for the life of the object.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once in the constructor and only returned afterwards. A null passed to the
        /// constructor is stored as given.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty with the object so that AddJoin and the join properties can run before any
        /// join is added. Empty means Joins, ParentJoins and ChildJoins all return empty
        /// collections rather than null.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion

        #region Constructor
        /// <summary>
        /// Internal, so only code in this assembly can create the model. It stores the parent
        /// reference and does nothing else, so building a model does not build its column list.
        /// </summary>
        internal WhistTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates. Adding the same join twice lists it twice in
        /// Joins and in whichever filtered view it matches. Joins added after consumers have read
        /// Joins still show up, because Joins returns this same list.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion

        #region IDataDictionaryTable implementation
        /// <summary>
        /// Returns the database passed to the constructor, unchanged.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the backing list itself, so the result reflects later AddJoin calls, including
        /// joins on which this table is neither parent nor child.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        /// <summary>
        /// Constant module name, the same for every instance, with no lookup involved.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Payroll";
            }
        }

        /// <summary>
        /// Constant one-letter code paired with the Module value above.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "W";
            }
        }

        /// <summary>
        /// Constant display caption. It differs from TableName, which is the lower-case name the
        /// columns belong to.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "History";
            }
        }

        /// <summary>
        /// Constant table name. Most column names in InitialiseFieldList share the prefix wh_,
        /// while the first five columns (datecreated, datemodified, id, pwxid, state) have no
        /// prefix.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "whist";
            }
        }

        /// <summary>
        /// Both availability flags are constant true, so this table is never hidden by either of
        /// them.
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
        /// Lazy getter: the first read builds all 127 column definitions, and every later read
        /// returns the cached list. Each read wraps the same list in a new read-only view.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // A null check is the only sign that initialisation has happened. Resetting
                // _fields to null would make the next read rebuild every field object from
                // scratch.
                if(_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the list rather than copying it, so callers cannot add or
                // remove columns through the result.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins in which this table is the child, so each one points up to a parent table.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // The comparison is by reference on the interface type, so only a join that holds
                // this exact instance as ChildTable matches. Example: with three joins, two having
                // this as ChildTable and one having it as ParentTable, this returns the two.
                // ToList takes a snapshot, so joins added later do not appear in an earlier
                // result.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Joins in which this table is the parent. A join whose parent and child are both this
        /// instance appears in both ParentJoins and ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Same snapshot-and-wrap pattern as ParentJoins, matched on ParentTable instead. A
                // join that names neither side as this instance is left out of both filtered
                // views, though it stays in Joins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion

        #region Initialisation methods
        /// <summary>
        /// Fills _fields in a fixed order that becomes the order consumers see in Fields. It is
        /// called only from the Fields getter, and only while _fields is null.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Replaces the field with a fresh list, so a second call would discard the earlier
            // field objects rather than append to them.
            _fields = new List<IDataDictionaryField>();

            // Each plain column takes its name, two text arguments that are identical in every
            // call here, and a FieldDataTypes value. Entries run in ascending column-name order,
            // so a new column's position in Fields depends on where it is inserted.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoSequence));
            _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.VarbinaryMax));
            _fields.Add(new DataDictionaryAssistantField("wh_actpydt", "Actual Pay Date", "Actual Pay Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wh_adpaytd", "Total Additional Pay To-Date", "Total Additional Pay To-Date", FieldDataTypes.Floating));
            // Columns that carry a shortlist of allowed values are built by helper methods instead
            // of inline. They slot into the same alphabetical sequence: wh_aecat and wh_aepptyp
            // here, wh_aestat two lines down, wh_payfreq and wh_wk1flg later.
            _fields.Add(Field_wh_aecat());
            _fields.Add(Field_wh_aepptyp());
            _fields.Add(new DataDictionaryAssistantField("wh_aern", "AE Earn. TP", "AE Earn. TP", FieldDataTypes.Floating));
            _fields.Add(Field_wh_aestat());
            _fields.Add(new DataDictionaryAssistantField("wh_ajcnoni", "'NI Adj' EE's C/O NI TP", "'NI Adj' EE's C/O NI TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajeeadj", "Adj. for EE's NI TP", "Adj. for EE's NI TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajeeni", "'NI Adj' EE's NI TP", "'NI Adj' EE's NI TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajeradj", "Adj. for ER's NI TP", "Adj. for ER's NI TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajerni", "'NI Adj' ER's NI TP", "'NI Adj' ER's NI TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajnicde", "'NI Adj' NI Code", "'NI Adj' NI Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_ajscon", "'NI Adj' SCON", "'NI Adj' SCON", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_ajtoet", "'NI Adj' Earn's to THR TP", "'NI Adj' Earn's to THR TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajtolel", "'NI Adj' Earn's to LEL TP", "'NI Adj' Earn's to LEL TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajtouap", "NI Adj' Earn's to UAP TP", "NI Adj' Earn's to UAP TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ajtouel", "'NI Adj' Earn's to UEL TP", "'NI Adj' Earn's to UEL TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_amdtxcd", "Tax Code", "Tax Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_asppado", "ASPP/ShPP Adopt TP", "ASPP/ShPP Adopt TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_asppbrt", "ASPP/ShPP Birth TP", "ASPP/ShPP Birth TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_bft", "Benf. Taxed", "Benf. Taxed", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_binrep", "Binary report flag", "Binary report flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wh_class1a", "Class 1A NIC TP", "Class 1A NIC TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_cnoni", "C/O NI", "C/O NI", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_compee", "EES COMP", "EES COMP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_comper", "ERS COMP", "ERS COMP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_dirflg", "Director Flag", "Director Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wh_eeni", "EES NI", "EES NI", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ep_date", "E-mail Payslip Date", "E-mail Payslip Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wh_ep_pubid", "Link to zpubhist table", "Link to zpubhist table", FieldDataTypes.AutoSequence));
            _fields.Add(new DataDictionaryAssistantField("wh_erni", "ERS NI", "ERS NI", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_frpaytd", "Total Free Pay To-Date", "Total Free Pay To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_grosstd", "Gross pay TDTP", "Gross pay TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_group", "Group Code", "Group Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_holpaya", "Pay for Hol Pay Av", "Pay for Hol Pay Av", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_holpayh", "Hrs for Hol Pay Av", "Hrs for Hol Pay Av", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_klimit", "Tax Regulatory Limit TP", "Tax Regulatory Limit TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ktax", "Tax Not Deducted", "Tax Not Deducted", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ktaxdue", "Tax Due This Period", "Tax Due This Period", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_memo", "Memo", "Memo", FieldDataTypes.LongChar));
            _fields.Add(new DataDictionaryAssistantField("wh_net", "Net Pay", "Net Pay", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_niadj", "NI Adjusted This Pay Period", "NI Adjusted This Pay Period", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wh_nicde", "NI Code", "NI Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_nicoe", "NI'able C/O Earnings To-Date", "NI'able C/O Earnings To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nicout", "Employees C/O NI To-Date", "Employees C/O NI To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nieco", "ERN C/O NI", "ERN C/O NI", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_niee", "Employees NI To-Date", "Employees NI To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nien", "ERN NI", "ERN NI", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nier", "Employers NI To-Date", "Employers NI To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_niern", "NI'able Earnings To-Date", "NI'able Earnings To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nintx", "NI Only Items", "NI Only Items", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nirb", "ERS NI Rebate", "ERS NI Rebate", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nirbe", "EES NI Rebate", "EES NI Rebate", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nirber", "EEs NI Refund", "EEs NI Refund", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nnpn", "Not Net Pay Pen", "Not Net Pay Pen", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_nonstnt", "Non-Stat Ded", "Non-Stat Ded", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_oldgrp", "Prev Group Ind", "Prev Group Ind", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wh_p32week", "P32 Week", "P32 Week", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_paydt", "Pay Date for Period", "Pay Date for Period", FieldDataTypes.Date));
            // Pay frequency comes from a helper because its definition includes a shortlist of
            // codes. It is typed Character, unlike the AE shortlist columns, which are typed
            // Floating.
            _fields.Add(Field_wh_payfreq());
            _fields.Add(new DataDictionaryAssistantField("wh_paytd", "Total Pay To-Date", "Total Pay To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_pen", "Pension", "Pension", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_penbl", "Pensionable", "Pensionable", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_period", "Period", "Period", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_plcfwd", "Postgrad. loan TDTP", "Postgrad. loan TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ploan", "Post Grad Loan", "Post Grad Loan", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_prpdf", "No. Periods Paid For", "No. Periods Paid For", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_pssdate", "PSS Image Date", "PSS Image Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wh_pssimg", "PSS Payslip Image File Name", "PSS Payslip Image File Name", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_psstime", "PSS Image Time", "PSS Image Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_pyaftlv", "Pay After Leave", "Pay After Leave", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wh_pyaftst", "Pay After Stat Ded", "Pay After Stat Ded", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_pyntxni", "Pay No Tax or NI", "Pay No Tax or NI", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_salsoth", "Sal. Sac. Other", "Sal. Sac. Other", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_salspen", "Sal. Sac. Pension", "Sal. Sac. Pension", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_sap", "SAP TP", "SAP TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_scon", "SCON Applicable For Pay Period", "SCON Applicable For Pay Period", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wh_slcfwd", "Student loan TDTP", "Student loan TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_sloan", "Student Loan", "Student Loan", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_smp", "SMP", "SMP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_smpearn", "SMP'able Earnings", "SMP'able Earnings", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_snlp", "SNCP TP", "SNCP TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_spbp", "SPBP TP", "SPBP TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_spbpni", "SPBP NI PD", "SPBP NI PD", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_sppadop", "SPP Adoption TP", "SPP Adoption TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_sppbrth", "SPP Birth TP", "SPP Birth TP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_sspearn", "SSP'able Earnings", "SSP'able Earnings", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_sspr", "SSP", "SSP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_tax", "Tax", "Tax", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_taxchg", "Tax Code Changed This-Period", "Tax Code Changed This-Period", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("wh_taxtd", "Total Tax Due To-Date", "Total Tax Due To-Date", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_toet", "Earnings TP 'To THR'", "Earnings TP 'To THR'", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_tolel", "Earnings TP 'To LEL'", "Earnings TP 'To LEL'", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totaspa", "ShPP Adopt TDTP", "ShPP Adopt TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totaspb", "ShPP Birth TDTP", "ShPP Birth TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totbft", "Benf. taxed TDTP", "Benf. taxed TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totchrt", "Charity paid TDTP", "Charity paid TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totcl1a", "Class 1A TDTP", "Class 1A TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_toteee", "Ern up to THR TDTP", "Ern up to THR TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_tothol", "Accr.Hol Pay", "Accr.Hol Pay", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totlee", "Ern up to LEL TDTP", "Ern up to LEL TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totnnpn", "Not net pay pen TDTP", "Not net pay pen TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totpay", "Total Pay", "Total Pay", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totpenl", "Pensionable pay TDTP", "Pensionable pay TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totpens", "Net pay pen TDTP", "Net pay pen TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totsap", "SAP TDTP", "SAP TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totsmp", "SMP TDTP", "SMP TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totsnlp", "SNCP TDTP", "SNCP TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totspbp", "SPBP TDTP", "SPBP TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totspni", "SPBP NI TDTP", "SPBP NI TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totsppa", "SPP adopt TDTP", "SPP adopt TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totsppb", "SPP birth TDTP", "SPP birth TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totsspr", "SSP TDTP", "SSP TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_totuee", "Ern up to UEL TDTP", "Ern up to UEL TDTP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_touap", "Earnings TP To UAP", "Earnings TP To UAP", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_touel", "Earnings TP 'To UEL'", "Earnings TP 'To UEL'", FieldDataTypes.Floating));
            _fields.Add(new DataDictionaryAssistantField("wh_txb", "Taxable Pay", "Taxable Pay", FieldDataTypes.Floating));
            // This column has the same caption and description as wh_memo, so only the column name
            // tells the two apart.
            _fields.Add(new DataDictionaryAssistantField("wh_txtrep", "Memo", "Memo", FieldDataTypes.LongChar));
            _fields.Add(new DataDictionaryAssistantField("wh_wftc", "Tax Credit", "Tax Credit", FieldDataTypes.Floating));
            // Built by a helper that attaches its Y/N shortlist. It is the last helper-built
            // column before the closing wh_year entry.
            _fields.Add(Field_wh_wk1flg());
            _fields.Add(new DataDictionaryAssistantField("wh_year", "Tax Year", "Tax Year", FieldDataTypes.Character));
        }

        /// <summary>
        /// Builds the wh_aecat column and attaches five shortlist entries, codes "1" to "5" in
        /// ascending order. Each shortlist entry takes a stored code, a token, and two display
        /// texts that are identical in every entry here.
        /// </summary>
        private DataDictionaryAssistantField Field_wh_aecat()
        {
            // The column type is Floating while the shortlist codes below are passed as text
            // strings of digits.
            var result = new DataDictionaryAssistantField("wh_aecat", "AE Cat. TP", "AE Cat. TP", FieldDataTypes.Floating);
            // Entries are added in code order, so the shortlist keeps this sequence. For example,
            // code "5" pairs the token NA with the caption Not Applicable.
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "EJ", "EJ", "EJ"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "NEJ", "NEJ", "NEJ"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "EW", "EW", "EW"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "NA", "Not Applicable", "Not Applicable"));
            return result;
        }
        
        /// <summary>
        /// Builds the wh_aepptyp column with four shortlist entries, codes "1" to "4". Here code
        /// "1" is the Not Applicable entry, whereas in wh_aecat that caption belongs to code "5".
        /// The same caption therefore maps to different codes in different columns.
        /// </summary>
        private DataDictionaryAssistantField Field_wh_aepptyp()
        {
            var result = new DataDictionaryAssistantField("wh_aepptyp", "AE Postpone. Type", "AE Postpone. Type", FieldDataTypes.Floating);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NA", "Not Applicable", "Not Applicable"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Staging", "Staging", "Staging"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Starter", "Starter", "Starter"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "EJ", "EJ", "EJ"));
            return result;
        }
        
        /// <summary>
        /// Builds the wh_aestat column with fourteen shortlist entries, codes "0" to "13". The
        /// codes are text, so any consumer that sorts them as strings would place "10" to "13"
        /// between "1" and "2".
        /// </summary>
        private DataDictionaryAssistantField Field_wh_aestat()
        {
            var result = new DataDictionaryAssistantField("wh_aestat", "AE Status TP", "AE Status TP", FieldDataTypes.Floating);
            // Codes "0" and "1" both display as None. Their tokens differ only in letter case
            // ("none" and "None"), so the code or the token, not the caption, distinguishes them.
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "none", "None", "None"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "AutoEnrolled", "Auto-Enrolled", "Auto-Enrolled"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Postponed", "Postponed", "Postponed"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "OptedIn", "Opted-In", "Opted-In"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "OptedOut", "Opted-Out", "Opted-Out"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "Joined", "Joined", "Joined"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "Ceased", "Ceased", "Ceased"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "AlreadyInQs", "Already in QS", "Already in QS"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("9", "DbHybrid", "DB/Hybrid", "DB/Hybrid"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("10", "NA", "Not Applicable", "Not Applicable"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "ImmedAssess", "Immed. Assess", "Immed. Assess"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("12", "CyclAssess", "Cycl. Assess", "Cycl. Assess"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("13", "ReEnrolled", "Re-Enrolled", "Re-Enrolled"));
            return result;
        }
        
        /// <summary>
        /// Builds the wh_payfreq column with five shortlist entries keyed by single characters.
        /// Digits give the multi-week frequencies, and the letters M and W give monthly and weekly.
        /// </summary>
        private DataDictionaryAssistantField Field_wh_payfreq()
        {
            var result = new DataDictionaryAssistantField("wh_payfreq", "Pay Frequency", "Pay Frequency", FieldDataTypes.Character);
            // The first entry uses an empty string as its code and carries the caption Not Paid.
            // Lookups by code therefore have to treat an empty value as a real entry rather than
            // as absent.
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotPaid", "Not Paid", "Not Paid"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "TwoWeekly", "2-Weekly", "2-Weekly"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "FourWeekly", "4-Weekly", "4-Weekly"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
            return result;
        }
        
        /// <summary>
        /// Builds the wh_wk1flg column with three shortlist entries. Two of them (an empty code and
        /// "N") both display as No, and "Y" displays as Yes.
        /// </summary>
        private DataDictionaryAssistantField Field_wh_wk1flg()
        {
            var result = new DataDictionaryAssistantField("wh_wk1flg", "Week/Month 1 Flag", "Week/Month 1 Flag", FieldDataTypes.Character);
            // The empty-code entry's token is lower-case "no", which keeps it distinct from the
            // "N" entry's token "No", although both share the caption No.
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }
        #endregion
    }
}
