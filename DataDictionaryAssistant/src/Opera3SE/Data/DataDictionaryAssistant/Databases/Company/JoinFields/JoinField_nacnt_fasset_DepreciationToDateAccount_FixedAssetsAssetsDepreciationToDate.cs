/*
 * Two constant field pairings share the child field fa_nldt: one matches it against parent field
 * na_acnt and the other against na_cntr. Each class implements IDataDictionaryJoinField
 * explicitly, so its four getters can be seen only through that interface. All values are
 * literals, returned unchanged on every call.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'fa_nldt'
	/// </summary>
	public class nacnt_fasset_DepreciationToDateAccount_FixedAssetsAssetsDepreciationToDate1 : IDataDictionaryJoinField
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
				return "fa_nldt";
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
				return "na_acnt";
			}
		}
	}

	/// <summary>
	/// Join Fields for field 'fa_nldt'
	/// </summary>
	public class nacnt_fasset_DepreciationToDateAccount_FixedAssetsAssetsDepreciationToDate2 : IDataDictionaryJoinField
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
				// This is the same child literal as in the first class. The two classes are told
				// apart only by ParentValue and by the suffix 2 in the class name.
				return "fa_nldt";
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
				return "na_cntr";
			}
		}
	}
}
