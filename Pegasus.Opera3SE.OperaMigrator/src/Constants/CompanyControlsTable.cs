namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// Column names for the company control table; values must match the database schema exactly,
    /// as they are used as column names.
    /// </summary>
    internal static class CompanyControlsTable
    {
        /// <summary>
        /// The control file table containing the details of all the managed
        /// company helper files.
        /// </summary>
        public const string SystemTableName = "seqco";
        /// <summary>
        /// A second table name for company data alongside seqco.
        /// </summary>
        public const string CompanyTableName = "zcodat";

        /// <summary>
        /// The foreign key to the company table file.
        /// </summary>
        public const string CompanyId = "co_code";

        /// <summary>
        /// Foreign key to the sysem table.
        /// </summary>
        public const string SystemId = "sysid";

        /// <summary>
        /// Defines whether a company database is on or off.
        /// </summary>
        public const string State = "state";

        /// <summary>
        /// The name of the company.
        /// </summary>
        public const string CompanyName = "co_name";

        /// <summary>
        /// The path to the data Opera 2 files.
        /// </summary>
        public const string DataPath = "co_subdir";

        /// <summary>
        /// The date of the last VAT return submission.
        /// </summary>
        public const string LastVatReturnDate = "co_lastvrn";

        /// <summary>
        /// The last ESL submission date.
        /// </summary>
        public const string LastEslDate = "co_lastesl";

        /// <summary>
        /// Last Supplementary Declaration submission date.
        /// </summary>
        public const string LastSdDate = "co_lastssd";

        /// <summary>
        /// Submission date column for the services part of the ESL.
        /// </summary>
        public const string SubmitDateForServicesEsl = "co_lstesl2";

        /// <summary>
        /// The name of the SQL server.
        /// </summary>
        public const string SqlServerName = "co_servername";

        /// <summary>
        /// The name of the company database.
        /// </summary>
        public const string SqlServerDatabaseName = "co_databasename";

        /// <summary>
        /// Identity column of the company control table.
        /// </summary>
        public const string Id = "id";

        /// <summary>
        /// UNUSED; OperationsIIPath
        /// </summary>
        public const string OperationsIIPath = "co_opertn";
        /// <summary>
        /// Stock to nominal flag for the Operations II link.
        /// </summary>
        public const string OperationsIIStockToNominalFlag = "co_opst2nl";

        /// <summary>
        /// UNUSED; Company is currently being backed up
        /// </summary>
        public const string BeingBackedUpFlag = "co_inbkp";

        /// <summary>
        /// UNUSED; Stocktake means that stock levels will not be updated in real time for nominal purposes
        /// </summary>
        public const string StocktakeFlag = "co_stktake";
        /// <summary>
        /// The following flags record which ledgers post to or integrate with one another for the
        /// company.
        /// </summary>
        public const string P11DFlag = "co_p11d";
        public const string PayrollToNominalFlag = "co_wg2nl";
        public const string FixedAssetsToNominalFlag = "co_fa2nl";
        public const string PayrollToCashbookFlag = "co_wg2cb";
        public const string PurchaseToFixedAssetsFlag = "co_pl2fa";
        public const string PIRAndPOPToFixedAssetsFlag = "co_pop2fa";
        public const string PurchaseLedgerToCostingFlag = "co_pir2jc";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string SalesLedgerToCostingFlag = "co_sl2jc";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string StockToCostingFlag = "co_st2jc";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string POPToCostingFlag = "co_po2jc";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string BOMToCostingFlag = "co_bm2jc";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string SPMToCostingFlag = "co_spm2cst";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string SOPToBOMFlag = "co_bm2sop";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string SPMToStockFlag = "co_srv2stk";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string SPMToSOPFlag = "co_srv2sop";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string CostingToPayrollFlag = "co_jc2wg";

        /// <summary>
        /// controls the level of restriction between dates (periods) and years in posting
        /// </summary>
        public const string OpenPeriodAccountingFlag = "co_opanl";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string RealTimeUpdateOfNominalFlag = "co_rtupdnl";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string NominalCostCentresFlag = "co_coston";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string AdvancedNominalProjectsFlag = "co_advproj";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string AdvancedNominalJobFlag = "co_advjob";

        /// <summary>
        /// Cashbook Used
        /// </summary>
        public const string CashbookFlag = "co_cashb";

        /// <summary>
        /// UNUSED [Used in Purchase Ledger]
        /// </summary>
        public const string PurchaseInvoiceRegisterFlag = "co_usepir";

        /// <summary>
        /// traceability used
        /// </summary>
        public const string TraceabilityFlag = "co_trace";

        /// <summary>
        /// Landed costs used
        /// </summary>
        public const string LandedCostsFlag = "co_uselc";
        /// <summary>
        /// The column names below are fixed by the schema and keep their short forms; renaming a
        /// constant's value breaks lookups.
        /// </summary>
        public const string GatewayFlag = "co_ecgate";
        public const string SalesToNominalFlag = "co_sl2nl";
        public const string PurchaseToNominalFlag = "co_pl2nl";
        public const string StockToNominalFlag = "co_st2nl";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string ECDespatchesSDFlag = "co_despssd";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string DespatchesIncludeDeliveryTermsFlag = "co_sddespdel";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string ECArrivalsSDFlag = "co_arrvssd";

        /// <summary>
        /// UNUSED
        /// </summary>
        public const string ArrivalsIncludeDeliveryTermsFlag = "co_sdarrdel";

        /// <summary>
        /// Indicates whether the ESL Statement feature is enabled for this company.
        /// </summary>
        public const string ECSalesListFlag = "co_salelst";

        /// <summary>
        /// The company's main EORI number.
        /// </summary>
        public const string EORINumber = "co_eori";

        /// <summary>
        /// The company's second EORI number.
        /// </summary>
        public const string SecondEORINumber = "co_eori2";

        /// <summary>
        /// The company's third EORI number.
        /// </summary>
        public const string ThirdEORINumber = "co_eori3";

        //Used for CSV Validation only - not stored in seqco
        /// <summary>
        /// The company's IOSS/OSS number.
        /// </summary>
        public const string IossOssNumber = "co_iossno";
    }
}
