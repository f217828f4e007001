/*
 * Describes one kind of check: which rule it is, the text shown for it and whether it is required
 * before migration. All three are fixed at construction.
 */
namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public class HealthCheckerRule
    {
        public HealthCheckerRule(HealthCheckerRuleTypes rule, string displayText, bool mandatoryForMigration = false)
        {
            Rule = rule;
            DisplayText = displayText;
            MandatoryForMigration = mandatoryForMigration;
        }

        public HealthCheckerRuleTypes Rule { get; private set; }
        public string DisplayText { get; private set; }
        public bool MandatoryForMigration { get; private set; }
    }
}
