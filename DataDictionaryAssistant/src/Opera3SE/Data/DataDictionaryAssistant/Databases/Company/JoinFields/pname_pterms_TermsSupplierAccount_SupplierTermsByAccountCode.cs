/*
 * Defines two stateless join-field descriptors for one relation, told apart only by their trailing
 * number. Each returns constants through explicit IDataDictionaryJoinField getters, so callers
 * reach them only through that interface.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Column on both sides: the child column pr_account is matched with the parent column
		/// pn_account.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "pr_account";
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
				return "pn_account";
			}
		}
	}

	public class pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode2 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "pr_code";
			}
		}

		/// <summary>
		/// Unlike the first class, the parent side is typed Value, so ParentValue supplies the
		/// literal text &lt;&lt;Empty&gt;&gt; instead of a column name to compare with pr_code.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "<<Empty>>";
			}
		}
	}
}
