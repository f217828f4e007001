/*
 * Checks a SQL Server database name against the server given at construction. The name must be
 * entered, then, depending on the DatabaseStatus mode, the database must or must not appear in the
 * server's database list. The && chain stops at the first failure, so an empty name never triggers
 * a server query. Each lookup fetches the list anew through DatabaseHelper, and when that fetch
 * does not succeed both modes report a failure.
 */
using System.Globalization;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class SqlServerDatabaseValidator : BaseHelperValidator
    {
        public enum DatabaseStatus
        {
            MustExist,
            MustNotExist,
            /// <summary>
            /// In this mode only the non-empty check applies, because the switch has no case for
            /// it.
            /// </summary>
            NoValidation
        }

        public DatabaseStatus DatabaseStatusCheck { private set; get; }

        public string SqlServerName { private set; get; }

        public string FieldCaption { private set; get; }

        public SqlServerDatabaseValidator(string fieldCaption, string sqlServerName, DatabaseStatus statusCheck)
		{
            DatabaseStatusCheck = statusCheck;
            SqlServerName = sqlServerName;
            FieldCaption = fieldCaption;

		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = System.Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            var validated = true;
            // validated starts true, so this first check alone decides whether the status checks
            // below run.
            validated = validated && TextHasAValue(valueAsString, ref result, FieldCaption);

            switch (DatabaseStatusCheck)
            {
                case DatabaseStatus.MustExist:
                    validated = validated && DatabaseExists(SqlServerName, ref result, valueAsString);
                    break;

                case DatabaseStatus.MustNotExist:
                    validated = validated && DatabaseDoesNotExist(SqlServerName, ref result, valueAsString);
                    break;
            }

            return result;
        }

        /// <summary>
        /// check if a database exists
        /// </summary>
        /// <param name="sqlServer">the server name</param>
        /// <param name="result">result</param>
        /// <param name="database">database name</param>
        /// <returns>false if does not exist</returns>
        private bool DatabaseExists(string sqlServer, ref ValidationResult result, string database)
        {
            var databasesResult = DatabaseHelper.GetSqlServerDatabaseList(sqlServer);

            // A failed fetch counts as not found, so an unreachable server reports "does not
            // exist".
            var found = databasesResult.Succeeded && databasesResult.Databases.Contains(database);
            if (!found)
            {
                result = new ValidationResult(false, $"{FieldCaption} does not exist");
            }

            return found;
        }

        /// <summary>
        /// check if a database does not exist
        /// </summary>
        /// <param name="sqlServer">the server name</param>
        /// <param name="result">result</param>
        /// <param name="database">database name</param>
        /// <returns>true if database does not exist</returns>
        private bool DatabaseDoesNotExist(string sqlServer, ref ValidationResult result, string database)
        {
            var databasesResult = DatabaseHelper.GetSqlServerDatabaseList(sqlServer);

            // Here a failed fetch also makes found false, so the message says the database already
            // exists even when the list could not be read.
            var found = databasesResult.Succeeded && !databasesResult.Databases.Contains(database);

            if (!found)
            {
                result = new ValidationResult(false, $"{FieldCaption} already exists. Select another database name.");
            }

            return found;
        }
    }
}    
