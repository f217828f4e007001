/*
 * Describes one parameter of a complex method and where its value comes from: a field reached
 * through a join path, a literal, or an input value. The constructor reads the parent method's
 * method type to build the shortlist of source value types. The parameter's data type is looked up
 * from the parent method's helper method when the language is c#, and from its SQL function
 * parameters otherwise. Validation then checks the source value against that type. The join-path
 * methods convert between the stored join names and a verbose path, using the table reached
 * through the chain method, complex value, field, table.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDComplexMethodParameterModel : BaseModel
    {
        /// <summary>
        /// The element id is the parameter name, which is also the key used to look up the
        /// parameter in the helper method or SQL function.
        /// </summary>
        public override string GetElementId()
        {
            return this[ComplexMethodParameterElement.ParameterName].Value;
        }

        /// <summary>
        /// parentMethod is read for the shortlist before it is stored, so it must be non-null and
        /// its MethodType must already be set when this runs.
        /// </summary>
        public DDComplexMethodParameterModel(DDComplexMethodModel parentMethod)
            : base()
        {
            AddModelElement(ComplexMethodParameterElement.ParameterName.ToString(), "Parameter name")
                .WithElementType(ElementValueType.Text)
                .InSection(string.Empty, 1)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);

            // The default "Field" matches a case label in IsModelValid, so a new parameter is
            // validated as a field source.
            AddModelElement(ComplexMethodParameterElement.SourceValueType.ToString(), "Source value type")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Field")
                .WithShortlist(ComplexParameterValueTypes.GetAllTypes(parentMethod[ComplexMethodElement.MethodType].Value))
                .InSection(string.Empty, 2)
                .WithRequired(true);

            // Holds '|'-separated join names, as split by SourceJoinNames and converted by the
            // join-path methods below.
            AddModelElement(ComplexMethodParameterElement.SourceJoin.ToString(), "Source join")
                .WithElementType(ElementValueType.Text)
                .InSection(string.Empty, 3);

            AddModelElement(ComplexMethodParameterElement.SourceValue.ToString(), "Source value")
                .WithElementType(ElementValueType.Text)
                .InSection(string.Empty, 4);

            ParentMethod = parentMethod;
        }

        #region Properties

        public DDElementModel this[ComplexMethodParameterElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName => "Parameter";

        public DDComplexMethodModel ParentMethod { get; set; }

        #endregion Properties

        #region Overrides

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // The cast throws if the parent is not a complex method model. Pass false when the
            // item is already in Parameters, because Add would insert it twice.
            ParentMethod = (DDComplexMethodModel)parentModel;
            if (addToParentItemCollection)
                ParentMethod.Parameters.Add(this);
        }

        public override void RemoveFromParent()
        {
            if (ParentMethod != null && ParentMethod.Parameters.Contains(this))
                ParentMethod.Parameters.Remove(this);
        }

        /// <summary>
        /// Saving goes up through the parent method; a suspended model returns the suspended
        /// result, and a detached model returns an error result.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;

            if (ParentMethod != null)
            {
                if (!IsSaveToFileSuspended)
                    result = ParentMethod.SaveModelChanges(forceSaveAll);
                else
                    result = SaveToFileSuspendedResult();
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent complex method is null");
            }
            return result;
        }

        private string GetParameterDataType(ref string errorMessage)
        {
            // The match is exact and case-sensitive: any other language value, including "C#" or
            // an empty one, takes the SQL script route.
            if (ParentMethod[ComplexMethodElement.Language].Value == "c#")
                return GetHelperParameterDataType(ref errorMessage);
            else
                return GetSqlScriptParameterDataType(ref errorMessage);
        }

        /// <summary>
        /// Unlike the complex value model, the source checks below run even when base validation
        /// failed, so both kinds of message can be reported together.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            //Base validation checks all elements against attributes
            var valid = base.IsModelValid(errorMessages, includeAttributeValidation);

            //Check the source value is valid
            string parameterErrorMessage = string.Empty;
            var parameterDataType = GetParameterDataType(ref parameterErrorMessage);
            // A failed type lookup is reported against the parameter name, and all source value
            // checks are skipped because there is no type to compare with.
            if (!string.IsNullOrEmpty(parameterErrorMessage))
            {
                errorMessages.Add(IsModelValidMessage(this[ComplexMethodParameterElement.ParameterName], parameterErrorMessage));
                valid = false;
            }
            else
            {
                var language = ParentMethod[ComplexMethodElement.Language].Value;
                switch (this[ComplexMethodParameterElement.SourceValueType].Value)
                {
                    // A field source must be non-blank, must resolve through the join path to a
                    // field, and that field's type in this language must match the parameter type.
                    case "Field":

                        //Check the string is not empty
                        if (string.IsNullOrEmpty(this[ComplexMethodParameterElement.SourceValue].Value))
                        {
                            errorMessages.Add(IsModelValidMessage(this[ComplexMethodParameterElement.SourceValue], "Cannot be blank"));
                            valid = false;
                        }
                        else
                        {
                            var field = GetSourceDataField();
                            if (field == null)
                            {
                                errorMessages.Add(IsModelValidMessage(this[ComplexMethodParameterElement.SourceValue], $"Field '{ this[ComplexMethodParameterElement.SourceValue].Value }' cannot be found"));
                                valid = false;
                            }
                            else
                            {
                                if (!Helpers.DataTypesHelper.DataTypesMatch(field.GetDataType(language), parameterDataType, language))
                                {
                                    errorMessages.Add(IsModelValidMessage(this[ComplexMethodParameterElement.SourceValue], $"The method and field data type do not match"));
                                    valid = false;
                                }
                            }
                        }
                        break;

                    // A literal is valid when it parses as the data type mapped from the
                    // language-specific parameter type. For example, a parameter of a numeric type
                    // rejects the text "abc".
                    case "Literal":

                        //Check the value is valid for the type when converted
                        var typeName = Helpers.DataTypesHelper.FromLanguageToDataType(parameterDataType, language);
                        if (!this[ComplexMethodParameterElement.SourceValue].Value.TryParseTo(typeName))
                        {
                            errorMessages.Add(IsModelValidMessage(this[ComplexMethodParameterElement.SourceValue], $"Invalid literal value for the parameter data type"));
                            valid = false;
                        }

                        break;

                    // An input value is compared with the type of the first Getter method among
                    // the sibling methods. There is no error when no getter exists or its helper
                    // method cannot be resolved, because that error message is discarded.
                    case "Input value":

                        //Check the data type matches the data type of any getter method parameter
                        var getterMethod = ParentMethod.ParentComplexFieldValue.ComplexMethods.FirstOrDefault(m => m[ComplexMethodElement.MethodType].Value == "Getter");
                        if (getterMethod != null)
                        {
                            string errorMessage = string.Empty;
                            var method = getterMethod.GetHelperMethod(ref errorMessage);
                            if (method != null)
                            {
                                if (!Helpers.DataTypesHelper.DotNetDataTypesMatch(method.DataType, parameterDataType))
                                {
                                    errorMessages.Add(IsModelValidMessage(this[ComplexMethodParameterElement.SourceValue], $"Input value and getter method data types do not match"));
                                    valid = false;
                                }
                            }
                        }
                        // Source value types not covered by a case get no source checks, so only
                        // base validation applies to them.
                        break;
                }
            }

            return valid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            return (ParentMethod != null && (ParentMethod == model || ParentMethod.IsAncestorOf(model)));
        }

        #endregion Overrides

        #region Source join path

        public string GetSourceJoinAsVerbosePath(bool includeField)
        {
            DDTableModel lastMatchingJoinTable = null;
            // Requires the full chain of method, complex value, field and table to exist. If
            // includeField is set and no join table matched, no field name is appended.
            string verboseJoinPath = ParentMethod.ParentComplexFieldValue.ParentField.ParentTable.GetJoinVerbosePathFromNames(this[ComplexMethodParameterElement.SourceJoin].Value, ref lastMatchingJoinTable);
            // The source field is matched by its name against the trimmed source value, and its
            // verbose name is appended with "." as the separator.
            if (includeField && lastMatchingJoinTable != null)
            {
                var sourceField = lastMatchingJoinTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[ComplexMethodParameterElement.SourceValue].Value.Trim());
                if (sourceField != null)
                    verboseJoinPath = verboseJoinPath.Append(sourceField[FieldElement.VerboseName].Value, ".");
            }
            return verboseJoinPath;
        }

        /// <summary>
        /// Does the reverse of GetSourceJoinAsVerbosePath: it turns a verbose path back into join
        /// names and stores them in SourceJoin.
        /// </summary>
        public void SetSourceJoinFromVerbosePath(string verbosePath)
        {
            this[ComplexMethodParameterElement.SourceJoin].SetValue(ParentMethod.ParentComplexFieldValue.ParentField.ParentTable.GetJoinNamesFromVerbosePath(verbosePath), false, false, false);
        }

        public DDFieldModel GetSourceDataField()
        {
            DDTableModel lastMatchingJoinTable = null;
            DDFieldModel sourceField = null;
            // The verbose path returned here is discarded; the call is made only to fill
            // lastMatchingJoinTable.
            ParentMethod.ParentComplexFieldValue.ParentField.ParentTable.GetJoinVerbosePathFromNames(this[ComplexMethodParameterElement.SourceJoin].Value, ref lastMatchingJoinTable);
            if (lastMatchingJoinTable != null)
                sourceField = lastMatchingJoinTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == this[ComplexMethodParameterElement.SourceValue].Value);
            // Null when no join table matched, or when no field name equals the untrimmed source
            // value exactly.
            return sourceField;
        }

        /// <summary>
        /// Returns null on any failure. The error is set either by GetHelperMethod or when the
        /// helper has no parameter with this parameter name.
        /// </summary>
        public string GetHelperParameterDataType(ref string errorMessage)
        {
            DataHelperParameterInfo parameter = null;
            //Helper method
            var method = ParentMethod.GetHelperMethod(ref errorMessage);
            if (method != null)
            {
                //Helper parameter
                parameter = method.Parameters.FirstOrDefault(p => p.Name == this[ComplexMethodParameterElement.ParameterName].Value);
                if (parameter == null)
                    errorMessage = $"Cannot find parameter '{ this[ComplexMethodParameterElement.ParameterName].Value }'";
            }
            return parameter?.DataType;
        }

        /// <summary>
        /// Returns an empty string rather than null on failure, with errorMessage saying whether
        /// the SQL function or the parameter was missing.
        /// </summary>
        public string GetSqlScriptParameterDataType(ref string errorMessage)
        {
            string dataType = string.Empty;
            if (ParentMethod.ParentSQLFunction != null)
            {
                var parameter = ParentMethod.ParentSQLFunction.Parameters.FirstOrDefault(p => p.Name == this[ComplexMethodParameterElement.ParameterName].Value);
                if (parameter != null)
                    dataType = parameter.DataType;
                else
                    errorMessage = $"Cannot find parameter '{ this[ComplexMethodParameterElement.ParameterName].Value }'";
            }
            else
            {
                errorMessage = "Cannot find SQL script associated with this parameter";
            }
            return dataType;
        }

        /// <summary>
        /// Always uses the helper method route, whatever the language, and falls back to
        /// System.String when the lookup fails; the lookup error is dropped.
        /// </summary>
        public string GetDataType()
        {
            string errorMessage = string.Empty;
            return GetHelperParameterDataType(ref errorMessage) ?? "System.String";
        }

        #endregion Source join path

        #region Other methods

        public string[] SourceJoinNames()
        {
            // Empty entries are removed, so an empty SourceJoin gives an empty array and "A||B"
            // gives two names.
            return this[ComplexMethodParameterElement.SourceJoin].Value.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion Other methods
    }
}
