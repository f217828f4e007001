/*
 * Bundles what a reversing journal report run needs: the nominal transactions to include, the
 * journal number, the year and period text, the file and design names, the user, the system date,
 * and contexts for the company and system databases. The list and both contexts stay null until
 * assigned.
 */
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd.Models
{
    
    public class GenerateReversingJournalReportModel
    {
        public List<NominalTransaction> ReversingJournalReportRecords { get; set; }
        public int JournalNumber { get; set; }
        public string NominalYearAndPeriod { get; set; }
        public string FileName { get; set; }
        public string ReportDesignName { get; set; }
        public string InputBy { get; set; } 
        public DateTime SystemDate { get; set; }
        public CompanyDatabase TargetCompanyContext { get; set; }
        public SystemDatabase SystemContext { get; set; }
    }
}
