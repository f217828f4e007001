/*
 * Two constant child-to-parent field pairings for this join: child field ck_grnref matches parent
 * field ci_chref, and ck_lineno matches ci_line. Each class implements IDataDictionaryJoinField
 * explicitly, so its getters can be reached only through an interface reference. Each getter
 * returns a fixed literal, and the classes keep no state and need no setup.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'ck_grnref'
	/// </summary>
	public class cgline_ctrack_StockGRNLine_StockTrackingOfItems1 : IDataDictionaryJoinField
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
				// This is a plain literal, so the compiler does not check that it names a real
				// field.
				return "ck_grnref";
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
				return "ci_chref";
			}
		}
	}

	/// <summary>
	/// Join Fields for field 'ck_lineno'
	/// </summary>
	public class cgline_ctrack_StockGRNLine_StockTrackingOfItems2 : IDataDictionaryJoinField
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
				return "ck_lineno";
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
				return "ci_line";
			}
		}
	}
}
