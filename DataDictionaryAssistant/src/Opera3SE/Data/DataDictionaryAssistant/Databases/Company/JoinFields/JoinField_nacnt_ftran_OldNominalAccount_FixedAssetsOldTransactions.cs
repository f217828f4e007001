/*
 * Two constant pairings match child field ft_oldnldp against parent fields na_acnt and na_cntr.
 * The layout mirrors the ft_newnldp pairings in the file before and differs only in the child
 * literal. The getters hold no state and return the same string every time.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'ft_oldnldp'
	/// </summary>
	public class nacnt_ftran_OldNominalAccount_FixedAssetsOldTransactions1 : IDataDictionaryJoinField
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
				// The second class repeats this literal, and the two must name the same child
				// field for both pairings to share it.
				return "ft_oldnldp";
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
	/// Join Fields for field 'ft_oldnldp'
	/// </summary>
	public class nacnt_ftran_OldNominalAccount_FixedAssetsOldTransactions2 : IDataDictionaryJoinField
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
				return "ft_oldnldp";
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
