/*
 * One constant field pairing matches child field wpn_code to parent field wps_code. Both sides are
 * FieldName, and every getter returns a literal.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'wpn_code'
	/// </summary>
	public class wpnsc_wpnpy_PayrollPayPensionScheme_PayrollPayPenSchPaymts1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.FieldName;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "wpn_code";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.FieldName;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				// Unlike the two id pairings, the child and parent names differ here, so neither
				// literal can be derived from the other.
				return "wps_code";
			}
		}
	}
}
