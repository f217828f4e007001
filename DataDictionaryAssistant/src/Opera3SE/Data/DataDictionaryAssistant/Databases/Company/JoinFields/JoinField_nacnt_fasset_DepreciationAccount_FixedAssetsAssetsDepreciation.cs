/*
 * Two constant field pairings share the child field fa_nldp: one matches it against parent field
 * na_acnt and the other against na_cntr. The two classes differ only in ParentValue, and both mark
 * each side as FieldName. The getters return literals, so the classes hold no state and need no
 * setup.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'fa_nldp'
	/// </summary>
	public class nacnt_fasset_DepreciationAccount_FixedAssetsAssetsDepreciation1 : IDataDictionaryJoinField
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
				return "fa_nldp";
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
	/// Join Fields for field 'fa_nldp'
	/// </summary>
	public class nacnt_fasset_DepreciationAccount_FixedAssetsAssetsDepreciation2 : IDataDictionaryJoinField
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
				return "fa_nldp";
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
				// The second pairing reuses child field fa_nldp, and only the parent side changes
				// from na_acnt to na_cntr.
				return "na_cntr";
			}
		}
	}
}
