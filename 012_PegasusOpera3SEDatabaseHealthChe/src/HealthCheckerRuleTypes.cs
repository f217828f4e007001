namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    /// <summary>
    /// Enumerates the different rule types
    /// </summary>
    public enum HealthCheckerRuleTypes
    {
        /// <summary>
        /// Check if the property contains a valid numeric value
        /// </summary>
        ValidNumeric = 0,

        /// <summary>
        /// Check if the property contains a valid date
        /// </summary>
        ValidDate,

        /// <summary>
        /// Check if the property value is within the restricted enumerated values.
        /// </summary>
        EnumeratedValue,

        /// <summary>
        /// Check if the numeric property value or relative date is above the given minimum value numeric or relative date.
        /// </summary>
        MinimumValue,

        /// <summary>
        /// Check if the numeric property value or relative date is below the given maximum value numeric or relative date.
        /// </summary>
        MaximumValue,

        /// <summary>
        /// Check the string property value against the given pattern using a reg exp.
        /// </summary>
        TextPattern,

        /// <summary>
        /// Check if the property contains a value.
        /// </summary>
        MandatoryValue,

        /// <summary>
        /// Check if the property is a unique value for that table.
        /// </summary>
        UniqueValue,

        /// <summary>
        /// Check if the property is found in the parent foreign table.
        /// </summary>
        ReferentialIntegrity
    }
}
