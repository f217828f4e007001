/*
 * Two constant field pairings on child field fa_nlda match it once against parent field na_acnt
 * and once against na_cntr. Both sides use FieldJoinValueTypes.FieldName. No member keeps state,
 * so instances can be created in any order and read any number of times.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'fa_nlda'
	/// </summary>
	public class nacnt_fasset_DisposalAdjustmentAccount_FixedAssetsAssetsDisposalAdjustment1 : IDataDictionaryJoinField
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
				// Both classes return this same child literal, so renaming the child field means
				// changing it in two places.
				return "fa_nlda";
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
	/// Join Fields for field 'fa_nlda'
	/// </summary>
	public class nacnt_fasset_DisposalAdjustmentAccount_FixedAssetsAssetsDisposalAdjustment2 : IDataDictionaryJoinField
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
				return "fa_nlda";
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
