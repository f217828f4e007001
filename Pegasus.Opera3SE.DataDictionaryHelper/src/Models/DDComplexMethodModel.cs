/*
 * Models one "complex method" of a complex field value. It holds six elements (type, language,
 * component, namespace, class, function) and a list of parameter models. The named function is
 * resolved in one of two ways: for "c#" it is a helper method on a component from
 * DataDictHelper.AllDataHelpers, and for "T-SQL" it is a function parsed from one of the owning
 * database's SQL scripts. Each resolved target is kept in a private field once it is found.
 * Validation pairs setters with getters, checks that every parameter the resolved function
 * declares has been named, and checks a C# setter's type against the field. Saving is passed up to
 * the parent complex field value.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.SQLServerDataHelper.Parsers;
using Pegasus.Opera3SE.SQLServerDataHelper.SQLItems;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDComplexMethodModel : BaseModel
    {
        /// <summary>
        /// Filled by ParentHelperComponent the first time a "c#" lookup runs; later reads return
        /// the same object without looking it up again.
        /// </summary>
        private DataHelperComponentHelper _helperComponent;
        /// <summary>
        /// Filled by ParentSQLFunction only once a matching T-SQL function is found. While it stays
        /// null, every read searches the scripts and parses again.
        /// </summary>
        private SQLFunction _sqlFunction;

        #region Public Properties

        public List<DDComplexMethodParameterModel> Parameters { get; set; } = new List<DDComplexMethodParameterModel>();

        public override string GetElementId()
        {
            // The id joins type and language with a dot, so a "Getter" in "c#" gives "Getter.c#".
            return this[ComplexMethodElement.MethodType].Value + "." + this[ComplexMethodElement.Language].Value;
        }

        #endregion

        /// <summary>
        /// The second argument of InSection sets display order 1 to 6 in the unnamed section. Type
        /// and Language are ReadOnlyUnlessNew, so the parts that make up GetElementId are meant to
        /// be set only while the item is new.
        /// </summary>
        public DDComplexMethodModel(DDComplexFieldValueModel parentComplexValue)
        {
            AddModelElement(ComplexMethodElement.MethodType.ToString(), "Type")                .WithElementType(ElementValueType.Text).WithShortlist(ComplexMethodTypes.GetAllTypes()).InSection(string.Empty, 1)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);

            AddModelElement(ComplexMethodElement.Language.ToString(), "Language")              .WithElementType(ElementValueType.Text).WithShortlist(ComplexMethodLanguageTypes.GetAllTypes()).InSection(string.Empty, 2)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);

            AddModelElement(ComplexMethodElement.ComponentName.ToString(), "Component")        .WithElementType(ElementValueType.Text).InSection(string.Empty, 3);
            AddModelElement(ComplexMethodElement.Namespace.ToString(), "Namespace")            .WithElementType(ElementValueType.Text).WithTextPattern(ElementTextPattern.PropertyPath).InSection(string.Empty, 4);
            AddModelElement(ComplexMethodElement.ClassName.ToString(), "Class")                .WithElementType(ElementValueType.Text).WithTextPattern(ElementTextPattern.PropertyOrClassName).InSection(string.Empty, 5);
            AddModelElement(ComplexMethodElement.FunctionName.ToString(), "Function")          .WithElementType(ElementValueType.Text).InSection(string.Empty, 6);

            // The parent is recorded here, but this method is not added to its ComplexMethods
            // list; SetParent does that.
            ParentComplexFieldValue = parentComplexValue;
        }

        #region Public Methods

        // Define the indexer to allow access to specific data elements
        public DDElementModel this[ComplexMethodElement element]
        {
            // The enum's ToString matches the keys passed to AddModelElement in the constructor,
            // so each enum value reaches the element it names.
            get => base[element.ToString()];
            set => base[element.ToString()] = value;
        }

        #endregion

        #region BaseModel overrides

        protected override string ParentElementName => "ComplexMethod";

        public DDComplexFieldValueModel ParentComplexFieldValue { get; set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // The cast throws if the parent is any type other than DDComplexFieldValueModel.
            ParentComplexFieldValue = (DDComplexFieldValueModel)parentModel;

            if (addToParentItemCollection)
            {
                // Appends to the parent's list without looking for an existing entry.
                ParentComplexFieldValue.ComplexMethods.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            // The method is removed from the parent's list whenever it is present there.
            if (ParentComplexFieldValue != null && 
                ParentComplexFieldValue.ComplexMethods.Contains(this))
            {
                ParentComplexFieldValue.ComplexMethods.Remove(this);
            }
        }

        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            // ConvertAll builds a new list, so adding to or removing from the returned collection
            // does not change Parameters.
            return new List<KeyValuePair<string, List<BaseModel>>>
                    {
                        new KeyValuePair<string, List<BaseModel>>("Parameters", Parameters.ConvertAll(new System.Converter<DDComplexMethodParameterModel, BaseModel>(e => e)).ToList())
                    };
        }

        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            // The element name is ignored because parameters are the only child kind. Every new
            // child is linked to this method by its constructor and appended to Parameters.
            DDComplexMethodParameterModel newChildItem = new DDComplexMethodParameterModel(this);
            Parameters.Add(newChildItem);

            return newChildItem;
        }

        /// <summary>
        /// This model writes no file of its own. A save is passed to the parent complex field value
        /// with forceSaveAll unchanged.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;
            if (ParentComplexFieldValue != null)
            {
                if (!IsSaveToFileSuspended)
                {
                    result = ParentComplexFieldValue.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    // While saving is suspended, the parent is not asked to save.
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                result = new SaveToFileResult();
                // A missing parent is reported in the result rather than by throwing.
                result.AddError("Cannot save file since the parent complex field is null");
            }

            return result;
        }

        public bool IsModelAndChildParametersValid(List<string> errorMessages)
        {
            // Parameters are validated only when the method itself passes.
            bool valid = IsModelValid(errorMessages);
            
            if (valid)
            {
                foreach (DDComplexMethodParameterModel parameter in Parameters)
                {
                    List<string> paramErrors = new List<string>();
                    // Placing "&& valid" after the call means every parameter is validated, even
                    // after one has failed, so all messages are collected.
                    valid = parameter.IsModelValid(paramErrors) && valid;

                    // Each parameter error gets the parameter's name in front, for example
                    // "Parameter 'qty' - <message>".
                    paramErrors.ForEach(pe => errorMessages.Add("Parameter '" + parameter[ComplexMethodParameterElement.ParameterName].Value + "' - " + pe));
                }
            }

            return valid;
        }

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool valid = base.IsModelValid(errorMessages, includeAttributeValidation);

            // A "Setter" needs a "Getter" of the same language under the same parent. A "c#"
            // setter with only a "T-SQL" getter fails this check. Here the parent must not be
            // null.
            if (this[ComplexMethodElement.MethodType].Value == "Setter" && !ParentComplexFieldValue.ComplexMethods.Any(m => m[ComplexMethodElement.MethodType].Value == "Getter" &&
                                                                                                                             m[ComplexMethodElement.Language].Value == this[ComplexMethodElement.Language].Value))
            {
                errorMessages.Add("A setter method should not exist without a getter method");
                valid = false;
            }


            // The comparison is exact. Every language other than "c#" goes to the T-SQL check, and
            // that check finds a function only when the language is exactly "T-SQL".
            if (this[ComplexMethodElement.Language].Value == "c#")
            {
                valid = IsCSharpModelValid(errorMessages, includeAttributeValidation) && valid;
            }
            else
            {
                valid = IsTSqlModelValid(errorMessages, includeAttributeValidation) && valid;
            }

            return valid;
        }

        private bool IsCSharpModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool valid = true;

            string errorMessage = string.Empty;
            DataHelperMethodInfo helperMethod = GetHelperMethod(ref errorMessage);

            if (helperMethod == null)
            {
                // The message GetHelperMethod supplied is attached to the FunctionName element.
                errorMessages.Add(IsModelValidMessage(this[ComplexMethodElement.FunctionName], errorMessage));
                valid = false;
            }
            else
            {
                // Lists the names the helper method declares that no entry in Parameters matches
                // by exact ParameterName. For example, if the helper declares (a, b) and only "a"
                // is defined, the error is "Parameter 'b' has not been specified". Extra model
                // parameters are not reported.
                List<string> missingParams = helperMethod.Parameters.Where(mp => !Parameters.Any(p => p[ComplexMethodParameterElement.ParameterName].Value == mp.Name)).Select(mp => mp.Name).ToList();

                if (missingParams.Count > 0)
                {
                    missingParams.ForEach(p => errorMessages.Add("Parameter '" + p + "' has not been specified"));
                    valid = false;
                }

                // For setters, the helper's .NET DataType is converted with
                // FromDotNetTypeToDataType and compared with the parent field's FieldType. This
                // needs ParentField to be set.
                if (this[ComplexMethodElement.MethodType].Value == "Setter" && helperMethod.DataType.FromDotNetTypeToDataType() != ParentComplexFieldValue.ParentField[FieldElement.FieldType].Value)
                {
                    errorMessages.Add(IsModelValidMessage(this[ComplexMethodElement.FunctionName], "Return type of the setter method does not match the field data type"));
                    valid = false;
                }
            }

            return valid;
        }

        private bool IsTSqlModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool valid = true;

            // This is null for any language other than "T-SQL", and also when no script or
            // function matches; all of these cases report "Cannot find this function".
            SQLFunction sqlFunction = ParentSQLFunction;

            if (sqlFunction == null)
            {
                errorMessages.Add(IsModelValidMessage(this[ComplexMethodElement.FunctionName], "Cannot find this function"));
                valid = false;
            }
            else
            {
                // The same missing-parameter rule as for C#, applied to the parsed SQL function's
                // parameter names.
                List<string> missingParams = sqlFunction.Parameters.Where(mp => !Parameters.Any(p => p[ComplexMethodParameterElement.ParameterName].Value == mp.Name)).Select(mp => mp.Name).ToList();

                if (missingParams.Count > 0)
                {
                    missingParams.ForEach(p => errorMessages.Add("Parameter '" + p + "' has not been specified"));
                    valid = false;
                }
            }

            return valid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            // Walks up through the parent complex field value. A model is never counted as its own
            // ancestor.
            return ParentComplexFieldValue != null && (ParentComplexFieldValue == model || ParentComplexFieldValue.IsAncestorOf(model));
        }

        internal override bool CanDeleteMe(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            bool canDelete = base.CanDeleteMe(itemBeingDeleted, feedback);

            // Deletion is refused when the item being deleted is a complex method, this method is
            // a "Getter", and the parent also holds a "Setter" in the same language. The reason is
            // put into feedback.
            if (canDelete && itemBeingDeleted is DDComplexMethodModel && this[ComplexMethodElement.MethodType].Value== "Getter" && 
                ParentComplexFieldValue.ComplexMethods.Any(m => m[ComplexMethodElement.MethodType].Value == "Setter" && m[ComplexMethodElement.Language].Value == this[ComplexMethodElement.Language].Value))
            {
                feedback.AddException("A Setter method already exists. This must be removed first since a Setter method cannot exist without a matching Getter method.");
                canDelete = false;
            }

            return canDelete;
        }

        #endregion

        #region Other Methods

        public string GetFullMethodSignaure()
        {
            // Builds text such as "CalcTotal (Decimal qty, String code)", or "CalcTotal ()" when
            // there are no parameters. Each type comes from the parameter's GetDataType.
            return string.Format("{0} ({1})", this[ComplexMethodElement.FunctionName].Value, 
                                              string.Join(", ", Parameters.Select(p => p.GetDataType() + " " + p[ComplexMethodParameterElement.ParameterName].Value)));
        }

        public DataHelperComponentHelper ParentHelperComponent
        {
            get
            {
                // Returns null for every language other than "c#" unless a component was already
                // stored.
                if (_helperComponent == null && 
                    this[ComplexMethodElement.Language].Value == "c#")
                {
                    _helperComponent =  DataDictHelper.AllDataHelpers[this[ComplexMethodElement.ComponentName].Value];
                }
                return _helperComponent;
            }
        }

        public DataHelperMethodInfo GetHelperMethod(ref string errorMessage)
        {
            if (ParentHelperComponent != null)
            {
                // The component resolves the method from namespace, class and function name, and
                // it may set errorMessage.
                return ParentHelperComponent.GetHelperComponentMethod(this[ComplexMethodElement.Namespace].Value,
                                                                      this[ComplexMethodElement.ClassName].Value,
                                                                      this[ComplexMethodElement.FunctionName].Value,
                                                                      ref errorMessage);
            }
            else
            {
                // Covers both a missing component and a method that is not "c#".
                errorMessage = "Cannot find component";
                return null;
            }
        }

        public SQLFunction ParentSQLFunction
        {
            get
            {
                if (_sqlFunction == null &&
                    this[ComplexMethodElement.Language].Value == "T-SQL")
                {
                    // Finds the script whose Name equals ComponentName in the database reached
                    // through field, table and database. This needs that whole parent chain to be
                    // set.
                    DDSqlScriptModel sqlScript = ParentComplexFieldValue.ParentField.ParentTable.ParentDatabase.SQLScripts.FirstOrDefault(s => s[SqlScriptElement.Name].Value == this[ComplexMethodElement.ComponentName].Value);

                    if (sqlScript != null)
                    {
                        // The whole script is parsed and its functions are searched for one whose
                        // FullName equals FunctionName.
                        SQLParseScriptResult sqlScriptParsed = SQLParser.ParseSQLScript(sqlScript[SqlScriptElement.Contents].Value);

                        _sqlFunction = sqlScriptParsed.Functions.FirstOrDefault(f => f.FullName == this[ComplexMethodElement.FunctionName].Value);
                    }
                }
                return _sqlFunction;
            }
        }

        public bool IsLambdaFriendly()
        {
            string errorMessage = string.Empty;
            DataHelperMethodInfo helperMethod = GetHelperMethod(ref errorMessage);

            // With no helper method, as is always the case for T-SQL methods, the result defaults
            // to true.
            return helperMethod?.IsLambdaFriendly ?? true;
        }

        public string GetDataType()
        {
            string errorMessage = string.Empty;
            DataHelperMethodInfo helperMethod = GetHelperMethod(ref errorMessage);

            // With no helper method, the type defaults to "String".
            return helperMethod?.DataType ?? "String";
        }

        public bool IsNullableDataType()
        {
            string errorMessage = string.Empty;
            DataHelperMethodInfo helperMethod = GetHelperMethod(ref errorMessage);

            // With no helper method, the type is treated as not nullable.
            return helperMethod?.IsNullable ?? false;
        }

        #endregion


    }
}
