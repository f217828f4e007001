/*
 * Fills the system database for a newly created system number by copying template rows held under
 * system id " 0". Execute pads the number to two characters. Under a lock on the user-control
 * table it builds the ADMIN, MANAGER and USER users through MakeUser and writes them with one
 * SaveChanges before unlocking. It then copies each report-printer row of system " 0" to the new
 * system under a second table lock. MakeUser copies column-mapped properties by reflection, so
 * added SystemUserControl columns are carried over without code changes.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.ComponentModel.Composition;
using System.Reflection;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using System.ComponentModel.DataAnnotations.Schema;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PopulateAdditionalSystem", Description = "Create system database records after creation of new system")]
    public class Opera_PopulateAdditionalSystem : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var response = new SimpleMessage() { Success = true };

            // PadLeft(2) pads with spaces, so "5" becomes " 5", the same form as the " 0" template
            // id; a longer number is not truncated.
            string sysNo = (details as NamedStringsMessage).GetItem("SystemNumber").PadLeft(2);
         
            using (var sysctx = new SystemDatabase(coreObjects))
            {
                sysctx.OpenDatabase();
                sysctx.LockTables(TableLockingMode.WaitForLock, SystemTables.SystemUserControl);

                // these are standard user-levels, the functional access is specified as a SystemUserControl for 000
                MakeUser(sysctx, sysNo, "ADMIN", true);
                MakeUser(sysctx, sysNo, "MANAGER", true);
                MakeUser(sysctx, sysNo, "USER", false);
                // MakeUser only adds records to the context, so this single call writes all three
                // users, and the unlock comes after it so the lock covers the whole insert.
                sysctx.SaveChanges();
                sysctx.UnlockTables(SystemTables.SystemUserControl);

                // Filters on the padded template id " 0"; when that system has no rows, nothing is
                // copied and no lock is taken.
                var reportPrintControls = sysctx.SystemReportPrinterTables.Where(x => x.SystemId == " 0").ToList();
                if (reportPrintControls.Count > 0)
                {
                    sysctx.LockTables(TableLockingMode.WaitForLock, SystemTables.SystemReportPrinterTable);
                    foreach (var defaultReport in reportPrintControls)
                    {
                        SystemReportPrinterTable record = sysctx.GetNewSystemReportPrinterTable(true, true);
                        record.SystemId = sysNo;
                        record.ChainedReport = defaultReport.ChainedReport;
                        record.Date = defaultReport.Date;
                        record.DefaultEmailReport = defaultReport.DefaultEmailReport;
                        record.DefaultReport = defaultReport.DefaultReport;
                        record.Description = defaultReport.Description;
                        record.Document = defaultReport.Document;
                        record.LeftMargin = defaultReport.LeftMargin;
                        record.NoOfCopies = defaultReport.NoOfCopies;
                        record.PaperLength = defaultReport.PaperLength;
                        record.PaperSizeCode = defaultReport.PaperSizeCode;
                        record.PaperSource = defaultReport.PaperSource;
                        record.PaperWidth1Millimetre = defaultReport.PaperWidth1Millimetre;
                        record.ParentContext = defaultReport.ParentContext;
                        record.PrinterName = defaultReport.PrinterName;
                        record.PrintQuality = defaultReport.PrintQuality;
                        record.Report = defaultReport.Report;
                        record.ReportFunctions = defaultReport.ReportFunctions;
                        record.Time = defaultReport.Time;
                        record.Yresolution = defaultReport.Yresolution;
                        sysctx.SystemReportPrinterTables.Add(record);
                    }
                    sysctx.SaveChanges();
                    sysctx.UnlockTables(SystemTables.SystemReportPrinterTable);
                }
            }
            return response;
        }



        private bool MakeUser(SystemDatabase context, string sysNo, string userId, bool isManagerLevel)
        {
            bool result = true;

            // A template row with the same user id under system " 0" must exist, because the
            // reflection loop below reads every copied property from it.
            var template = context.SystemUserControls.FirstOrDefault(user => user.SystemId == " 0" && user.UserId == userId);
            var record = context.GetNewSystemUserControl(false, true);

            foreach (var pr in typeof(SystemUserControl).GetProperties().Where(p => !p.Name.StartsWith("_")))
            {
                // Only process real properties
                // Copy values from " 0"  to create new record.
                foreach (CustomAttributeData ca in pr.CustomAttributes)
                {
                    // Only properties mapped to a database column are copied; UpdatableProperty
                    // leaves out the key, the system id and the two values set after the loop.
                    if (ca.AttributeType == typeof(ColumnAttribute) && UpdatableProperty(pr.Name)) 
                    { 
                        
                            pr.SetValue(record, pr.GetValue(template));
                    }
                }
            }

            // Now override values as required

            record.Cos = "Z";
            record.SystemId = sysNo;
            // Count1 and Access have already been copied from the template, so the string is the
            // user id padded to 8 characters, Count1 right-aligned in 10, "Z" padded to 36 (the
            // value just put in Cos) and Access; the unsigned result of Sys2007 is stored in
            // Count2 as an int.
            uint encode = Pegasus.Opera3SE.FoxSys.Sys2007(userId.PadRight(8) + record.Count1.ToString().PadLeft(10) + "Z".PadRight(36) + record.Access);
            record.Count2 = (int)encode;

            context.SystemUserControls.Add(record);

            return result;
        }

        /// <summary>
        /// Returns false for the four columns that MakeUser sets itself or that must not be taken
        /// from the template row; every other column name is copied.
        /// </summary>
        private bool UpdatableProperty(string name)
        {
            if (name == "RecordId" || name == "SystemId" || name == "Count2" || name == "Cos") return false;
            return true;
        }
    }
}
