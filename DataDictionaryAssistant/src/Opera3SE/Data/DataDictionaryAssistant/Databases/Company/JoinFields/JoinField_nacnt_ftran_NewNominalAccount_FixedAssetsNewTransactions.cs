/*
 * Two constant pairings match child field ft_newnldp against parent fields na_acnt and na_cntr in
 * turn. The interface members are implemented explicitly, so they are reached only through an
 * IDataDictionaryJoinField reference. Each getter returns a literal and holds no state.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'ft_newnldp'
	/// </summary>
	public class nacnt_ftran_NewNominalAccount_FixedAssetsNewTransactions1 : IDataDictionaryJoinField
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
				return "ft_newnldp";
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
	/// Join Fields for field 'ft_newnldp'
	/// </summary>
	public class nacnt_ftran_NewNominalAccount_FixedAssetsNewTransactions2 : IDataDictionaryJoinField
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
				return "ft_newnldp";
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
				// Only this literal sets this class apart from the first one in the file, since
				// both return ft_newnldp as ChildValue and FieldName for both join types.
				return "na_cntr";
			}
		}
	}
}
