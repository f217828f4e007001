/*
 * Two constant field pairings for this join: child field pm_dcref matches parent field do_dcref,
 * and pm_dcline matches do_dcline. Each class implements the interface explicitly, so callers see
 * these members only through IDataDictionaryJoinField. The classes keep no state, and each getter
 * returns the same value on every call.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'pm_dcref'
	/// </summary>
	public class doline_pmatch_POPOrderLine_PurchasePirMatchTables1 : IDataDictionaryJoinField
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
				return "pm_dcref";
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
				return "do_dcref";
			}
		}
	}

	/// <summary>
	/// Join Fields for field 'pm_dcline'
	/// </summary>
	public class doline_pmatch_POPOrderLine_PurchasePirMatchTables2 : IDataDictionaryJoinField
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
				return "pm_dcline";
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
				// Like every value here, this is a literal that the compiler does not check
				// against any real field.
				return "do_dcline";
			}
		}
	}
}
