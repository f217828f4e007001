using Microsoft.OData.Edm;
using System.ComponentModel;
using System;
using System.Linq.Expressions;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Holds the physical table names of a company database as enum members. Only the member names
    /// are used; nothing here depends on their numeric values.
    /// </summary>
    public class CompanyTablesList
    {
        public CompanyTablesList()
        {
        }

#pragma warning disable IDE1006
#pragma warning disable IDE0040

        /// <summary>
        /// Each member name is a physical table name, kept lower case exactly as stored; IDE1006 is
        /// disabled above so the naming rule does not flag these names.
        /// ZenraLin.AllCompanyTablePhysicalNames lists the tables through Enum.GetNames, so
        /// adding, removing or renaming a member changes that list. GetNames orders names by value,
        /// and these values are implicit, so the list follows declaration order.
        /// </summary>
        public enum AllTablePhysicalNames
        {
            /// <summary>
            /// Activity Log
            /// </summary>
            aalog,
            /// <summary>
            /// Batch Header File
            /// </summary>
            abatch,
            /// <summary>
            /// Balance & Analysis
            /// </summary>
            abbal,
            /// <summary>
            /// Code Analysis Header File
            /// </summary>
            abfunc,
            /// <summary>
            /// Analysis Parameters File
            /// </summary>
            abprms,
            /// <summary>
            /// Software Library/ Instruction Book
            /// </summary>
            absoft,
            /// <summary>
            /// Code Analysis Header File
            /// </summary>
            accode,
            /// <summary>
            /// Activity Types
            /// </summary>
            admap,
            /// <summary>
            /// Intrastat
            /// </summary>
            adpout,
            /// <summary>
            /// Nominal Entry File
            /// </summary>
            aentry,
            /// <summary>
            /// Advanced Header Narratives
            /// </summary>
            ahknam,
            /// <summary>
            /// Advanced Analysis Output Parameters
            /// </summary>
            ahpout,
            /// <summary>
            /// Nominal Records
            /// </summary>
            anoml,
            /// <summary>
            /// Accounts Payable Analysis
            /// </summary>
            aparm,
            /// <summary>
            /// INVOICE ADDRESS RECORD FILE
            /// </summary>
            apname,
            /// <summary>
            /// Invoice Headers
            /// </summary>
            arhead,
            /// <summary>
            /// Invoice Line Items
            /// </summary>
            arline,
            /// <summary>
            /// Accountss Receivable Analysis Check File
            /// </summary>
            ascrln,
            /// <summary>
            /// Accounts Receivable Analysis Control File
            /// </summary>
            ascrpt,
            /// <summary>
            /// Bank Reconciliation Statements File
            /// </summary>
            astat,
            /// <summary>
            /// Audit Transation File
            /// </summary>
            atran,
            /// <summary>
            /// Analysis Type Definitions
            /// </summary>
            atype,
            /// <summary>
            /// Audit Log Files
            /// </summary>
            audlog,
            /// <summary>
            /// BACS Sequence Number
            /// </summary>
            bacsseq,
            /// <summary>
            /// Cashbook Batch Header
            /// </summary>
            cbatch,
            /// <summary>
            /// CASHBOOK BATCH HEADER
            /// </summary>
            cbatse,
            /// <summary>
            /// Project Carrier File
            /// </summary>
            ccarr,
            /// <summary>
            /// Project Category File
            /// </summary>
            ccatg,
            /// <summary>
            /// Cheque Details File
            /// </summary>
            cdetl,
            /// <summary>
            /// Discount File
            /// </summary>
            cdisc,
            /// <summary>
            /// CURRENCY FACTORS RECORD
            /// </summary>
            cfact,
            /// <summary>
            /// Credit Header File
            /// </summary>
            cghead,
            /// <summary>
            /// Credit line records
            /// </summary>
            cgline,
            /// <summary>
            /// Transaction header
            /// </summary>
            chead,
            /// <summary>
            /// Cheques Headers File
            /// </summary>
            chval,
            /// <summary>
            /// Transaction line
            /// </summary>
            cline,
            /// <summary>
            /// Cheque Lists  File
            /// </summary>
            clist,
            /// <summary>
            /// Cashbook Currency Conversion Holding File
            /// </summary>
            clndcg,
            /// <summary>
            /// Cashbook Currency Conversion Holding File
            /// </summary>
            clndct,
            /// <summary>
            /// Cheque Match File
            /// </summary>
            cmatch,
            /// <summary>
            /// Cheque Name File
            /// </summary>
            cname,
            /// <summary>
            /// Cashbook Nominal A/C Code File
            /// </summary>
            cnoml,
            /// <summary>
            /// Cash Book Check File
            /// </summary>
            cnxtra,
            /// <summary>
            /// Cheque Parameter Record
            /// </summary>
            cparm,
            /// <summary>
            /// Sales Credit Note Control File
            /// </summary>
            crhead,
            /// <summary>
            /// Sales Credit Note File
            /// </summary>
            crline,
            /// <summary>
            /// Serial Number Sales Credit Notes File
            /// </summary>
            cserno,
            /// <summary>
            /// Cheque Split File
            /// </summary>
            csplit,
            /// <summary>
            /// The Job/Project Code File
            /// </summary>
            cstruc,
            /// <summary>
            /// Claim Settlement Type File
            /// </summary>
            cstwh,
            /// <summary>
            /// Cashbook Stock Take File
            /// </summary>
            ctakepr,
            /// <summary>
            /// Cashbook Stock Check File
            /// </summary>
            ctitem,
            /// <summary>
            /// Cashbook Track File
            /// </summary>
            ctrack,
            /// <summary>
            /// Transaction Fields.
            /// </summary>
            ctran,
            /// <summary>
            /// Transaction Extra Information
            /// </summary>
            ctxtra,
            /// <summary>
            /// Spreadsheet Headings File
            /// </summary>
            cview,
            /// <summary>
            /// Cashbook Warranty Check File
            /// </summary>
            cware,
            /// <summary>
            /// CHEQUE CATEGORY NAME & CODE FILE
            /// </summary>
            cwcat,
            /// <summary>
            /// Data Centre Login Details File
            /// </summary>
            dauth,
            /// <summary>
            /// The Department Codes File
            /// </summary>
            ddept,
            /// <summary>
            /// CRM  Action Contacts
            /// </summary>
            dmactcont,
            /// <summary>
            /// CRM  Activity
            /// </summary>
            dmactiv,
            /// <summary>
            /// CRM Activity contact resources
            /// </summary>
            dmactres,
            /// <summary>
            /// CRM  Activity Types
            /// </summary>
            dmacttype,
            /// <summary>
            /// CRM Contact Addresses
            /// </summary>
            dmaddr,
            /// <summary>
            /// CRM Call Objects
            /// </summary>
            dmcallxs,
            /// <summary>
            /// CRM Contact Customer Balance File
            /// </summary>
            dmcbal,
            /// <summary>
            /// CRM Data Update Log
            /// </summary>
            dmchanges,
            /// <summary>
            /// CRM Datalog Change File
            /// </summary>
            dmchglog,
            /// <summary>
            /// CRM Company Meetings Files
            /// </summary>
            dmcmpet,
            /// <summary>
            /// CRM Contact Names
            /// </summary>
            dmcname,
            /// <summary>
            /// CRM Contact Companies
            /// </summary>
            dmcomp,
            /// <summary>
            /// CRM Contacts
            /// </summary>
            dmcont,
            /// <summary>
            /// CRM Company Meeting fields
            /// </summary>
            dmcontfld,
            /// <summary>
            /// CRM Contact Group Definition
            /// </summary>
            dmcontgrp,
            /// <summary>
            /// CRM Contact Properties
            /// </summary>
            dmcontprps,
            /// <summary>
            /// CRM Configuration File
            /// </summary>
            dmcrmconf,
            /// <summary>
            /// CRM Company Meetings Registry
            /// </summary>
            dmcview,
            /// <summary>
            /// Area Dept Auth CRM
            /// </summary>
            dmdept,
            /// <summary>
            /// Service Request
            /// </summary>
            dmdocket,
            /// <summary>
            /// Engineer Active Area
            /// </summary>
            dmengarea,
            /// <summary>
            /// Engineer Cover Equipment
            /// </summary>
            dmengskill,
            /// <summary>
            /// Engineer Team
            /// </summary>
            dmengteam,
            /// <summary>
            /// Engineer Skill required
            /// </summary>
            dmeqskill,
            /// <summary>
            /// Equipment Types
            /// </summary>
            dmeqtype,
            /// <summary>
            /// Engineer Region
            /// </summary>
            dmereg,
            /// <summary>
            /// Site Equipment Structure
            /// </summary>
            dmestruc,
            /// <summary>
            /// Site Equipment Fault Codes
            /// </summary>
            dmfaults,
            /// <summary>
            /// Site Equipment Group
            /// </summary>
            dmgroup,
            /// <summary>
            /// Dotmailer Header
            /// </summary>
            dmhead,
            /// <summary>
            /// Help Files
            /// </summary>
            dmhelp,
            /// <summary>
            /// Site Equipment
            /// </summary>
            dmhelpeq,
            /// <summary>
            /// Labour Pricing
            /// </summary>
            dmhewpr,
            /// <summary>
            /// Help Short Cut Keys
            /// </summary>
            dmhighkeys,
            /// <summary>
            /// Spec Index
            /// </summary>
            dmid,
            /// <summary>
            /// IMPLEMENTOR USER LOCKS FILE
            /// </summary>
            dmimplock,
            /// <summary>
            /// Spec Categories
            /// </summary>
            dmindcat,
            /// <summary>
            /// Company Code Index
            /// </summary>
            dminvcod,
            /// <summary>
            /// Job Titles
            /// </summary>
            dmjobt,
            /// <summary>
            /// Keyboard mapping.
            /// </summary>
            dmkeymap,
            /// <summary>
            /// Knowledgebase
            /// </summary>
            dmknowl,
            /// <summary>
            /// Laptop Requirements
            /// </summary>
            dmlaptopcf,
            /// <summary>
            /// Dotmailer Lines
            /// </summary>
            dmline,
            /// <summary>
            /// Form Locking Groups
            /// </summary>
            dmlocgrp,
            /// <summary>
            /// CRM Contact Notes
            /// </summary>
            dmnotes,
            /// <summary>
            /// Other Catergories
            /// </summary>
            dmothcat,
            /// <summary>
            /// Action Viewings Requirement
            /// </summary>
            dmoview,
            /// <summary>
            /// Peripheral Items
            /// </summary>
            dmperitem,
            /// <summary>
            /// Service Request Stage
            /// </summary>
            dmphase,
            /// <summary>
            /// Stage Template Detail
            /// </summary>
            dmphasedet,
            /// <summary>
            /// Stage Template Header
            /// </summary>
            dmphasetpl,
            /// <summary>
            /// Spec Index
            /// </summary>
            dmpriorty,
            /// <summary>
            /// CRM Processes Properties
            /// </summary>
            dmprocprps,
            /// <summary>
            /// Laptop Types
            /// </summary>
            dmprodtype,
            /// <summary>
            /// Site Effectiveness Data
            /// </summary>
            dmreff,
            /// <summary>
            /// Datalog Remote File
            /// </summary>
            dmremlog,
            /// <summary>
            /// Engineer Access Records
            /// </summary>
            dmrlaptop,
            /// <summary>
            /// V1 REMOTE DATA APPLICATION SETTINGS
            /// </summary>
            dmrsset,
            /// <summary>
            /// SAMPLE FILE
            /// </summary>
            dmsamp,
            /// <summary>
            /// Service Areas
            /// </summary>
            dmsarea,
            /// <summary>
            /// CRM Engineer Remote Settings
            /// </summary>
            dmschset,
            /// <summary>
            /// Service Log
            /// </summary>
            dmserv,
            /// <summary>
            /// Service Charging Items
            /// </summary>
            dmservitem,
            /// <summary>
            /// Service Frequency
            /// </summary>
            dmservper,
            /// <summary>
            /// Service Support Types
            /// </summary>
            dmservtype,
            /// <summary>
            /// V2 Session File
            /// </summary>
            dmsession,
            /// <summary>
            /// Multi-visit Docket Group
            /// </summary>
            dmsgroup,
            /// <summary>
            /// Engineer Skills
            /// </summary>
            dmskills,
            /// <summary>
            /// SLA Profiles
            /// </summary>
            dmslaprof,
            /// <summary>
            /// Site Equipment Special Condition
            /// </summary>
            dmspeccnd,
            /// <summary>
            /// Deskpro Projects
            /// </summary>
            dmsproj,
            /// <summary>
            /// Reasons
            /// </summary>
            dmsreason,
            /// <summary>
            /// Purchase Orders
            /// </summary>
            dmsrvpo,
            /// <summary>
            /// Stages
            /// </summary>
            dmsstage,
            /// <summary>
            /// DATALOG DATA TRANSMISSION
            /// </summary>
            dmstrn,
            /// <summary>
            /// Sample or Trial Types
            /// </summary>
            dmstype,
            /// <summary>
            /// Engineer Team
            /// </summary>
            dmteams,
            /// <summary>
            /// Templates
            /// </summary>
            dmtemplate,
            /// <summary>
            /// Datalog Transaction file
            /// </summary>
            dmtran,
            /// <summary>
            /// Global User Preferences
            /// </summary>
            dmuserpref,
            /// <summary>
            /// CRM Callout Contact Details
            /// </summary>
            dmxsory,
            /// <summary>
            /// Company Details Index
            /// </summary>
            dname,
            /// <summary>
            /// Delivery Document Headers
            /// </summary>
            dodoc,
            /// <summary>
            /// Delivery Order File
            /// </summary>
            dohead,
            /// <summary>
            /// Delivery Order Line Items
            /// </summary>
            doline,
            /// <summary>
            /// Delivery Order Analysis File
            /// </summary>
            dparm,
            /// <summary>
            /// DELIVERY  RETURN  HEADER
            /// </summary>
            drhead,
            /// <summary>
            /// Delivery Return line
            /// </summary>
            drline,
            /// <summary>
            /// DOTMAILER PRODUCTS
            /// </summary>
            dsprod,
            /// <summary>
            /// Fixed Assets
            /// </summary>
            fasset,
            /// <summary>
            /// Assets Exceptions File
            /// </summary>
            fassex,
            /// <summary>
            /// Fixed Assets Location of Changes File
            /// </summary>
            fasslc,
            /// <summary>
            /// Fixed Asset Category File
            /// </summary>
            fcatg,
            /// <summary>
            /// Asset Cash Flow
            /// </summary>
            fcfdta,
            /// <summary>
            /// Fixed Asset Group File
            /// </summary>
            fgroup,
            /// <summary>
            /// Fixed Assets System Lisitng
            /// </summary>
            fgrpcf,
            /// <summary>
            /// Fixed Asset Insurance Record File
            /// </summary>
            finsr,
            /// <summary>
            /// Fixed Asset Location File
            /// </summary>
            floc,
            /// <summary>
            /// Nominal Fixed Assets
            /// </summary>
            fnoml,
            /// <summary>
            /// Fixed Asset Analysis File
            /// </summary>
            fparm,
            /// <summary>
            /// Asset Transaction File
            /// </summary>
            ftran,
            /// <summary>
            /// Fixed Assets Recrds Printer File
            /// </summary>
            ftrex,
            /// <summary>
            /// Payroll History
            /// </summary>
            habtrn,
            /// <summary>
            /// Benefits files
            /// </summary>
            hbenft,
            /// <summary>
            /// Holiday Authorisations
            /// </summary>
            hbhols,
            /// <summary>
            /// Disciplines File
            /// </summary>
            hdiscp,
            /// <summary>
            /// Timesheet Transactions
            /// </summary>
            hdttrn,
            /// <summary>
            /// Ethnic Background
            /// </summary>
            hethnc,
            /// <summary>
            /// Employee Wage Rates
            /// </summary>
            hewpr,
            /// <summary>
            /// Job Hour Transactions
            /// </summary>
            hjhtrn,
            /// <summary>
            /// Jobs Nominal Code File
            /// </summary>
            hjobs,
            /// <summary>
            /// Marital Status
            /// </summary>
            hmarrd,
            /// <summary>
            /// HR Analysis Names File
            /// </summary>
            hname,
            /// <summary>
            /// Payroll Analysis File
            /// </summary>
            hpanal,
            /// <summary>
            /// Payroll File
            /// </summary>
            hparm,
            /// <summary>
            /// National Insurance Categories File
            /// </summary>
            hpparm,
            /// <summary>
            /// Recruitment Analysis Headings File
            /// </summary>
            hrparm,
            /// <summary>
            /// HR Analysis Unit File
            /// </summary>
            hsanal,
            /// <summary>
            /// Annual Leave History
            /// </summary>
            hsltrn,
            /// <summary>
            /// Termination Reasons
            /// </summary>
            hsreas,
            /// <summary>
            /// Training Courses File
            /// </summary>
            htrain,
            /// <summary>
            /// Training Histroy
            /// </summary>
            htrtrn,
            /// <summary>
            /// Working Patterns
            /// </summary>
            hwkpat,
            /// <summary>
            /// Work Pattern Date Exceptions
            /// </summary>
            hwpatd,
            /// <summary>
            /// Cost Allocation Account Amendments File
            /// </summary>
            ialloc,
            /// <summary>
            /// Cost Allocation Heading
            /// </summary>
            idtab,
            /// <summary>
            /// Stock Header/Invoice
            /// </summary>
            ihead,
            /// <summary>
            /// Stock Parameters File
            /// </summary>
            iparm,
            /// <summary>
            /// Stock Transactions
            /// </summary>
            itran,
            /// <summary>
            /// BOM Extra Information
            /// </summary>
            iwxhead,
            /// <summary>
            /// BOM Extra Line COnsignment Related Information
            /// </summary>
            iwxtran,
            /// <summary>
            /// WIP Labour Issues Headers File
            /// </summary>
            jbhead,
            /// <summary>
            /// WIP Labour Issues Lines File
            /// </summary>
            jbline,
            /// <summary>
            /// Contracts Cost and Revenue Codes
            /// </summary>
            jccode,
            /// <summary>
            /// Labour Cost Centres
            /// </summary>
            jccost,
            /// <summary>
            /// Contracts Headers File
            /// </summary>
            jchead,
            /// <summary>
            /// Contract Cost Ledger File
            /// </summary>
            jcline,
            /// <summary>
            /// Contract Cost Centres File
            /// </summary>
            jcntr,
            /// <summary>
            /// Labour Cost Categories
            /// </summary>
            jctype,
            /// <summary>
            /// Contracts Department Code File
            /// </summary>
            jdept,
            /// <summary>
            /// Time Sheet Entry Headers File
            /// </summary>
            jehead,
            /// <summary>
            /// Time Sheet Entry Lines File
            /// </summary>
            jeline,
            /// <summary>
            /// Contracts Analysis File
            /// </summary>
            jparm,
            /// <summary>
            /// ARCHIVED WIP JOB HEADER
            /// </summary>
            jphead,
            /// <summary>
            /// ARCHIVED WIP JOB LINE
            /// </summary>
            jpline,
            /// <summary>
            /// JC Cost Rates
            /// </summary>
            jrate,
            /// <summary>
            /// Contracts Subset Distribution By Cost File
            /// </summary>
            jscon,
            /// <summary>
            /// Sub Contracting Categories
            /// </summary>
            jsctr,
            /// <summary>
            /// Contracts Spreadsheet Views
            /// </summary>
            jview,
            /// <summary>
            /// Contract Invoice History File
            /// </summary>
            jwipr,
            /// <summary>
            /// Label Products
            /// </summary>
            lcprod,
            /// <summary>
            /// Design File Headings
            /// </summary>
            ldefa,
            /// <summary>
            /// Design File Details
            /// </summary>
            ldetl,
            /// <summary>
            /// Document Configuration
            /// </summary>
            ldocs,
            /// <summary>
            /// Indiviual Elements in a label
            /// </summary>
            lelem,
            /// <summary>
            /// Label Production Job Files
            /// </summary>
            lihead,
            /// <summary>
            /// Labels Line File
            /// </summary>
            litran,
            /// <summary>
            /// PALM2000 GENERATED MESSAGES
            /// </summary>
            lmess,
            /// <summary>
            /// EDI Output Header File
            /// </summary>
            lphead,
            /// <summary>
            /// EDI Output Lines File
            /// </summary>
            lpline,
            /// <summary>
            /// Label Production Line Items
            /// </summary>
            lsegm,
            /// <summary>
            /// Print Style Sheet File
            /// </summary>
            lsheet,
            /// <summary>
            /// Data Design Table Headings
            /// </summary>
            ltabl,
            /// <summary>
            /// A/C Header File For NOMINAL A/C: Normal/Unposted Batches
            /// </summary>
            nacnt,
            /// <summary>
            /// BANK BALANCE FILE
            /// </summary>
            nbank,
            /// <summary>
            /// Budget Preparation File
            /// </summary>
            nbudg,
            /// <summary>
            /// Detailed Calendar File
            /// </summary>
            nclndd,
            /// <summary>
            /// Period Calendar File
            /// </summary>
            nclndh,
            /// <summary>
            /// Cost Centre Manager Tx Posting Ctl File
            /// </summary>
            ncntr,
            /// <summary>
            /// Nominal Multi Detail File
            /// </summary>
            ndetail,
            /// <summary>
            /// Wages Template Linked Cost Centres File
            /// </summary>
            ndetl,
            /// <summary>
            /// Cost Allocation File
            /// </summary>
            ndist,
            /// <summary>
            /// Counter File
            /// </summary>
            nextid,
            /// <summary>
            /// FINANCIAL ACCOUNT STATEMENTS
            /// </summary>
            nfact,
            /// <summary>
            /// Nominal Multiple Transaction Header File
            /// </summary>
            nhead,
            /// <summary>
            /// Nominal History
            /// </summary>
            nhist,
            /// <summary>
            /// NOMINAL A/C JOURNAL NARRATIVES MEMO FILE
            /// </summary>
            njmemo,
            /// <summary>
            /// Accruals and Prepayments
            /// </summary>
            njob,
            /// <summary>
            /// Nominal Management Report Detlls File
            /// </summary>
            nmrdet,
            /// <summary>
            /// Nominal Management Report Headerss File
            /// </summary>
            nmrep,
            /// <summary>
            /// Nominal Management Report File
            /// </summary>
            nmrhed,
            /// <summary>
            /// Nominal A/C Parameter Record
            /// </summary>
            nparm,
            /// <summary>
            /// PROJECT HISTORY
            /// </summary>
            nproj,
            /// <summary>
            /// Release Pakage---Sytem Profile System
            /// </summary>
            nrpkey,
            /// <summary>
            /// SUBSCRIPTION PRODUCTS
            /// </summary>
            nsubt,
            /// <summary>
            /// Nominal Batch Trans Feed File
            /// </summary>
            ntran,
            /// <summary>
            /// TRANSACTION TYPE REF FILE
            /// </summary>
            ntype,
            /// <summary>
            /// Nominal TAX/VAT REFERENCES /Currency Translation Methods/ VAT Classifications
            /// </summary>
            nvat,
            /// <summary>
            /// SPREADSHEET VIEW FILE
            /// </summary>
            nview,
            /// <summary>
            /// Payroll Cost Allocation Account Changes File
            /// </summary>
            palloc,
            /// <summary>
            /// Payroll Cost Allocation Analysis File
            /// </summary>
            panal,
            /// <summary>
            /// SUPPLIER ANALYSIS INFORMATION
            /// </summary>
            pcontattr,
            /// <summary>
            /// PURCHASE ORDER BUFFER FILE FOR AUTOMATIC DOWNLOAD
            /// </summary>
            pdbufs,
            /// <summary>
            /// D.D.T ALLOCATION FILE
            /// </summary>
            pdealloch,
            /// <summary>
            /// PURCHASE DELIVERY TERMS
            /// </summary>
            pdealloct,
            /// <summary>
            /// PURCHASE ORDER EDI BUFFER FILE
            /// </summary>
            pedufs,
            /// <summary>
            /// Purchase order headers
            /// </summary>
            phead,
            /// <summary>
            /// Purchase History
            /// </summary>
            phist,
            /// <summary>
            /// Purchase Order Line Items
            /// </summary>
            pline,
            /// <summary>
            /// Procurement Reqisition Header
            /// </summary>
            plook,
            /// <summary>
            /// Purchase Matching File
            /// </summary>
            pmatch,
            /// <summary>
            /// Supplier Name File
            /// </summary>
            pname,
            /// <summary>
            /// Nominal Codes
            /// </summary>
            pnoml,
            /// <summary>
            /// Purchase Ledger Analysis File
            /// </summary>
            pparm,
            /// <summary>
            /// SUPPLIER PROFILES FILE
            /// </summary>
            pprfls,
            /// <summary>
            /// Free-format purchase orders and invoices.
            /// </summary>
            ppurch,
            /// <summary>
            /// Purchase Reasons
            /// </summary>
            preasn,
            /// <summary>
            /// Purchase Delivery Terms
            /// </summary>
            pterms,
            /// <summary>
            /// Purchase Invoices and Credits
            /// </summary>
            ptran,
            /// <summary>
            /// Spreadsheet Headings File
            /// </summary>
            pview,
            /// <summary>
            /// Sales Order Processing Cost Allocation Account Amendments File
            /// </summary>
            salloc,
            /// <summary>
            /// Sales Order Processing File
            /// </summary>
            sanal,
            /// <summary>
            /// CUSTOMER CONTACT ATTRIBUTES
            /// </summary>
            scontattr,
            /// <summary>
            /// Sales Order Entry File
            /// </summary>
            sdealloch,
            /// <summary>
            /// Sales Delivery Terms
            /// </summary>
            sdealloct,
            /// <summary>
            /// CUSTOMER ANALYSIS FILE FOR MOVEMENTS
            /// </summary>
            shist,
            /// <summary>
            /// User Defined Dispatch Note Headers
            /// </summary>
            sladlett,
            /// <summary>
            /// User Defined Contents File
            /// </summary>
            sladlopts,
            /// <summary>
            /// Sales Campaigns Header File
            /// </summary>
            slcmacts,
            /// <summary>
            /// IAI Price Look
            /// </summary>
            slook,
            /// <summary>
            /// Customer Name File
            /// </summary>
            sname,
            /// <summary>
            /// Sales  Nominal Codes
            /// </summary>
            snoml,
            /// <summary>
            /// Sales Ledger Analysis Control File
            /// </summary>
            sparm,
            /// <summary>
            /// Customer Profile
            /// </summary>
            sprfls,
            /// <summary>
            /// Sales Reasons
            /// </summary>
            sreasn,
            /// <summary>
            /// Sales Order Header File
            /// </summary>
            ssale,
            /// <summary>
            /// Sales Delivery Terms
            /// </summary>
            sterms,
            /// <summary>
            /// Sales Ledger Transactions
            /// </summary>
            stran,
            /// <summary>
            /// Spreadsheet Views File
            /// </summary>
            sview,
            /// <summary>
            /// Product Bundle File
            /// </summary>
            swxsgrp,
            /// <summary>
            /// Country Codes File
            /// </summary>
            vcntry,
            /// <summary>
            /// Globally Defined Common Narratives
            /// </summary>
            vcomm,
            /// <summary>
            /// IAI Value Manager Look Screen
            /// </summary>
            vlook,
            /// <summary>
            /// Wages Analysis Bank Records
            /// </summary>
            wbank,
            /// <summary>
            /// Carpenter's Control, Monthly
            /// </summary>
            wcarp,
            /// <summary>
            /// Payroll Calendar
            /// </summary>
            wclndr,
            /// <summary>
            /// Converted Code File
            /// </summary>
            wcnvd,
            /// <summary>
            /// Deductions Table
            /// </summary>
            wconf,
            /// <summary>
            /// BusyPro Payroll Contact File
            /// </summary>
            wcontacts,
            /// <summary>
            /// Expenses & Benefits File
            /// </summary>
            wcrbnft,
            /// <summary>
            /// Payroll Control File
            /// </summary>
            wctrl,
            /// <summary>
            /// Covering letter presets.
            /// </summary>
            wcvrlett,
            /// <summary>
            /// Departmental Analysis File
            /// </summary>
            wdept,
            /// <summary>
            /// Employees
            /// </summary>
            weaos,
            /// <summary>
            /// 60% Rules File
            /// </summary>
            webp60,
            /// <summary>
            /// Employee Appraisal Reviews File
            /// </summary>
            weiarc,
            /// <summary>
            /// Employee Notes File
            /// </summary>
            wenarc,
            /// <summary>
            /// P11D NI COMP FIGURES
            /// </summary>
            wenic,
            /// <summary>
            /// Employee Third Party Enrolment File
            /// </summary>
            wenrol,
            /// <summary>
            /// Tax Year End Adjustments
            /// </summary>
            wepen,
            /// <summary>
            /// Employee Holiday Entitlement
            /// </summary>
            wephld,
            /// <summary>
            /// NHS
            /// </summary>
            wesmp,
            /// <summary>
            /// Statutory Maternity/Paternity/Adoption
            /// </summary>
            wespp,
            /// <summary>
            /// Statutory Date Ranges
            /// </summary>
            wesqds,
            /// <summary>
            /// SSP Monthly Employee Summary
            /// </summary>
            wesspt,
            /// <summary>
            /// Employee Training Courses
            /// </summary>
            wetxc,
            /// <summary>
            /// Employee/Provident Fund Account File
            /// </summary>
            wfund,
            /// <summary>
            /// Grade/Ward Section Levels
            /// </summary>
            wgarc,
            /// <summary>
            /// Grade & Group Changes record
            /// </summary>
            wggact,
            /// <summary>
            /// Grade/Group Notification Record
            /// </summary>
            wggaud,
            /// <summary>
            /// Grade/Group Email History
            /// </summary>
            wggeeh,
            /// <summary>
            /// Grade/Ward User Assignments
            /// </summary>
            wggusr,
            /// <summary>
            /// Grades Definitions File
            /// </summary>
            wgonf,
            /// <summary>
            /// Grade/Ward Section Records
            /// </summary>
            wgrup,
            /// <summary>
            /// Employee History
            /// </summary>
            whist,
            /// <summary>
            /// Wages Holiday Adjustments Transaction File
            /// </summary>
            whtran,
            /// <summary>
            /// MERGED HOLIDAY/SICKNESS file
            /// </summary>
            wmisc,
            /// <summary>
            /// Employee Name Index
            /// </summary>
            wname,
            /// <summary>
            /// National Insurance Tables
            /// </summary>
            wnitb,
            /// <summary>
            /// Wages Nominal Codes
            /// </summary>
            wnoml,
            /// <summary>
            /// Employee Salary Details
            /// </summary>
            wnxtra,
            /// <summary>
            /// P32 AUTOCASH EMPLOYER OWE
            /// </summary>
            wp32ea,
            /// <summary>
            /// P32 AUTOCASH
            /// </summary>
            wp32py,
            /// <summary>
            /// P32 AUTOCASH ACCOUNTING TRANSACTIONS
            /// </summary>
            wp32tr,
            /// <summary>
            /// Payroll Parameters
            /// </summary>
            wparm,
            /// <summary>
            /// Employee Pay Elements Definitions File
            /// </summary>
            wpayd,
            /// <summary>
            /// Pay elements by employee
            /// </summary>
            wpaye,
            /// <summary>
            /// PayElement Cost Centres File
            /// </summary>
            wpayec,
            /// <summary>
            /// Payroll Elements Submitted for Payment File
            /// </summary>
            wpayes,
            /// <summary>
            /// Department Payroll Totals Analysis File
            /// </summary>
            wpdept,
            /// <summary>
            /// Payroll Nominal Group File
            /// </summary>
            wpngp,
            /// <summary>
            /// Payroll Nominal Posting File
            /// </summary>
            wpnps,
            /// <summary>
            /// Costing Analysis File
            /// </summary>
            wpnpy,
            /// <summary>
            /// Nominal Posting Cost Centres File
            /// </summary>
            wpnsc,
            /// <summary>
            /// Payroll Grade Profile File
            /// </summary>
            wprof,
            /// <summary>
            /// PAYROLL ELEMENT SALARY CONDITIONS
            /// </summary>
            wscon,
            /// <summary>
            /// SSP Sickness Days analysis
            /// </summary>
            wsqddt,
            /// <summary>
            /// Employee absences Register
            /// </summary>
            wsqdhr,
            /// <summary>
            /// Employee Sickness Titles
            /// </summary>
            wssmp,
            /// <summary>
            /// Stat Sick Pay Absences Descriptions File
            /// </summary>
            wsspt,
            /// <summary>
            /// Employee Transaction Details
            /// </summary>
            wtran,
            /// <summary>
            /// Wages Spreadsheet Views
            /// </summary>
            wview,
            /// <summary>
            /// Savings Option Changes/ Transaction Backup file
            /// </summary>
            zcodat,
            /// <summary>
            /// COMMON EMPLOYEE AND SUPPLIER CONTACTS
            /// </summary>
            zcontacts,
            /// <summary>
            /// CONTACT LOCKING FILE
            /// </summary>
            zlock,
            /// <summary>
            /// COMMON EMPLOYEE AND SUPPLIER NOTES
            /// </summary>
            znotes,
            /// <summary>
            /// 7Rule Applicability
            /// </summary>
            zpool,
            /// <summary>
            /// AUTOCASH CHECK LOGIN
            /// </summary>
            zpubhist,
            /// <summary>
            /// Index Number Control
            /// </summary>
            zrcsl,
            /// <summary>
            /// Tax/VAT Codes
            /// </summary>
            ztax,
            /// <summary>
            /// FINANCIAL YEAR END ACCOUNTS LETTERS
            /// </summary>
            zvonline,
            /// <summary>
            /// VOLUME LICENSING USAGE
            /// </summary>
            zvtran,
            /// <summary>
            /// WEBSHOP EXTENSION
            /// </summary>
            zwxaudit,
            /// <summary>
            /// DATALOG REMOTE File
            /// </summary>
            zwximb,
            /// <summary>
            /// WEBSHOP EXTENSION COMS LOG
            /// </summary>
            zwximc,
            /// <summary>
            /// Websop EXTENSION DATALOG REMOTE CODE FILE
            /// </summary>
            zwximf,
            /// <summary>
            /// DATALOG STOCK TAKE FILE
            /// </summary>
            zwximsdd,
            /// <summary>
            /// WEB EXTENSION DATALOG STOCK TAKE REFERENCE FILE
            /// </summary>
            zwximsdh,
            /// <summary>
            /// DATALOG REMOTE PDA TEXT INPUT FILE
            /// </summary>
            zwximt,
            /// <summary>
            /// DATALOG TAKE ORDER TABLE
            /// </summary>
            zwximtse,
            /// <summary>
            /// WEB EXTENSION DATALOG TAKE ORDER HOLDING TABLE
            /// </summary>
            zwximtsh,
            /// <summary>
            /// DATALOG STOCK ORDER TP01OR FIELDS
            /// </summary>
            zwximtss,
            /// <summary>
            /// WEBSHOP CURRENT TASK FILE FOR MULTKPLE EXTENSIONS
            /// </summary>
            zwxtskmp,
            /// <summary>
            /// Datalog MultiFunctional Scanner Entry Files
            /// </summary>
            zxchg,
        }
    }
}
