using System;
using System.Data.Common;
using Microsoft.Extensions.DiagnosticAdapter;
using Microsoft.EntityFrameworkCore.Diagnostics;
using ZalreZa.Helpers;

namespace ZalreZa.OData.SystemData.Context
{
    public class SystemContextCommandListener
    {
        /// <summary>
        /// EF Core raises this event before each command runs, so any change to CommandText here
        /// changes the SQL that is sent to the database.
        /// </summary>
        [DiagnosticName("Microsoft.EntityFrameworkCore.Database.Command.CommandExecuting")]
        public void OnCommandExecuting(DbCommand command, DbCommandMethod executeMethod, Guid commandId, Guid connectionId, bool async, DateTimeOffset startTime)
        {
            // Expand calculated enumerated fields with their respective meanings
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqaort_AttachOrderTypeDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqaort_AttachOrderTypeDisplayText", "(CASE [<<alias>>].[war_type] WHEN (1) THEN 'CCAEO' WHEN (2) THEN 'CCAEO/CTAEO' WHEN (3) THEN 'CTAEO' WHEN (4) THEN 'EA' WHEN (5) THEN 'CMA' WHEN (6) THEN 'MCF' WHEN (7) THEN '2012 DEO' WHEN (8) THEN 'DEA Table' WHEN (9) THEN 'DEA Fixed' WHEN (10) THEN 'DEA Higher' ELSE '' END)");
            // Each expansion runs only if the placeholder name is in the SQL. Unknown codes map to
            // '' through ELSE, so the column is never NULL for a non-null code.
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqaort_PayFrequencyDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqaort_PayFrequencyDisplayText", "(CASE [<<alias>>].[war_payfrq] WHEN 'D' THEN 'Daily' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqco_BarCodeValidationDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqco_BarCodeValidationDisplayText", "(CASE [<<alias>>].[co_barc] WHEN '' THEN 'None' WHEN 'E' THEN 'EAN13' WHEN 'N' THEN 'None' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqco_DesktopStyleDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqco_DesktopStyleDisplayText", "(CASE [<<alias>>].[co_backdrops] WHEN (0) THEN 'Centred' WHEN (1) THEN 'Tiled' WHEN (2) THEN 'Streched' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqco_BeingBackedUpDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqco_BeingBackedUpDisplayText", "(CASE [<<alias>>].[co_inbkp] WHEN '' THEN 'Available' WHEN 'B' THEN 'Backup' WHEN 'L' THEN ' Linked Company Backup' WHEN 'P' THEN 'Potential Backup' WHEN 'W' THEN 'PWX Subscription' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqmsgdist_RecordTypeDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqmsgdist_RecordTypeDisplayText", "(CASE [<<alias>>].[md_rectype] WHEN 'G' THEN 'Group' WHEN 'U' THEN 'User' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqnotif_RepeatTypeDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqnotif_RepeatTypeDisplayText", "(CASE [<<alias>>].[mh_repeat] WHEN (1) THEN 'No repeat' WHEN (2) THEN 'Daily' WHEN (3) THEN 'Weekly' WHEN (4) THEN 'Days of Month' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqnotif_ShowForUnitsDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqnotif_ShowForUnitsDisplayText", "(CASE [<<alias>>].[mh_shunit] WHEN 'D' THEN 'Days' WHEN 'H' THEN 'Hours' WHEN 'M' THEN 'Minutes' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqnotif_LockoutDurationUnitsDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqnotif_LockoutDurationUnitsDisplayText", "(CASE [<<alias>>].[mh_lckunit] WHEN '' THEN 'Seconds' WHEN 'D' THEN 'Days' WHEN 'H' THEN 'Hours' WHEN 'M' THEN 'Minutes' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqrepm_ReportTypeDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqrepm_ReportTypeDisplayText", "(CASE [<<alias>>].[rp_type] WHEN (1) THEN 'List' WHEN (2) THEN 'Summary' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_seqrepm_OrientationDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_seqrepm_OrientationDisplayText", "(CASE [<<alias>>].[rp_orient] WHEN (1) THEN 'Protrait' WHEN (2) THEN 'Landscape' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_sequser_SopStatusDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_sequser_SopStatusDisplayText", "(CASE [<<alias>>].[sopstatus] WHEN 'U' THEN 'Document' WHEN 'Q' THEN 'Quote' WHEN 'P' THEN 'proforma' WHEN 'O' THEN 'Order' WHEN 'D' THEN 'Delivery Note' WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Credit Note' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_sequser_DesktopImageStyleDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_sequser_DesktopImageStyleDisplayText", "(CASE [<<alias>>].[backdrops] WHEN (0) THEN 'Centred' WHEN (1) THEN 'Tiled' WHEN (2) THEN 'Streched' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_sequser_DesktopImageDefaultDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_sequser_DesktopImageDefaultDisplayText", "(CASE [<<alias>>].[backdropv] WHEN (0) THEN 'Default' WHEN (1) THEN 'Enabled' WHEN (2) THEN 'Disabled' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_sequser_ToolbarsizeDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_sequser_ToolbarsizeDisplayText", "(CASE [<<alias>>].[toolbarsize] WHEN (1) THEN 'Small' WHEN (2) THEN 'Large' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_sequser_VersionCheckingDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_sequser_VersionCheckingDisplayText", "(CASE [<<alias>>].[vercheck] WHEN (1) THEN 'Never' WHEN (2) THEN 'Every Login' WHEN (3) THEN 'Weekly' WHEN (4) THEN 'Fortnightly' WHEN (5) THEN 'Monthly' ELSE '' END)");
            if (command.CommandText.Contains("_Calculation_enumdisplay_sequser_RepeatInvEmailPrintDisplayText")) ExpandCalculatedField(command, "_Calculation_enumdisplay_sequser_RepeatInvEmailPrintDisplayText", "(CASE [<<alias>>].[soprptch] WHEN (0) THEN 'not set' WHEN (1) THEN 'Email Only' WHEN (2) THEN 'Print (non-Email) Only' WHEN (3) THEN 'Both' ELSE '' END)");
        }


        /// <summary>
        /// This method replaces calculated fields in the command in-place, as per the fieldName and value of the replacementString.
        /// If the replacementString contains &lt;&lt;alias-of&lt;my-aliased-table-name&gt;&gt;&gt; then it uses any additional aliases of this type
        /// to replace the aliases of the primary table.
        /// </summary>
        private void ExpandCalculatedField(DbCommand command, string fieldName, string replacementString, params string[] additionalAliases)
        {
            // Each additional alias fills a "<<alias-of<name>>>" marker with the alias that table
            // has in this command. GetTableAlias falls back to the table name when none is found.
            foreach (string alias in additionalAliases)
            {
                // Get the primary table's alias from the DBCommand
                var aliasToUse = GetTableAlias(command.CommandText, alias);
                replacementString = replacementString.Replace("<<alias-of<" + alias + ">>>", aliasToUse);
            }
            var sqlPart = command.CommandText;
            sqlPart = FixCommandText(fieldName, replacementString, sqlPart);
            command.CommandText = sqlPart;
        }




        /// <summary>
        /// Use a different approach for this version of the method - use a text parsing method instead.
        /// </summary>
        private string FixCommandText(string fieldName, string replacementString, string cmdText)
        {
            global::System.Text.StringBuilder response = new global::System.Text.StringBuilder("");

            // Each pass cuts one leading chunk off cmdText and appends its expanded form to
            // response, so the loop ends only when a branch consumes text. If the text holds
            // neither "FROM [" nor a later SELECT, from is -1 and Substring throws.
            while (cmdText.Length > 0)
            {
                int from = cmdText.IndexOf("FROM [");
                int select1 = cmdText.IndexOf("SELECT [");
                int select2 = cmdText.IndexOf("SELECT (");
                int select3 = cmdText.IndexOf("SELECT TOP");

                // A query may start with "SELECT (" or "SELECT TOP" rather than "SELECT [", so
                // select1 is forced to 0 to treat the start as a select list.
                if (select2 == 0 || select3 == 0) select1 = 0;

                // The text before the first FROM is a select list, so the expression gets "as
                // fieldName" to keep the column name the reader expects. The first chunk is always
                // handled this way, even when it holds no SELECT.
                if (select1 < from || response.Length == 0)
                {
                    // if select1 is at position 0 then it's a select statement at the start of the query.
                    string cmdTextToLeft = cmdText.Substring(0, from);
                    cmdText = cmdText.Substring(from);
                    response.Append(ExpandCalculatedField(cmdTextToLeft, fieldName, "(" + replacementString + ") as " + fieldName));
                }
                // When FROM comes first, the text before the next SELECT is a FROM/WHERE/ORDER
                // section, so the field is expanded without an "as" alias, since that would be
                // invalid outside a select list.
                else if (from < select1)
                {
                    string cmdTextToLeft = cmdText.Substring(0, select1);
                    cmdText = cmdText.Substring(select1);
                    response.Append(ExpandCalculatedField(cmdTextToLeft, fieldName, "(" + replacementString + ")"));
                }
                // With no further SELECT or bracketed FROM, the rest of the text is the tail of
                // the query. Clearing cmdText ends the loop.
                if (from == -1 || select1 == -1)
                {
                    // Select or bracketed from bit not found, so add the remaining text and exit
                    string cmdTextToLeft = cmdText;
                    cmdText = string.Empty;
                    response.Append(ExpandCalculatedField(cmdTextToLeft, fieldName, "(" + replacementString + ")"));
                }
            }


            return response.ToString();

        }


        /// <summary>
        /// This method replaces calculated fields in the string in-place, as per the fieldName and value of the replacementString.
        /// Any &lt;&lt;alias&gt;&gt; marker in the replacementString is replaced with the alias found in front of the field.
        /// </summary>
        private string ExpandCalculatedField(string sqlCommand, string fieldName, string replacementString)
        {

            bool doContinue = true;
            // Iterate through the string replacing instances of the calculated field with the correct expression for the enumerated field's value.
            int indexOfFieldInSql = sqlCommand.LastIndexOf("]." + "[" + fieldName + "]");
            // The search runs backwards from the end. The match has to be above 0 because a
            // bracketed alias must come before it.
            while (indexOfFieldInSql > 0 & doContinue)
            {
                // The alias is the text between the nearest "[" before "].[field]" and that match,
                // for example "[w].[field]" gives "w".
                int indexOfTableAlias = sqlCommand.LastIndexOf("[", indexOfFieldInSql);
                if (indexOfTableAlias > -1)
                {
                    string alias = sqlCommand.Substring(indexOfTableAlias + 1, indexOfFieldInSql - indexOfTableAlias - 1);
                    // Replace changes every occurrence of this alias and field pair at once, and
                    // each expansion gets its own alias in place of "<<alias>>".
                    sqlCommand = sqlCommand.Replace($"[{alias}].[{fieldName}]", replacementString.Replace("<<alias>>", alias));
                }
                else
                {
                    doContinue = false;
                }

                // The next search starts before the alias just handled, so text already expanded
                // further right is not matched again.
                indexOfFieldInSql = sqlCommand.LastIndexOf("]." + "[" + fieldName + "]", indexOfTableAlias);
            }

            return sqlCommand;
        }


        /// <summary>
        /// This method adds new join data into the command if it's not already present.
        /// </summary>
        private void ExpandRequiredJoin(DbCommand command, string primaryTable, params string[] requiredJoins)
        {
            // Get the alias we have to use for the primary table in the SQL query
            string primaryAlias = GetTableAlias(command.CommandText, primaryTable);

            if (!string.IsNullOrEmpty(primaryAlias))
            {

                // This allows one-field to five-field joins. It throws if the primary table
                // appears neither in FROM nor in a matching JOIN.
                string lastTableText = GetTableJoinTextFromSql(command.CommandText, primaryTable, primaryAlias, 1, 5);

                foreach (var item in requiredJoins)
                {
                    // Joins are chained, and each new join is inserted after the previous one. If
                    // a join is already present, it still becomes the anchor for the next one.
                    string currentJoin = item.Replace("<<alias>>", primaryAlias);
                    // If this join data is not in the SQL command then add it in...
                    if (!command.CommandText.Contains(currentJoin))
                    {
                        // Add matched join for currentJoin to lastTableText
                        command.CommandText = command.CommandText.Replace(lastTableText, lastTableText + " " + currentJoin + " ");
                    }

                    // assign lastTableText to the next expected value
                    lastTableText = currentJoin;
                }
            }



        }

        /// <summary>
        /// Finds the relevant segment of table join data for a given primary table in the SQL text - uses parameters to refine the search process.
        /// </summary>
        private string GetTableJoinTextFromSql(string sqlCommand, string primaryTable, string primaryAlias, int minJoinFields, int maxJoinFields)
        {
            string lastTableText = string.Empty;

            // Protect special characters in primaryAlias for Regular Expression testing
            var regex = new global::System.Text.RegularExpressions.Regex("");
            // The alias is escaped before it goes into the patterns. The table name is not
            // escaped, so regex characters in it act as pattern syntax.
            primaryAlias = regex.ExactSearchExpressionFor(primaryAlias);

            // Get the FROM textbit - ignore the joins, as that will change from query to query...
            regex = new global::System.Text.RegularExpressions.Regex($@"FROM \[{primaryTable}\] AS \[{primaryAlias}\]");
            lastTableText = regex.Match(sqlCommand).Value;

            // A single-field join uses the plain "ON [a].[b] = [c].[d]" form, without parentheses.
            if (string.IsNullOrEmpty(lastTableText) && minJoinFields == 1)
            {
                // Test for a single-field join to this table
                regex = new global::System.Text.RegularExpressions.Regex($@"JOIN \[{primaryTable}\] AS \[{primaryAlias}\] ON \[[A-Za-z0-9\._@\$\-]+\]\.\[[A-Za-z0-9\._@\$\-]+\] = \[[A-Za-z0-9\._@\$\-]+\]\.\[[A-Za-z0-9\._@\$\-]+\]");
                lastTableText = regex.Match(sqlCommand).Value;
            }

            if (string.IsNullOrEmpty(lastTableText) && maxJoinFields > 1)
            {
                // Loop here round to find maximum number of link fields for the table join in the SQL... then stop when we find something or decide to give up at minJoinFields
                // If it's below minJoinFields then it might be a different table with the same name but unexpected - so move down to warn about this...
                int count = maxJoinFields;
                string joinLineStart = $@"JOIN \[{primaryTable}\] AS \[{primaryAlias}\] ON ";
                // The multi-field forms start at 2 because the single-field form has no
                // parentheses and is matched above. Wider joins are tried first so a longer ON
                // clause is not cut short.
                while (string.IsNullOrEmpty(lastTableText) && count >= global::System.Math.Max(minJoinFields, 2))
                {
                    // Loop through trying broader matches until it fails to find anything
                    // Preferring greater link fields to fewer
                    string searchString = joinLineStart + GetMultiFieldJoinRegEx(count);

                    regex = new global::System.Text.RegularExpressions.Regex(searchString);
                    lastTableText = regex.Match(sqlCommand).Value;
                    count--;
                }

            }


            // An empty result would make the caller's Replace insert joins at every empty
            // position, so this throws instead.
            if (string.IsNullOrEmpty(lastTableText)) throw new Exception("Cannot find primary table " + primaryTable + " used in required join in SQL command " + sqlCommand); // If the lastTableText is empty the text was not found in the SQL command.

            return lastTableText;

        }

        private string GetMultiFieldJoinRegEx(int fieldCount)
        {
            string response = string.Empty;

            string fieldPair = @"\(\[[A-Za-z0-9\._@\$\-]+\]\.\[[A-Za-z0-9\._@\$\-]+\] = \[[A-Za-z0-9\._@\$\-]+\]\.\[[A-Za-z0-9\._@\$\-]+\]\)";
            string andClause = string.Empty;

            for (int index = 1; index <= fieldCount; index++)
            {
                // From the third pair on, the earlier AND chain is wrapped again, matching nested
                // ANDs such as "((p1 AND p2) AND p3)". With count 2 the result is "p1 AND p2".
                if (index > 2) response = @"\(" + response + @"\)";
                response = response + andClause + fieldPair;
                andClause = " AND ";
            }

            return response;
        }

        /// <summary>
        /// Returns the table alias of the table from the SQL string passed in - or the table name itself if we failed during lookup.
        /// </summary>
        private string GetTableAlias(string sqlCommand, string tableName)
        {
            // Fallback if nothing is found
            string alias = tableName;
            // JOIN is checked after FROM, so if the table appears under both, the JOIN alias wins.
            foreach (var item in new string[] { "FROM", "JOIN" })
            {
                string searchString = item + " [" + tableName + "] AS [";
                // When IndexOf misses it returns -1, so tempIndex becomes searchString.Length - 1
                // and the check below fails. A match at position 0 is also rejected.
                int tempIndex = sqlCommand.IndexOf(searchString) + searchString.Length;

                if (tempIndex > searchString.Length)
                {
                    int endMarkIndex = sqlCommand.IndexOf("]", tempIndex);
                    if (endMarkIndex > -1)
                    {
                        alias = sqlCommand.Substring(tempIndex, endMarkIndex - tempIndex);
                    }
                }
            }

            return alias;
        }





    }
}
