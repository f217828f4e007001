/*
 * Defines two stateless join-field descriptors for one relation, numbered 1 and 2. Both return
 * constants through explicit IDataDictionaryJoinField getters. Here the first descriptor puts its
 * constant on the child side, the reverse of some sibling files.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class pprfls_pname_SupplierProfileByProfileCode_ProfileSupplierAccounts1 : IDataDictionaryJoinField
	{
		/// <summary>
		/// The child side is typed Value, so ChildValue is the literal &lt;&lt;Empty&gt;&gt; set
		/// against the parent column pc_account, not a column name.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "<<Empty>>";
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
				return "pc_account";
			}
		}
	}

	public class pprfls_pname_SupplierProfileByProfileCode_ProfileSupplierAccounts2 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Both sides are Column: the child column pn_sprfl is paired with the parent column
		/// pc_code.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "pn_sprfl";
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
				return "pc_code";
			}
		}
	}
}
