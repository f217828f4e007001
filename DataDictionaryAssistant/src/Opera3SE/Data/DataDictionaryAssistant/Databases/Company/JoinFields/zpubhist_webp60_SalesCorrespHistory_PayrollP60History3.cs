/*
 * One pairing, unlike the FieldName pairings elsewhere, marks the child side as
 * FieldJoinValueTypes.String with the value "4" and matches it against parent field zh_function.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	public class zpubhist_webp60_SalesCorrespHistory_PayrollP60History3 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				// String here types ChildValue as a fixed value rather than a field name, so "4"
				// is not looked up as a field.
				return FieldJoinValueTypes.String;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "4";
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
				return "zh_function";
			}
		}
	}
}
