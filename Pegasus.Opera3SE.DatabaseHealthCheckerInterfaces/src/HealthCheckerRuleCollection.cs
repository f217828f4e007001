/*
 * Provides a static catalogue of the health check rules, keyed by rule type and built once by the
 * static constructor before first use. Of the nine rules registered, ValidNumeric, ValidDate,
 * MinimumValue and MaximumValue are marked mandatory for migration; the other five take the
 * constructor's default of false. GetAllRuleTypes lists the keys of whichever dictionary Rules
 * holds at the time of the call.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public static class HealthCheckerRuleCollection
    {
        /// <summary>
        /// The setter is public, so assigning another dictionary changes what GetAllRuleTypes
        /// returns for every caller.
        /// </summary>
        public static IReadOnlyDictionary<HealthCheckerRuleTypes, HealthCheckerRule> Rules { get; set; }
        public static HealthCheckerRuleTypes[] GetAllRuleTypes()
        {
            // Returns a new array on each call, in the dictionary's enumeration order.
            return Rules.Keys.ToArray();
        }
        static HealthCheckerRuleCollection()
        {
            // Each key matches the Rule of its value, so a lookup by type returns the rule of that
            // type. Adding a second entry with an existing key would throw while the type is being
            // initialised.
            Rules = new Dictionary<HealthCheckerRuleTypes, HealthCheckerRule>()
                        { 
                            { 
                                HealthCheckerRuleTypes.ValidNumeric,
                                new HealthCheckerRule(HealthCheckerRuleTypes.ValidNumeric, "Valid numeric rule", true)
                            },
                            {
                                HealthCheckerRuleTypes.ValidDate,
                                new HealthCheckerRule(HealthCheckerRuleTypes.ValidDate, "Valid date rule", true)
                            },
                            {
                                HealthCheckerRuleTypes.MinimumValue,
                                new HealthCheckerRule(HealthCheckerRuleTypes.MinimumValue, "Minimum value rule", true)
                            },
                            {
                                HealthCheckerRuleTypes.MaximumValue,
                                new HealthCheckerRule(HealthCheckerRuleTypes.MaximumValue, "Maximum value rule", true)
                            },
                            {
                                HealthCheckerRuleTypes.EnumeratedValue,
                                new HealthCheckerRule(HealthCheckerRuleTypes.EnumeratedValue, "Named value rule")
                            },
                            {
                                HealthCheckerRuleTypes.TextPattern,
                                new HealthCheckerRule(HealthCheckerRuleTypes.TextPattern, "Pattern matching rule")
                            },
                            {
                                HealthCheckerRuleTypes.MandatoryValue,
                                new HealthCheckerRule(HealthCheckerRuleTypes.MandatoryValue, "Mandatory value rule")
                            },
                            {
                                HealthCheckerRuleTypes.UniqueValue,
                                new HealthCheckerRule(HealthCheckerRuleTypes.UniqueValue, "Unique value rule")
                            },
                            {
                                HealthCheckerRuleTypes.ReferentialIntegrity,
                                new HealthCheckerRule(HealthCheckerRuleTypes.ReferentialIntegrity, "Referential integrity rule")
                            },

                        };
        }

    }
}
