/*
 * Defines two stateless join-field descriptors through explicit IDataDictionaryJoinField getters.
 * The first pins the parent column lk_type to a literal and the second links sn_terrtry to
 * lk_code. It mirrors the region file apart from those values.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class slook_sname_CustomerTerritory_TerritoryCustomerAccounts1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				// Value type: ChildValue is the literal "T", not a column, and is set against the
				// parent column lk_type.
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "T";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "lk_type";
			}
		}
	}

	public class slook_sname_CustomerTerritory_TerritoryCustomerAccounts2 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Column on both sides, so the child column sn_terrtry is matched with the parent column
		/// lk_code.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "sn_terrtry";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "lk_code";
			}
		}
	}
}
