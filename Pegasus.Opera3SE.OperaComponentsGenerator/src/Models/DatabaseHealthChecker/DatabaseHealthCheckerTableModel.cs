/*
 * Collects, for one table, its names, key fields and module, plus the lists of suspects the health
 * check validates: decimal places, orphan records, field rules, invalid dates and unique
 * expressions. ValidationRuleCount derives a total from three of these lists.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    class DatabaseHealthCheckerTableModel
    {
        public string TableName { get; set; }
        public string TableCaption { get; set; }
        public string LongModuleName { get; set; }
        public string ShortModuleName { get; set; }
        public string TableKeyFields { get; set; }
        public string TableKeyCaptions { get; set; }
        public List<string> DecimalPlaceSuspects { get; set; } = new List<string>();
        public List<DatabaseHealthCheckerOrphanValidationModel> OrphanRecordSuspects { get; set; } = new List<DatabaseHealthCheckerOrphanValidationModel>();
        public List<DatabaseHealthCheckerFieldRuleModel> FieldRuleSuspects { get; set; } = new List<DatabaseHealthCheckerFieldRuleModel>();
        /// <summary>
        /// Unlike its neighbours this list has no initializer and is null until assigned, and
        /// ValidationRuleCount reads its Count, so it must be set before that property is read.
        /// </summary>
        public List<string> InvalidDateSuspects { get; set; }
        public List<DatabaseHealthCheckerFieldSetModel> UniqueExpressions { get; set; } = new List<DatabaseHealthCheckerFieldSetModel>();

        /// <summary>
        /// Counts only decimal-place suspects, unique expressions and invalid-date suspects; orphan
        /// and field-rule suspects are left out. For example 2, 1 and 3 entries give 6.
        /// </summary>
        public int ValidationRuleCount { get
            {
                return DecimalPlaceSuspects.Count + UniqueExpressions.Count + InvalidDateSuspects.Count;
            }
        }
    }
}
