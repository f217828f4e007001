/*
 * Supplies the display names of the payroll update steps as static read-only properties, and
 * counts them by reflection. Each property returns a fixed string, so callers can show or log a
 * step by name without repeating the text. Several of these texts differ from their property
 * names, so the text a user sees cannot be inferred from the property. GetTotalTaskCount does not
 * look at the strings. It counts the public properties of the class, which gives the number of
 * steps as long as every public property is a task name.
 */
using System;
using System.Reflection;

namespace OperaDips.DipCore.Payroll.Update
{
    /// <summary>
    /// Being static, the class cannot be instantiated, and its properties are reached through the
    /// type name.
    /// </summary>
    public static class PayrollUpdateTaskNames
    {
        public static string UpdatePayperiodCalendarRecord
        {
            get
            {
                return "Update Pay period Calendar Record";
            }
        }

        public static string DeleteHistoricalCalendarRecords
        {
            get
            {
                return "Delete Historical Calendar Records";
            }
        }

        /// <summary>
        /// The displayed text is "Record Last Period Information", not the property name.
        /// </summary>
        public static string StoreLastThisPeriods
        {
            get
            {
                return "Record Last Period Information";
            }
        }

        public static string UpdatePWXRetentionData
        {
            get
            {
                return "Update PWX Retention Data";
            }
        }

        public static string ProcessEmployeeHolidayPayments
        {
            get
            {
                return "Process Employee Holiday Payments";
            }
        }
        
        public static string UpdateHistoryRecords
        {
            get
            {
                return "Update History Records";
            }
        }

        public static string UpdateEmployeeDetails
        {
            get
            {
                return "Update Employee Details";
            }
        }

        public static string UpdateEmployeeEnrolmentDetails
        {
            get
            {
                return "Update Employee Enrolment Details";
            }
        }

        /// <summary>
        /// The text says associated records, although the property name says child records.
        /// </summary>
        public static string DeleteChildRecordsForAnErasedEmployee
        {
            get
            {
                return "Delete associated records for an erased employee";
            }
        }

        public static string SetPeriodLeavers
        {
            get
            {
                return "Set Period Leavers";
            }
        }

        public static string ProcessNIRecords
        {
            get
            {
                return "Process NI Records";
            }
        }

        public static string UpdateSSPDate
        {
            get
            {
                return "Update SSP Date";
            }
        }

        public static string UpdateSMPData
        {
            get
            {
                return "Update SMP Data";
            }
        }

        public static string UpdateOtherStatutoryTypes
        {
            get
            {
                return "Update Other Statutory Types";
            }
        }

        public static string ProcessTaxCreditData
        {
            get
            {
                return "Process Tax Credit Data";
            }
        }

        public static string PurgeTransactionHistory
        {
            get
            {
                return "Purge Transaction History";
            }
        }

        public static string ProcessEmployeePensionsData
        {
            get
            {
                return "Process Employee Pensions Data";
            }
        }

        public static string ProcessEmployeePensionSchemeData
        {
            get
            {
                return "Process Employee Pension Scheme Data";
            }
        }

        /// <summary>
        /// The displayed text describes payroll nominal transactions, not the table named in the
        /// property.
        /// </summary>
        public static string PurgeTransferredWNOMLRecords
        {
            get
            {
                return "Purge Transferred Payroll Nominal Transactions";
            }
        }

        public static string ProcessAttachmentOrderData
        {
            get
            {
                return "Process Attachment Order Data";
            }
        }

        public static string PurgeHistoryRecordsAndPayslipImages
        {
            get
            {
                return "Purge History Records And Payslip Images";
            }
        }

        /// <summary>
        /// Shows the general text "Update Payroll control table" for this step.
        /// </summary>
        public static string ClearPayrollGroupsWCTRLRecord
        {
            get
            {
                return "Update Payroll control table";
            }
        }

        public static string ClearResetPayrollGroupAndOrCompanyRTIRelatedData
        {
            get
            {
                return "Clear/Reset Payroll Group And/Or Company RTI Related Data";
            }
        }

        public static string UpdateEmployeeCompanyCarRelatedData
        {
            get
            {
                return "Update Employee Company Car Related Data";
            }
        }

        public static string CalculateAndApplyHolidayPayAverageingValues
        {
            get
            {
                return "Calculate And Apply Holiday Pay Averageing Values";
            }
        }

        public static string PackOrTidyTables
        {
            get
            {
                return "Pack/Tidy tables";
            }
        }

        /// <summary>
        /// The text reads "Purge DPS tables", in a different word order from the property name.
        /// </summary>
        public static string DPSHistoryPurge
        {
            get
            {
                return "Purge DPS tables";
            }
        }

        public static string ProcessPayrollTransactions
        {
            get
            {
                return "Process Payroll Transactions";
            }
        }

        /// <summary>
        /// Adds one for each public property found by reflection, so the result always equals the
        /// length of the property array. With the 28 properties declared here, it returns 28.
        /// Adding any public property, including one that is not a task, raises the count. Adding a
        /// method or field, or making a property non-public, leaves it unchanged.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            int total = 0;
            Type typeOwner = typeof(PayrollUpdateTaskNames);
            // GetProperties with no flags returns public instance and static properties. This
            // class has only static ones, and its base type object has none.
            PropertyInfo[] infoProperties = typeOwner.GetProperties();
            foreach (var infoProperty in infoProperties)
            {
               total += 1;
            }
            return total;
        }

    }
}
