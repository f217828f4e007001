/*
 * Two validation attributes for Opera fields. OperaRegularExpressionAttribute treats blank input
 * as valid and otherwise demands that the whole text match, building its Regex once on first use.
 * OperaRequiredAttribute decides what counts as filled in from its DataType: non-blank text, a
 * non-zero number, a non-null date or time, or a true flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
    // RegularExpression Attribute
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false)]
    internal class OperaRegularExpressionAttribute : RegularExpressionAttribute
    {
        public OperaRegularExpressionAttribute(string pattern) : base(pattern)
        {
        }

        /// <summary>
        /// Built lazily by SetupRegex and reused on later IsValid calls on the same attribute
        /// instance.
        /// </summary>
        private Regex Regex { get; set; }

        public override bool IsValid(object value)
        {
            this.SetupRegex();

            // Check
            string input = Convert.ToString(value, CultureInfo.CurrentCulture);
            // Convert.ToString turns null into an empty string, so null, empty and all-whitespace
            // values pass; OperaRequiredAttribute is what demands a value.
            if (string.IsNullOrEmpty(input.Trim()))
            {
                return true;
            }
            else
            {
                Match m = this.Regex.Match(input);
                // Requires a match covering the whole input. With pattern \d+ and input "12a", the
                // match "12" starts at 0 but has length 2, not 3, so the value fails.
                return m.Success && m.Index == 0 && m.Length == input.Length;
            }
        }

        private void SetupRegex()
        {
            if (this.Regex == null)
            {
                if (string.IsNullOrEmpty(this.Pattern))
                {
                    throw new InvalidOperationException("No pattern has been specified");
                }
                // A non-zero MatchTimeoutInMilliseconds gives the Regex that time limit; zero
                // builds it without one. An empty pattern throws InvalidOperationException on the
                // first IsValid call.
                this.Regex = (this.MatchTimeoutInMilliseconds != 0)
                    ? new Regex(this.Pattern, RegexOptions.None, TimeSpan.FromMilliseconds(this.MatchTimeoutInMilliseconds))
                    : new Regex(this.Pattern);
            }
        }
    }



    //Required Validation Attribute
    public class OperaRequiredAttribute : ValidationAttribute
    {
        #region "Instance Members"
        public OperaRequiredAttributeDataTypes DataType { get; set; }
        #endregion

        #region "Validator Override"
        /// <summary>
        /// The casts unbox exactly, so the value must be a boxed int, decimal, short or bool for
        /// IntegerType, NumericType, SmallIntegerType or LogicalType respectively. Any other boxed
        /// type throws InvalidCastException. LogicalType passes only for true.
        /// </summary>
        public override bool IsValid(object value)
        {
            switch (DataType)
            {
                case OperaRequiredAttributeDataTypes.MemoType:
                case OperaRequiredAttributeDataTypes.TextType:
                    return (value != null && !string.IsNullOrEmpty(value.ToString().Trim()));
                case OperaRequiredAttributeDataTypes.IntegerType:
                    return (value != null && (int)value != 0);
                case OperaRequiredAttributeDataTypes.NumericType:
                    return (value != null && (decimal)value != 0m);
                case OperaRequiredAttributeDataTypes.SmallIntegerType:
                    return (value != null && (short)value != 0);
                case OperaRequiredAttributeDataTypes.DateType:
                case OperaRequiredAttributeDataTypes.TimeType:
                    return (value != null);
                case OperaRequiredAttributeDataTypes.LogicalType:
                    return (value != null && (bool)value);
                // Any DataType not listed above is treated as valid.
                default:
                    break;
            }

            return true;
        }

        #endregion
    }


}
