/*
 * Builds the rows and named parameters of a stock-to-nominal transfer report on top of
 * CoreServerReport. GetReportData takes the transfers supplied in InputData and adds to each a
 * description and two flags looked up from the company's nominal accounts by account code and cost
 * centre code. GetReportParameters turns the InputParameters fields, plus a company name read
 * through the company and system database contexts, into parameters keyed by the
 * ReportParameterNames constants. The sample methods return fixed rows and parameters of the same
 * shape without reading any database, and the two error methods add nothing to the base class
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Reports.CoreReport;
using Pegasus.Opera3SE.Reports.StockTransferServerReport.ReportModels;
using Pegasus.Opera3SE.Reports.StockTransferServerReport.ReportViewers;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Reports.StockTransferServerReport
{
    public class StockTransferReport : CoreServerReport<ReportDetailItem, ReportViewer, InputParameters, InputData>
    {
        /// <summary>
        /// Holds the three nominal-account values copied onto each detail row; a dictionary of
        /// these is built once per GetReportData call, so each transfer needs only key lookups
        /// instead of a search through the accounts.
        /// </summary>
        private struct NAValues
        {
            public string Description;
            public bool DistributionAccount;
            public bool SummaryTransfer;
        }

        /// <summary>
        /// Supplies the fixed design name through the base class's override, so this report always
        /// starts from the same design.
        /// </summary>
        protected override string GetDefaultDesignName()
        {
            return "NominalStockTransferReport";
        }

        /// <summary>
        /// Builds the dictionary first, then projects each transfer, in input order, into one row.
        /// The key is the account code joined directly to the cost centre code, so account "1000"
        /// with cost centre "CC1" keys as "1000CC1"; a null part adds nothing to the string.
        /// ToDictionary throws ArgumentException if two nominal accounts produce the same key,
        /// which stops the report. A transfer whose key is absent gets an empty Description and
        /// false for both flags rather than an error. The other ten fields are copied unchanged,
        /// and Value keeps its sign.
        /// </summary>
        protected override List<ReportDetailItem> GetReportData()
        {
            // Get summary values to apply to detail items
            var NAData = Data.CompanyDatabaseContext.StockToNominalCompany.NominalAccounts
                        .ToDictionary(x => x.NominalAccountCode + x.CostCentreCode,
                                      x =>  new NAValues()
                                                {
                                                    Description = x.Description,
                                                    DistributionAccount = x.DistributionAccount,
                                                    SummaryTransfer = x.SummaryTransfer,
                                                });

            // Summary values added to detail item
            return Data.StockNominalTransfers.Select(s => new ReportDetailItem
            {
                NominalAccountCode = s.NominalAccountCode,
                CostCentreCode = s.CostCentreCode,
                StockTranDate = s.StockTranDate,
                Reference = s.Reference,
                Comment = s.Comment,
                NominalProjectCode = s.NominalProjectCode,
                NominalDepartmentCode = s.NominalDepartmentCode,
                Value = s.Value,
                StockType = s.StockType,
                StockTypeDisplayText = s.StockTypeDisplayText,
                Description = NAData.ContainsKey(s.NominalAccountCode + s.CostCentreCode)
                            ? NAData[s.NominalAccountCode + s.CostCentreCode].Description
                            : String.Empty,
                SummaryTransfer =  NAData.ContainsKey(s.NominalAccountCode + s.CostCentreCode)
                            ? NAData[s.NominalAccountCode + s.CostCentreCode].SummaryTransfer
                            : false,
                DistributionAccount = NAData.ContainsKey(s.NominalAccountCode + s.CostCentreCode)
                            ? NAData[s.NominalAccountCode + s.CostCentreCode].DistributionAccount
                            : false
            }).ToList();
        }

        /// <summary>
        /// Adds no checks of its own and returns the base class's data errors unchanged.
        /// </summary>
        protected override List<string> GetReportDataErrors()
        {
            return base.GetReportDataErrors();
        }

        /// <summary>
        /// Likewise returns only the base class's parameter errors; no field of InputParameters,
        /// such as the order of StartDate and EndDate, is checked here.
        /// </summary>
        protected override List<string> GetParameterErrors()
        {
            return base.GetParameterErrors();
        }

        /// <summary>
        /// Each InputParameters field is passed through as it is, with unset nullable dates staying
        /// null; only SourceCompanyName is computed, by ReportHelper from the company and system
        /// database contexts, so Data must be populated before this runs.
        /// </summary>
        protected override List<CoreReportParameter> GetReportParameters()
        {
            return new List<CoreReportParameter>
                {
                    new CoreReportParameter(ReportParameterNames.SourceCompanyName, ReportHelper.GetCompanyName(Data.CompanyDatabaseContext, Data.SystemDatabaseContext)),
                    new CoreReportParameter(ReportParameterNames.SystemUser, Parameters.UserName),
                    new CoreReportParameter(ReportParameterNames.SystemDate, Parameters.SystemDate),
                    new CoreReportParameter(ReportParameterNames.OpaInUse, Parameters.OpaInUse),
                    new CoreReportParameter(ReportParameterNames.ReportOnly, Parameters.ReportOnly),
                    new CoreReportParameter(ReportParameterNames.TransferImageSummary, Parameters.TransferImageSummary),
                    new CoreReportParameter(ReportParameterNames.LinkedCompanyName, Parameters.LinkedCompanyName),
                    new CoreReportParameter(ReportParameterNames.OpaDescription, Parameters.OpaDescription),
                    new CoreReportParameter(ReportParameterNames.StartDate, Parameters.StartDate),
                    new CoreReportParameter(ReportParameterNames.EndDate, Parameters.EndDate),
                    new CoreReportParameter(ReportParameterNames.JournalNumber, Parameters.JournalNumber),
                    new CoreReportParameter(ReportParameterNames.PeriodNumber, Parameters.PeriodNumber),
                    new CoreReportParameter(ReportParameterNames.Year, Parameters.Year)

                };
        }

        /// <summary>
        /// Names shared by the real and sample parameter lists, so both hand the report the same
        /// thirteen keys; changing a constant changes the key in both lists at once.
        /// </summary>
        private static class ReportParameterNames
        {
            public const string SystemUser = "SystemUser";
            public const string SystemDate = "SystemDate";
            public const string SourceCompanyName = "SourceCompanyName";
            public const string OpaInUse = "OpaInUse";
            public const string ReportOnly = "ReportOnly";
            public const string TransferImageSummary = "TransferImageSummary";
            public const string LinkedCompanyName = "LinkedCompanyName";
            public const string OpaDescription = "OpaDescription";
            public const string StartDate = "StartDate";
            public const string EndDate = "EndDate";
            public const string JournalNumber = "JournalNumber";
            public const string PeriodNumber = "PeriodNumber";
            public const string Year = "Year";

        }

        /// <summary>
        /// Six fixed rows for use without a database. The fifth row repeats the Account1/Cntr1 pair
        /// of the first, so the sample holds two rows under one account and cost centre, and the
        /// values mix signs and net to zero: 1.02 - 1.02 + 1.05 + 1.04 - 1.04 - 1.05 = 0.
        /// SummaryTransfer and DistributionAccount are never set, so every sample row has both
        /// flags false.
        /// </summary>
        protected override List<ReportDetailItem> GetSampleReportData()
        {
            return new List<ReportDetailItem>
            {

                new ReportDetailItem
                {
                    // StockTranDate uses DateTime.Now, so every sample row carries the time the
                    // list was built rather than a fixed date.
                    NominalAccountCode = "Account1",
                    CostCentreCode = "Cntr1",
                    StockTranDate = DateTime.Now,
                    Reference = "Reference1",
                    Comment = "Comment1",
                    NominalProjectCode = "Project1",
                    NominalDepartmentCode = "Depart01",
                    Value = 1.02M,
                    StockType = "StockType1",
                    StockTypeDisplayText = "Issue",
                    Description = "Description1"
                },
                new ReportDetailItem
                {
                    NominalAccountCode = "Account2",
                    CostCentreCode = "Cntr2",
                    StockTranDate = DateTime.Now,
                    Reference = "Reference2",
                    Comment = "Comment2",
                    NominalProjectCode = "Project2",
                    NominalDepartmentCode = "Depart02",
                    Value = -1.02M,
                    StockType = "StockType2",
                    StockTypeDisplayText = "Receipt",
                    Description = "Description2"
                },
                new ReportDetailItem
                {
                    NominalAccountCode = "Account3",
                    CostCentreCode = "Cntr3",
                    StockTranDate = DateTime.Now,
                    Reference = "Reference3",
                    Comment = "Comment3",
                    NominalProjectCode = "Project3",
                    NominalDepartmentCode = "Depart03",
                    Value = 1.05M,
                    StockType = "StockType3",
                    StockTypeDisplayText = "Issue",
                    Description = "Description3"
                },
                new ReportDetailItem
                {
                    NominalAccountCode = "Account4",
                    CostCentreCode = "Cntr4",
                    StockTranDate = DateTime.Now,
                    Reference = "Reference4",
                    Comment = "Comment4",
                    NominalProjectCode = "Project4",
                    NominalDepartmentCode = "Depart04",
                    Value = 1.04M,
                    StockType = "StockType4",
                    StockTypeDisplayText = "Issue",
                    Description = "Description4"
                },
                new ReportDetailItem
                {
                    NominalAccountCode = "Account1",
                    CostCentreCode = "Cntr1",
                    StockTranDate = DateTime.Now,
                    Reference = "Reference1",
                    Comment = "Comment1",
                    NominalProjectCode = "Project5",
                    NominalDepartmentCode = "Depart05",
                    Value = -1.04M,
                    StockType = "StockType4",
                    StockTypeDisplayText = "Issue",
                    Description = "Description4"
                },
                new ReportDetailItem
                {
                    NominalAccountCode = "Account5",
                    CostCentreCode = "Cntr5",
                    StockTranDate = DateTime.Now,
                    Reference = "Reference5",
                    Comment = "Comment5",
                    NominalProjectCode = "Project6",
                    NominalDepartmentCode = "Depart06",
                    Value = -1.05M,
                    StockType = "StockType5",
                    StockTypeDisplayText = "Issue",
                    Description = "Description5"
                },
            };
        }

        /// <summary>
        /// Supplies the same thirteen names as GetReportParameters with placeholder values; the
        /// company name is a literal here, so no database context is read.
        /// </summary>
        protected override List<CoreReportParameter> GetSampleReportParameters()
        {
            return new List<CoreReportParameter>
                {
                    new CoreReportParameter(ReportParameterNames.SystemUser, "Some text"),
                    new CoreReportParameter(ReportParameterNames.SystemDate, DateTime.Now),
                    new CoreReportParameter(ReportParameterNames.SourceCompanyName, "Some text"),
                    new CoreReportParameter(ReportParameterNames.OpaInUse, false),
                    new CoreReportParameter(ReportParameterNames.ReportOnly, false),
                    new CoreReportParameter(ReportParameterNames.TransferImageSummary, false),
                    new CoreReportParameter(ReportParameterNames.LinkedCompanyName, "Some text"),
                    new CoreReportParameter(ReportParameterNames.OpaDescription, "Some text"),
                    new CoreReportParameter(ReportParameterNames.StartDate, DateTime.Now),
                    new CoreReportParameter(ReportParameterNames.EndDate, DateTime.Now),
                    new CoreReportParameter(ReportParameterNames.JournalNumber, 1),
                    new CoreReportParameter(ReportParameterNames.PeriodNumber, 1),
                    new CoreReportParameter(ReportParameterNames.Year, 1)
                };
        }
    }
}
