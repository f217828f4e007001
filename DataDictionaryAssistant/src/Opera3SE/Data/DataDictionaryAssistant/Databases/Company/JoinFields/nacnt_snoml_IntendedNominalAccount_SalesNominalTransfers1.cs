/*
 * Returns constant join criteria for the 1st field of the sales nominal transfers join: child
 * column sx_nacnt is matched to parent column na_acnt, both typed ValueField. The members can be
 * reached only through the IDataDictionaryJoinField interface.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Defines the Join Criteria for the Field Join (1st) between the [nacnt] Table [IntendedNominalAccount] and the [snoml] Table [SalesNominalTransfers].
    /// </summary>
    public class nacnt_snoml_IntendedNominalAccount_SalesNominalTransfers1 : IDataDictionaryJoinField
    {
        #region Properties
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType 
        {
            get
            {
                return FieldJoinValueTypes.ValueField;
            }
        }

        /// <summary>
        /// Uses the same parent column, na_acnt, as the purchase variant, but reads it from the
        /// sx_-prefixed child column instead of the px_ one.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue
        {
            get
            {
                return @"sx_nacnt";
            }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType 
        {
            get
            {
                return FieldJoinValueTypes.ValueField;
            }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get
            {
                return @"na_acnt";
            }
        }
        #endregion Properties
    }
}
