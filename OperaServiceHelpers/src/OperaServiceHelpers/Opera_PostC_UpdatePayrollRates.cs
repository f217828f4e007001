/*
 * Deploys payroll rates into one or more company databases as a post-update step, but only when
 * Payroll is activated and either the ForceUpdates parameter or the AutoDeployRates setting allows
 * it. Execute splits the comma-separated DatabaseKeys value and hands each code, in its own
 * parameter message, to ProcessCompany. The helpers open the system and company databases, lock
 * tables, replace a destination table's rows with a source table's rows through raw SQL, copy the
 * single frwmisc settings row onto every payroll option row, and write next-id values. One
 * SimpleMessage is threaded through the helpers: each sets Success false with a MessageText on
 * failure, and steps guarded by Success do nothing once it is false. ReplaceTableValues collects
 * the table and next-id pairs that UpdateNextIds saves.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using OperaServiceHelpers.ExtensionMethods.Arrays;
using OperaServiceHelpers.ExtensionMethods.DataReader;
using OperaServiceHelpers.ExtensionMethods.DataTables;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostC.UpdatePayrollRates",
                    Description = "Post-Update for Company - Update payroll rates",
                    SequenceName = "PostCompanyUpdate",
                    SequenceOrder = 1000)]
    public partial class Opera_PostC_UpdatePayrollRates : IServerHelper
    {
        #region Command parameters

        /// <summary>
        /// Keys read from the NamedStringsMessage request: DatabaseKeys holds one or more
        /// comma-separated company codes, and ForceUpdates bypasses the auto-deploy setting when it
        /// is exactly "true".
        /// </summary>
        private static class CommandParameters
        {
            public const string DatabaseKeys = "DatabaseKeys";
            public const string ForceUpdates = "ForceUpdates";
        }
        #endregion

        #region IServerHelper Implementation
        /// <summary>
        /// Returns the SimpleMessage that ShouldDeployRates and ProcessCompany update. When
        /// deployment is declined, Success stays true unless DatabaseKeys was missing, so a skipped
        /// run is not reported as an error.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            var parameters = details as NamedStringsMessage;
            var companyCode = parameters.GetItem(CommandParameters.DatabaseKeys);
            coreObjects.Logging.WriteInfo("Performing Post-Update payroll rates for Company " + (companyCode ?? "Unkonwn") + ".");

            // The split is only reached after ShouldDeployRates has confirmed that DatabaseKeys is
            // non-empty. Empty entries are dropped and each code is trimmed, so "A01, B02,,"
            // yields A01 then B02. Each call's returned message is passed into the next call, so
            // companies are processed in list order and share one result.
            if (ShouldDeployRates(details, coreObjects, result))
                foreach (var code in companyCode.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()))
                {
                    // A fresh message carrying only this single code is built, so ProcessCompany
                    // is given one company rather than the whole list.
                    var companyDetails = new NamedStringsMessage();
                    companyDetails.AddItem(CommandParameters.DatabaseKeys, code);
                    result = ProcessCompany(header, companyDetails, coreObjects, result);
                }

            return result;
        }

        /// <summary>
        /// Applies three checks in order: Payroll activation, presence of DatabaseKeys, then
        /// ForceUpdates or the AutoDeployRates setting. Each check is guarded by the outcome of the
        /// previous one, so only the first failing check sets the message. Only the missing-key
        /// case marks commandResult as failed; the other two just explain the skip.
        /// </summary>
        private bool ShouldDeployRates(MessageBase details, ICoreObjects coreObjects, SimpleMessage commandResult)
        {
            bool result = true;
            coreObjects.Logging.WriteInfo("Checking that rates should be deployed");

            NamedStringsMessage parameters = details as NamedStringsMessage;

            if (result && !coreObjects.Activation.GetFlags().ContainsKey("MW")) // Payroll is not in the activation
            {
                result = false;
                commandResult.MessageText = "Request to deploy rates will be ignored since Payroll is not in the activation.";
            }

            // no database key provided
            if (result && String.IsNullOrEmpty(parameters.GetItem(CommandParameters.DatabaseKeys)))
            {
                result = false;
                commandResult.MessageText = "Error. Parameter 'DatabaseKeys' has not been specified.";
                commandResult.Success = false;
            }

            // not forced with provided parameter
            if (result)
            {
                // not forced and auto deploy flag is off
                if ((parameters.GetItem(CommandParameters.ForceUpdates) ?? "false") != "true" && !DoAutoDeployRates(coreObjects))
                {
                    result = false;
                    commandResult.MessageText = "Auto deploy rates flag is off. Rates will not be deployed.";
                }
            }
            // Every declining branch sets MessageText, so each skip is logged once here.
            if (!result && !String.IsNullOrEmpty(commandResult.MessageText))
                coreObjects.Logging.WriteInfo(commandResult.MessageText);

            return result;
        }

        /// <summary>
        /// Writes the next id for each table name: an existing SystemNextIds entry is overwritten
        /// and a missing one is created, then everything is saved in one call. The pairs come from
        /// ReplaceTableValues, so a pair of (table, 10) sets that table's next id to 10. The
        /// incoming Success is not checked. A save failure is recorded in result rather than
        /// thrown, and on success result is returned unchanged, so an earlier failure is kept.
        /// </summary>
        private SimpleMessage UpdateNextIds(List<KeyValuePair<string, int>> nextIds, CompanyDatabase companyDb, ICoreObjects coreObjects, SimpleMessage result)
        {
            // Update the NextId table for the passed tables
            foreach (var nextId in nextIds)
            {
                var cachedRnId = companyDb.SystemNextIds.FirstOrDefault(n => n.Tablename == nextId.Key);
                if (cachedRnId == null)
                {
                    cachedRnId = companyDb.GetNewSystemNextId(false, true);
                    cachedRnId.Tablename = nextId.Key;
                    cachedRnId.Nextid = nextId.Value;
                    companyDb.SystemNextIds.Add(cachedRnId);
                }
                else
                {
                    cachedRnId.Nextid = nextId.Value;
                }
            }

            // save
            try
            {
                companyDb.SaveChanges();
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.MessageText = "Unable make updates to the NextId table. Details: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Takes the first row of the system frwmisc settings and copies it onto every
        /// PayrollOptions row in the company database, then saves once. With no source row it fails
        /// without touching the company data. If result is already failed on entry, nothing is
        /// copied either.
        /// </summary>
        private SimpleMessage MergeMiscellaneousStatutorySettings(SystemDatabase systemDb, CompanyDatabase companyDb, ICoreObjects coreObjects, SimpleMessage result)
        {
            var srcRates = systemDb.MiscellaneousStatutorySettings.FirstOrDefault();
            if (srcRates == null)
            {
                result.Success = false;
                result.MessageText = "Cannot find any records in frwmisc table in the system database to copy details from";
            }

            if (result.Success)
            {
                // Every payroll option row receives identical values from the one source row.
                foreach (var dstRates in companyDb.PayrollOptions)
                    CopyMiscellaneousStatutorySettings(srcRates, dstRates);

                try
                {
                    companyDb.SaveChanges();
                }
                catch (Exception ex)
                {
                    result.Success = false;
                    result.MessageText = "Cannot save changes to wparm. Reason: " + ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Plain field-by-field assignment with no conversion or validation. Each old/new pair on
        /// the source lands on the matching old/new pair on the destination, so a new source field
        /// needs its own line here before it is deployed.
        /// </summary>
        private void CopyMiscellaneousStatutorySettings(MiscellaneousStatutorySetting source, PayrollOption destination)
        {
            destination.OldLel = source.WpOldlel;
            destination.NewLel = source.WpNewlel;

            destination.OldUel = source.WpOlduel;
            destination.NewUel = source.WpNewuel;

            destination.DateOfOldNiTable = source.WpOlddte;
            destination.DateOfNewNiTable = source.WpNewdte;

            destination.WeekNumberOldNi = source.WpOldweek;
            destination.WeekNumberNewNi = source.WpNewweek;

            destination.MonthNumberOldNi = source.WpOldmth;
            destination.MonthNumberNewNi = source.WpNewmth;

            destination.YearNumberOldNi = source.WpOldyear;
            destination.YearNumberNewNi = source.WpNewyear;

            // For these levels, the destination field without an Old prefix receives the source's
            // new value.
            destination.OldNiPtLevel = source.WpOldtl;
            destination.NiPtLevel = source.WpNewtl;
            destination.OldUapLevel = source.WpOldetl;
            destination.UapLevel = source.WpNewetl;
            destination.OldNiStLevel = source.WpOldst;
            destination.NiStLevel = source.WpNewst;

            destination.BaseRatePayeTable = source.WpBsrtpnt;
            destination.PreviousLelValue = source.WpPrevlel;

            // SSP
            destination.OldSspRate1 = source.WpOssprte;
            destination.NewStudentLoanThresh = source.WpSlthr;
            destination.OldStudentLoanThresh = source.WpOslthr;

            destination.NewStudentLoanPercentage = source.WpSlperc;
            destination.OldStudentLoanPercentage = source.WpOslperc;
            destination.NewEmergTaxCode = source.WpEtcode;
            destination.OldEmergTaxCode = source.WpOetcode;
            destination.OldEmpAllwLimit = source.WpOealimt;
            destination.EmpAllwLimit = source.WpEalimt;

            // Student Loan 2
            destination.OldStudLoan2Thr = source.WpOslthr2;
            destination.OldStudentLoan2Percentage = source.WpOslper2;
            destination.NewStudLoan2Thr = source.WpSlthr2;
            destination.NewStudentLoan2Percentage = source.WpSlper2;

            // Scottish base rate pointer(s)
            destination.UkBrPointer2 = source.WpBsrtpt2;
            destination.ScotBrPointer1 = source.WpBsrtps;
            destination.ScotBrPointer2 = source.WpBsrts2;
            destination.TaxRegulatoryPercentageLimit2 = source.WpKlimit2;
            destination.ScotTaxRegulatoryPercentageLimit1 = source.WpLimits1;
            destination.ScotTaxRegulatoryPercentageLimit2 = source.WpLimits2;
            destination.NewScotEtCode = source.WpEtcdes;
            destination.OldScotEtCode = source.WpOetcdes;

            // Tax regulatory limit percentage
            destination.TaxRegulatoryPercentageLimit = source.WpKlimit;

            // Apprenticeship
            destination.OldApprLevyRate = source.WpOlvrate;
            destination.ApprLevyRate = source.WpLvrate;
            destination.OldApprLevyAllw = source.WpOlvalw;
            destination.ApprLevyAllw = source.WpLvalw;

            // Post grad
            destination.OldPostGradThr = source.WpOplthr;
            destination.OldPostGradPercentage = source.WpOplper;
            destination.NewPostGradThr = source.WpPlthr;
            destination.NewPostGradPercentage = source.WpPlper;

            destination.OldClass1aPercentage = source.WpOtrmr1a;
            destination.OldTermThresh = source.WpOtrmthr;
            destination.OldTestThresh = source.WpOtstthr;
            destination.Class1aPercentage = source.WpTrmr1a;
            destination.TermThresh = source.WpTrmthr;
            destination.TestThresh = source.WpTstthr;

            // NIC limits
            destination.OldErsNicLimit = source.WpOeaer;
            destination.NewErsNicLimit = source.WpEaaer;

            // Student Loans
            destination.NewStudentLoan4Threshold = source.WpSlthr4;
            destination.NewStudentLoan4Percentage = source.WpSlper4;
            destination.OldStudentLoan4Threshold = source.WpOslthr4;
            destination.OldStudentLoan4Percentage = source.WpOslper4;
            destination.NewStudentLoan5Threshold = source.WpSlthr5;
            destination.NewStudentLoan5Percentage = source.WpSlper5;
            destination.OldStudentLoan5Threshold = source.WpOslthr5;
            destination.OldStudentLoan5Percentage = source.WpOslper5;

            destination.PlannedNlmwIndicator = source.WpNlm;
            destination.OldPlannedNlmwIndicator = source.WpOnlm;

            destination.OldFust = source.WpOldfust;
            destination.NewFust = source.WpNewfust;
            destination.OldVeteransDuration = source.WpOldvdur;
            destination.NewVeteransDuration = source.WpNewvdur;
            destination.OldFreeportsDuration = source.WpOldfdur;
            destination.NewFreeportsDuration = source.WpNewfdur;
            destination.OldIzust = source.WpOldzust;
            destination.OldIzenrDuration = source.WpOldzdur;
            destination.NewIzust = source.WpNewzust;
            destination.NewIzenrDuration = source.WpNewzdur;
        }

        #region Helpers
        /// <summary>
        /// companyDb is only assigned when a connection string is found, so callers must check
        /// Success before using it. The failure message includes the company code.
        /// </summary>
        private SimpleMessage OpenCompanyContext(ref CompanyDatabase companyDb, string companyCode, ICoreObjects coreObjects, SimpleMessage result)
        {
            // Retrieve connection string 
            string connStr = coreObjects.Databases.GetOperaCompanyConnectionString(companyCode);
            if (string.IsNullOrEmpty(connStr))
            {
                result.Success = false;
                result.MessageText = "Unable to access database for company code " + companyCode;
            }

            // Checking Success here also means that a result which has already failed skips
            // opening entirely and leaves companyDb untouched.
            if (result.Success)
            {
                // Open company database
                companyDb = new CompanyDatabase(coreObjects);
                // The context is assigned to the ref argument before opening, so if the open fails
                // the caller still holds an unopened context.
                if (!companyDb.OpenDatabaseWithConnectionString(connStr))
                {
                    result.Success = false;
                    result.MessageText = "Unable to open database for company code " + companyCode;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the company variant, systemDb is always assigned, even when OpenDatabase fails,
        /// so Success rather than null tells whether it is usable.
        /// </summary>
        private SimpleMessage OpenSystemContext(ref SystemDatabase systemDb, ICoreObjects coreObjects, SimpleMessage result)
        {
            // Open system database
            systemDb = new SystemDatabase(coreObjects);
            if (!systemDb.OpenDatabase())
            {
                result.Success = false;
                result.MessageText = "Unable to access system database";
            }

            return result;
        }

        /// <summary>
        /// Tries each table in order with the given mode, and after the first failure the remaining
        /// tables are not attempted. On any failure every table held by the context is unlocked,
        /// including ones locked earlier in this call, so a failed call leaves no partial set of
        /// these locks. A result that has already failed attempts nothing and still unlocks
        /// everything.
        /// </summary>
        private SimpleMessage LockCompanyTables(CompanyDatabase companyDb, SimpleMessage result, TableLockingMode lockingMode, params CompanyTables[] tables)
        {
            foreach (CompanyTables t in tables)
            {
                if (result.Success && !companyDb.LockTables(lockingMode, t))
                {
                    result.Success = false;
                    result.MessageText = "Unable to place exclusive lock on " + t.ToString() + " company table";
                }
            }

            if (!result.Success)
                companyDb.UnlockAllTables();

            return result;
        }

        /// <summary>
        /// Same pattern as LockCompanyTables, except that it always requests SHARED mode.
        /// </summary>
        private SimpleMessage LockSystemTables(SystemDatabase systemDb, SimpleMessage result, params SystemTables[] tables)
        {
            foreach (SystemTables t in tables)
            {
                if (result.Success && !systemDb.LockTables(TableLockingMode.SHARED, t))
                {
                    result.Success = false;
                    result.MessageText = "Unable to place shared lock on " + t.ToString() + " system table";
                }
            }

            if (!result.Success)
                systemDb.UnlockAllTables();

            return result;
        }

        /// <summary>
        /// The setting must be exactly "True", capitalised, unlike the lowercase ForceUpdates
        /// check. A missing setting is treated as "false".
        /// </summary>
        private bool DoAutoDeployRates(ICoreObjects coreObjects)
        {
            return (coreObjects.Databases.GetSetting("Opera.Payroll", "AutoDeployRates") ?? "false") == "True";
        }

        /// <summary>
        /// Returns a connection that is already open; the caller owns it and must close or dispose
        /// it.
        /// </summary>
        private SqlConnection GetDatabaseConnection(string connectionString)
        {
            SqlConnection connection = new SqlConnection { ConnectionString = connectionString };
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The name is concatenated into the SQL text, so only names made entirely of letters are
        /// accepted: "wrate" passes, while "dbo.wrate" or "w_rate" throws. The caller must close
        /// the returned reader.
        /// </summary>
        private SqlDataReader GetDataReader(string tableName, SqlConnection databaseConnection)
        {
            if (!tableName.All(Char.IsLetter))
            {
                throw new ArgumentException("Invalid tableName");
            }
            string command = "Select * from " + tableName;
            var cmd = new SqlCommand(command, databaseConnection);
            SqlDataReader reader = cmd.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Replaces every row of destinationTable with the rows of sourceTable, copying only the
        /// columns present in both and giving each new row a fresh id above the destination's
        /// highest existing id. The deletes and inserts are sent in one adapter Update, and the
        /// next free id is appended to nextIds for UpdateNextIds. For example, destination ids 3
        /// and 7 with two source rows deletes both, inserts ids 8 and 9, and records 10.
        /// </summary>
        private void ReplaceTableValues(SqlConnection sourceConnection, string sourceTable, SqlConnection destinationConnection, string destinationTable, List<KeyValuePair<string, int>> nextIds)
        {
            if (!sourceTable.All(Char.IsLetter))
            {
                throw new ArgumentException("Invalid sourceTable");
            }

            if (!destinationTable.All(Char.IsLetter))
            {
                throw new ArgumentException("Invalid destinationTable");
            }

            var reader = GetDataReader(sourceTable, sourceConnection);

            string sql = "Select * from [" + destinationTable + "]";
            SqlDataAdapter da = new SqlDataAdapter(sql, destinationConnection);
            DataTable dt = new DataTable();
            da.Fill(dt);

            // Rows are keyed by the id column, which must hold non-null ints for the cast in the
            // loop below.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["id"] };

            var sourceFieldNames = reader.GetAllFieldNames();
            var destinationFieldNames = dt.GetAllFieldNames();
            // id and the two timestamps are left out of the copy because they are set explicitly
            // for each new row below.
            var matchingFieldNames = (sourceFieldNames.GetMatchingItems(destinationFieldNames)).Minus(new string[] { "id", "datecreated", "datemodified" });

            // Starts at 0, so an empty destination with two source rows gives ids 1 and 2 and a
            // recorded next id of 3.
            int maxId = 0;

            foreach (DataRow dr in dt.Rows)
            {
                maxId = Math.Max((int)dr["id"], maxId);
                // Delete only marks rows loaded by Fill as Deleted instead of removing them, so
                // iterating dt.Rows while deleting is valid. The adapter later issues a DELETE for
                // each of these rows using its original id.
                dr.Delete();
            }

            while (reader.Read())
            {
                ++maxId;

                var dr = dt.NewRow();
                dr["id"] = maxId;
                // Both timestamps on each inserted row get the current local time, not the
                // source's values.
                dr["datecreated"] = DateTime.Now;
                dr["datemodified"] = DateTime.Now;
                foreach (string column in matchingFieldNames)
                {
                    dr[column] = reader[column];
                }
                dt.Rows.Add(dr);
            }
            // All source rows are buffered in dt before any write reaches the destination.
            reader.Close();

            // The builder generates the INSERT from the adapter's SELECT. DELETE is supplied by
            // hand so that rows are matched by id alone.
            SqlCommandBuilder sqlCommands = new SqlCommandBuilder(da);

            da.DeleteCommand = new SqlCommand("Delete From " + destinationTable + " Where id=@id", destinationConnection);
            da.DeleteCommand.Parameters.Add("@id", SqlDbType.Int, 4, "id");

            da.InsertCommand = sqlCommands.GetInsertCommand();

            // Sends the DELETE for each row marked Deleted and the INSERT for each added row.
            da.Update(dt);

            // maxId now holds the last assigned id, so maxId + 1 is the next free id.
            nextIds.Add(new KeyValuePair<string, int>(destinationTable, maxId + 1));
        }
        #endregion

        #endregion
    }
}
