/*
 * Holds the 2nd column pairing between the same two tables as the 1st sales field join: child
 * sx_ncntr to parent na_cntr, both ValueField, exposed only through IDataDictionaryJoinField.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Defines the Join Criteria for the Field Join (2nd) between the [nacnt] Table [IntendedNominalAccount] and the [snoml] Table [SalesNominalTransfers].
    /// </summary>
    public class nacnt_snoml_IntendedNominalAccount_SalesNominalTransfers2 : IDataDictionaryJoinField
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
        /// Where the 1st field join supplies sx_nacnt, this one supplies sx_ncntr, so a join that
        /// lists both objects pairs two columns rather than one.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue
        {
            get
            {
                return @"sx_ncntr";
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
                return @"na_cntr";
            }
        }
        #endregion Properties
    }
}
