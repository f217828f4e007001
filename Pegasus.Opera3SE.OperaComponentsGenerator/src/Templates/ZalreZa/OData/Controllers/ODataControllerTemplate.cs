/*
 * Generates, as text, the C# source of an ASP.NET Core OData controller for one table of one
 * database model. ODataControllerTemplate is built from a ReportingServiceDatabaseModel and a
 * ReportingServiceTableModel. TransformText reads both and emits fragments through the base
 * class's Write, which appends to one shared StringBuilder, then returns the accumulated text. The
 * emitted controller has a collection Get returning an IQueryable, a Get by key, and one
 * Get{child} action for each qualifying join; each action checks authorization policies, obtains a
 * context from ZenraLin and hands it back when the response completes. The base class owns the
 * output buffer, the indent stack, the error list and the invariant-culture helper that turns
 * every inserted value into text.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.OData.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Constants;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
    using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "ODataControllerTemplate.cs"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "17.0.0.0")]
    public class ODataControllerTemplate : ODataControllerTemplateBase
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            // Fixed using directives of the generated file, with CRLF line breaks embedded in the
            // literals; the last "using " is completed by the namespace written next.
            this.Write("using System;\r\nusing System.Collections;\r\nusing System.Collections.Generic;\r\n" +
                    "using System.Diagnostics.CodeAnalysis;\r\nusing System.Linq;\r\nusing Microsoft.Asp" +
                    "NetCore.Authorization;\r\nusing Microsoft.AspNetCore.Http;\r\nusing Microsoft.AspNe" +
                    "tCore.Mvc;\r\nusing Microsoft.AspNetCore.OData.Query;\r\nusing Microsoft.AspNetCore.O" +
                    "Data.Results;\r\nusing Microsoft.Extensions.Options;\r\nusing Microsoft.AspNetCore.OD" +
                    "ata.Routing.Controllers;\r\nusing Microsoft.EntityFrameworkCore;\r\nusing ");
            
            #line 14 "ODataControllerTemplate.cs"
            // Each generated namespace comes from BuiltComponentPaths; the context, model and
            // controller namespaces are keyed by DatabaseName, so one database's controllers share
            // them.
            this.Write(this.ToStringHelper.ToStringWithCulture(BuiltComponentPaths.Namespaces.Helpers()));
            
            #line default
            #line hidden
            this.Write(";\r\nusing ");
            
            #line 15 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(BuiltComponentPaths.Namespaces.ODataContext(Database.DatabaseName)));
            
            #line default
            #line hidden
            this.Write(";\r\nusing ");
            
            #line 16 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(BuiltComponentPaths.Namespaces.ODataModels(Database.DatabaseName)));
            
            #line default
            #line hidden
            this.Write(";\r\nnamespace ");
            
            #line 17 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(BuiltComponentPaths.Namespaces.ODataControllers(Database.DatabaseName)));
            
            #line default
            #line hidden
            // The class-level Authorize attribute requires the policy "HasTable" plus the
            // capitalised table name for every action in the generated controller.
            this.Write("\r\n{\r\n    [Authorize(Policy = \"HasTable");
            
            #line 19 "ODataControllerTemplate.cs"
            // Only the first character is upper-cased, and the rest is kept as is: "stock" becomes
            // "Stock", giving "HasTableStock". TableName must be non-empty, because indexing [0]
            // on an empty string throws.
            this.Write(this.ToStringHelper.ToStringWithCulture(char.ToUpper(Table.TableName[0]).ToString() + Table.TableName.Substring(1)));
            
            #line default
            #line hidden
            // Both the "basic" and "Negotiate" authentication schemes are listed for the policy,
            // and GroupName places the controller in the API explorer group named after the
            // database.
            this.Write("\", AuthenticationSchemes = \"basic,Negotiate\")]\r\n    [ApiExplorerSettings(GroupName" +
                    " = \"");
            
            #line 20 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            this.Write("\")]\r\n    public class ");
            
            #line 21 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.ODataControllerName));
            
            #line default
            #line hidden
            // The emitted class keeps the authorization service and the page size read from
            // configuration; CustomPageSize starts at 0 until the constructor sets it.
            this.Write(" : ODataController\r\n    {\r\n\t\tprivate IAuthorizationService _authzService;\r\n\t\tp" +
                    "rivate int CustomPageSize = 0;\r\n\t\t");
            
            #line 25 "ODataControllerTemplate.cs"
            // keyall is the key expression for single-key lookups. Only the part of UpdateKeyField
            // before the first '|' is used (the whole string if it has none); the matching field's
            // PropertyName gets ".ToString()" appended. Example: "code|name" selects the field
            // named "code", and if its PropertyName is "Code" the result is "Code.ToString()",
            // emitted later as x.Code.ToString() == key.
            string keyall = Table.Fields.Where(i => i.FieldName == Table.UpdateKeyField.Split('|')[0]).Select(i => i.PropertyName).FirstOrDefault() + ".ToString()";
            
            #line default
            #line hidden
            this.Write("\t\tpublic ");
            
            #line 26 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.ODataControllerName));
            
            #line default
            #line hidden
            // The generated constructor converts options.Value.CustomPageSize with
            // Convert.ToInt32. The generated actions carry CustomEnableQuery with PageSize =
            // 10000, and the configured size is reported separately in a response header.
            this.Write(" (IAuthorizationService authzService, IOptions<CustomAppSettings> options)\r\n        {" +
                    "\r\n            _authzService = authzService;\r\n\t\t\tCustomPageSize = Convert.ToInt32" +
                    "(options.Value.CustomPageSize);\r\n        }\r\n        [CustomEnableQuery(PageSize = 1" +
                    "0000)]\r\n        public IQueryable<");
            
            #line 31 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.EntityClassName));
            
            #line default
            #line hidden
            this.Write("> Get(");
            
            #line 31 "ODataControllerTemplate.cs"
            // Database parameters, minus the user-role parameter, become the leading action
            // parameters, joined with ", " and given a ", " suffix by WithSuffix before
            // includeDeleted follows.
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterDefinition())).WithSuffix(", ")));
            
            #line default
            #line hidden
            this.Write(" string includeDeleted = \"\")\r\n        {\r\n\t\t\tvar __result = false;\r\n\t\t\t ");
            
            #line 33 "ODataControllerTemplate.cs"
 // This is a generation-time branch: only the "Company" database gets the extra company check,
 // which builds a company code string, requires IsViableCompany and requires the "HasDatabase"
 // policy for that code before any context is opened.
 if (Database.DatabaseName == "Company") { 
            
            #line default
            #line hidden
            this.Write("var CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(");
            
            #line 34 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            this.Write(");\r\n            __result = OperaServiceHelper.IsViableCompany(");
            
            #line 35 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            // The collection action returns IQueryable and cannot return a result object, so on
            // failure it sets Response.StatusCode to 401 and returns default (null).
            this.Write(") && (_authzService.AuthorizeAsync(User, $\"HasDatabase{CompanyCodeString}\")).Resul" +
                    "t.Succeeded;\r\n            if (!__result)\r\n            {\r\n                this.Res" +
                    "ponse.StatusCode = StatusCodes.Status401Unauthorized;\r\n                return" +
                    " default;\r\n            }\r\n            ");
            
            #line 42 "ODataControllerTemplate.cs"
 } 
            
            #line default
            #line hidden
            
            #line 42 "ODataControllerTemplate.cs"
// Whitespace only, so the context declaration lines up in the generated method body.
this.Write("           ");
            
            #line 43 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            // The context type and the ZenraLin Get/Return method names are all formed from
            // DatabaseName. Those members must exist for every database this template is run for.
            this.Write("Context  __context = ZenraLin.Get");
            
            #line 43 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            this.Write("Context(");
            
            #line 43 "ODataControllerTemplate.cs"
            // Database parameters are passed by name, in the same order as in the action
            // signature, to the context getter.
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            // A null context becomes 404. Otherwise the return of the context is registered with
            // Response.OnCompleted, because OData enumerates the returned IQueryable after the
            // action exits, and the context has to stay available until the response has been
            // written.
            this.Write(");\r\n           if (__context == null)\r\n\t\t   {\r\n                this.Response.S" +
                    "tatusCode = StatusCodes.Status404NotFound;\r\n                return default;" +
                    "\r\n           }\r\n           else\r\n           {\r\n                Response.On" +
                    "Completed(async () => ZenraLin.Return");
            
            #line 54 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            this.Write("Context(__context));\r\n           }\r\n           __result = (_authzService.Author" +
                    "izeAsync(User, \"HasTable");
            
            #line 56 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(char.ToUpper(Table.TableName[0]).ToString() + Table.TableName.Substring(1)));
            
            #line default
            #line hidden
            // The table policy is checked only after the context has been obtained, so a 401 here
            // still leaves the context's return registered. The CustomPageSize header is added
            // only on success.
            this.Write("\")).Result.Succeeded;\r\n           if (!__result)\r\n           {\r\n                " +
                    "this.Response.StatusCode = StatusCodes.Status401Unauthorized;\r\n              " +
                    "  return default;\r\n           }\r\n\t\t   Response.Headers.Append(\"CustomPageSiz" +
                    "e\", CustomPageSize.ToString());\r\n           if (includeDeleted.ToLowerInvariant" +
                    "() == \"y\")\r\n           {\r\n                return (__context.");
            
            #line 64 "ODataControllerTemplate.cs"
            // When includeDeleted is "y", compared case-insensitively, IgnoreQueryFilters turns
            // off EF Core global query filters, so rows those filters exclude are returned too;
            // any other value, including the default "", keeps the filters.
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            this.Write(".IgnoreQueryFilters());\r\n           }\r\n           else\r\n           {\r\n        " +
                    "         return (__context.");
            
            #line 67 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            // The single-entity Get starts here, with the same CustomEnableQuery attribute as the
            // collection Get.
            this.Write(");\r\n           }\r\n        }\r\n\t\t[CustomEnableQuery(PageSize = 10000)]\r\n        ");
            
            #line 71 "ODataControllerTemplate.cs"
 // A table with more than one key field gets one string parameter per key, named "key" plus
 // VerboseName and defaulting to a single space. For key fields Account and Line this gives string
 // keyAccount = " ", string keyLine = " ". A table with one key field gets a single string key
 // parameter.
 if (Table.KeyFields.Count > 1) { 
            
            #line default
            #line hidden
            this.Write("public IActionResult Get(");
            
            #line 72 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterDefinition())).WithSuffix(", ")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 72 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Table.KeyFields.Select(f => "string key" + f.VerboseName + " = \" \"")).WithSuffix(", ")));
            
            #line default
            #line hidden
            this.Write(" string includeDeleted = \"\")\r\n        ");
            
            #line 73 "ODataControllerTemplate.cs"
}
else
{ 
            
            #line default
            #line hidden
            this.Write("public IActionResult Get(");
            
            #line 74 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterDefinition())).WithSuffix(", ")));
            
            #line default
            #line hidden
            this.Write("string key, string includeDeleted = \"\")\r\n        ");
            
            #line 75 "ODataControllerTemplate.cs"
}
            
            #line default
            #line hidden
            // Unlike the collection Get, this action returns IActionResult, so its failures return
            // StatusCode(...) results instead of setting Response.StatusCode.
            this.Write("{\r\n            var __result = false;\r\n            ");
            
            #line 77 "ODataControllerTemplate.cs"
// The Company check repeats the collection Get's logic so that each action enforces the
// database-level policy by itself.
if (Database.DatabaseName == "Company") { 
            
            #line default
            #line hidden
            this.Write("var CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(");
            
            #line 78 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            this.Write(");\r\n            __result = OperaServiceHelper.IsViableCompany(");
            
            #line 79 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            this.Write(") && (_authzService.AuthorizeAsync(User, $\"HasDatabase{CompanyCodeString}\")).Resul" +
                    "t.Succeeded;\r\n            if (!__result)\r\n            {\r\n                return" +
                    " (StatusCode(StatusCodes.Status401Unauthorized));\r\n            }\r\n            " +
                    "");
            
            #line 84 "ODataControllerTemplate.cs"
 } 
            
            #line default
            #line hidden
            
            #line 85 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            this.Write("Context  __context = ZenraLin.Get");
            
            #line 85 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            this.Write("Context(");
            
            #line 85 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            // The by-key action follows the same order: the context (404 if null), then return of
            // the context on completion, then the table policy (401), then the page-size header.
            this.Write(");\r\n            if (__context == null)\r\n\t\t    {\r\n                return (" +
                    "StatusCode(StatusCodes.Status404NotFound));\r\n            } \r\n            Response.OnCompleted(async () => ZenraLin.Return");
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            this.Write("Context(__context));\r\n            __resu" +
                    "lt = (_authzService.AuthorizeAsync(User, \"HasTable");
            
            #line 90 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(char.ToUpper(Table.TableName[0]).ToString() + Table.TableName.Substring(1)));
            
            #line default
            #line hidden
            this.Write("\")).Result.Succeeded;\r\n            if (!__result)\r\n            {\r\n                " +
                    "return (StatusCode(StatusCodes.Status401Unauthorized));\r\n            }\r\n     " +
                    "       Response.Headers.Append(\"CustomPageSize\", CustomPageSize.ToString())" +
                    ";\r\n            if (includeDeleted.ToLowerInvariant() == \"y\")\r\n            {\r\n" +
                    "               ");
            
            #line 97 "ODataControllerTemplate.cs"
 // The generated lambda compares each key property's ToString() with its parameter and chains the
 // comparisons with " && ". For Account and Line this gives x.Account.ToString() == keyAccount &&
 // x.Line.ToString() == keyLine. FirstOrDefault picks the first row where every part matches.
 if (Table.KeyFields.Count > 1) { 
            
            #line default
            #line hidden
            this.Write("return Ok(__context.");
            
            #line 98 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            this.Write(".IgnoreQueryFilters().FirstOrDefault(x => ");
            
            #line 98 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(" && ", Table.KeyFields.Select(f => "x." + f.VerboseName + ".ToString() == key" + f.VerboseName))));
            
            #line default
            #line hidden
            this.Write("));\r\n                ");
            
            #line 99 "ODataControllerTemplate.cs"
}
else
{ 
            
            #line default
            #line hidden
            this.Write("return Ok(__context.");
            
            #line 100 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            this.Write(".IgnoreQueryFilters().FirstOrDefault(x => x.");
            
            #line 100 "ODataControllerTemplate.cs"
            // The single-key comparison uses keyall, so it matches on the property found from
            // UpdateKeyField rather than on KeyFields.
            this.Write(this.ToStringHelper.ToStringWithCulture(keyall));
            
            #line default
            #line hidden
            this.Write(" == key));\r\n            ");
            
            #line 101 "ODataControllerTemplate.cs"
}
            
            #line default
            #line hidden
            // The else branch keeps the query filters but otherwise emits the same key comparison
            // as the includeDeleted branch.
            this.Write("}\r\n            else\r\n            {\r\n                ");
            
            #line 104 "ODataControllerTemplate.cs"
 if (Table.KeyFields.Count > 1) { 
            
            #line default
            #line hidden
            this.Write("return Ok(__context.");
            
            #line 105 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            this.Write(".FirstOrDefault(x => ");
            
            #line 105 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(" && ", Table.KeyFields.Select(f => "x." + f.VerboseName + ".ToString() == key" + f.VerboseName))));
            
            #line default
            #line hidden
            this.Write("));\r\n                ");
            
            #line 106 "ODataControllerTemplate.cs"
}
else
{ 
            
            #line default
            #line hidden
            this.Write("return Ok(__context.");
            
            #line 107 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            this.Write(".FirstOrDefault(x => x.");
            
            #line 107 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(keyall));
            
            #line default
            #line hidden
            this.Write(" == key));\r\n            ");
            
            #line 108 "ODataControllerTemplate.cs"
}
            
            #line default
            #line hidden
            // Closes the by-key action. Navigation actions are emitted next, one for each join.
            this.Write("}\r\n        }  \r\n         ");
            
            #line 110 "ODataControllerTemplate.cs"
// Only joins whose ParentTable equals this table's TableName and that are not one-to-one are used,
// so each one-to-many child of this table gets its own action. No such join means no extra
// actions.
foreach (var join in Table.Joins.Where(i => i.ParentTable == Table.TableName && i.IsOneToOneJoin==false)) { 
            
            #line default
            #line hidden
            
            #line 111 "ODataControllerTemplate.cs"
if (join != null) { 
            
            #line default
            #line hidden
            // These actions are hidden from the API explorer with IgnoreApi but keep the same
            // query attribute and page size as the other actions.
            this.Write("    [CustomEnableQuery(PageSize = 10000)]\r\n        [ApiExplorerSettings(IgnoreAp" +
                    "i = true)]\r\n         ");
            
            #line 112 "ODataControllerTemplate.cs"
if (Table.KeyFields.Count > 1) { 
            
            #line default
            #line hidden
            this.Write("public IActionResult Get");
            
            #line 113 "ODataControllerTemplate.cs"
            // The action name is Get plus the child's plural verbose name, which is also used as
            // the navigation property name further down. Two joins with the same plural name would
            // therefore emit two methods with the same signature.
            this.Write(this.ToStringHelper.ToStringWithCulture(join.ChildTablePluralVerboseName));
            
            #line default
            #line hidden
            this.Write("(");
            
            #line 113 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterDefinition())).WithSuffix(", ")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 113 "ODataControllerTemplate.cs"
            // Key parameters are built the same way as in the by-key Get, so callers address the
            // parent row in the same way.
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Table.KeyFields.Select(f => "string key" + f.VerboseName + " = \" \"")).WithSuffix(", ")));
            
            #line default
            #line hidden
            this.Write(" string includeDeleted = \"\")\r\n        ");
            
            #line 114 "ODataControllerTemplate.cs"
}
else
{ 
            
            #line default
            #line hidden
            this.Write("public IActionResult Get");
            
            #line 115 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(join.ChildTablePluralVerboseName));
            
            #line default
            #line hidden
            this.Write("(");
            
            #line 115 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterDefinition())).WithSuffix(", ")));
            
            #line default
            #line hidden
            this.Write("string key, string includeDeleted = \"\")\r\n        ");
            
            #line 116 "ODataControllerTemplate.cs"
}
            
            #line default
            #line hidden
            this.Write("{\r\n            var __result = false;\r\n            ");
            
            #line 118 "ODataControllerTemplate.cs"
// The Company database check is repeated in each navigation action.
if (Database.DatabaseName == "Company") { 
            
            #line default
            #line hidden
            this.Write("var CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(");
            
            #line 119 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            this.Write(");\r\n            __result = OperaServiceHelper.IsViableCompany(");
            
            #line 120 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            this.Write(") && (_authzService.AuthorizeAsync(User, $\"HasDatabase{CompanyCodeString}\")).Resul" +
                    "t.Succeeded;\r\n            if (!__result)\r\n            {\r\n                return" +
                    " (StatusCode(StatusCodes.Status401Unauthorized));\r\n            }\r\n            " +
                    "");
            
            #line 125 "ODataControllerTemplate.cs"
 } 
            
            #line default
            #line hidden
            
            #line 126 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            this.Write("Context  __context = ZenraLin.Get");
            
            #line 126 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            
            #line default
            #line hidden
            this.Write("Context(");
            
            #line 126 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", Database.ParametersMinusUserRole().Select(p => p.ToParameterName()))));
            
            #line default
            #line hidden
            this.Write(");\r\n            if (__context == null)\r\n\t\t    {\r\n                return (" +
                    "StatusCode(StatusCodes.Status404NotFound));\r\n            } \r\n            Response.OnCompleted(async () => ZenraLin.Return");
            this.Write(this.ToStringHelper.ToStringWithCulture(Database.DatabaseName));
            this.Write("Context(__context));\r\n            __resu" +
                    "lt = (_authzService.AuthorizeAsync(User, \"HasTable");
            
            #line 131 "ODataControllerTemplate.cs"
            // Authorization here uses the child table's policy ("HasTable" plus the capitalised
            // ChildTable), not the parent's, because the action returns child rows. ChildTable
            // must be non-empty.
            this.Write(this.ToStringHelper.ToStringWithCulture(char.ToUpper(join.ChildTable[0]).ToString() + join.ChildTable.Substring(1)));
            
            #line default
            #line hidden
            this.Write("\")).Result.Succeeded;\r\n            if (!__result)\r\n            {\r\n                " +
                    "return (StatusCode(StatusCodes.Status401Unauthorized));\r\n            }\r\n     " +
                    "       Response.Headers.Append(\"CustomPageSize\", CustomPageSize.ToString())" +
                    ";\r\n            ");
            
            #line 137 "ODataControllerTemplate.cs"
if (Table.KeyFields.Count > 1) { 
            
            #line default
            #line hidden
            this.Write(" \r\nreturn Ok(__context.");
            
            #line 138 "ODataControllerTemplate.cs"
            // The composite-key version loads the parent with Include of the child navigation (by
            // string name), finds it by all key parts, then returns that navigation property's
            // value.
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            this.Write(".Include(\"");
            
            #line 138 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(join.ChildTablePluralVerboseName));
            
            #line default
            #line hidden
            this.Write("\").FirstOrDefault(x => ");
            
            #line 138 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(" && ", Table.KeyFields.Select(f => "x." + f.VerboseName + ".ToString() == key" + f.VerboseName))));
            
            #line default
            #line hidden
            this.Write(").");
            
            #line 138 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(join.ChildTablePluralVerboseName));
            
            #line default
            #line hidden
            this.Write(");\r\n            ");
            
            #line 139 "ODataControllerTemplate.cs"
}
else
{ 
            
            #line default
            #line hidden
            // The single-key version does the same but matches on keyall. The navigation actions
            // have no includeDeleted branch, so the query filters always apply.
            this.Write("return Ok(__context.");
            
            #line 140 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(Table.DbSetName));
            
            #line default
            #line hidden
            this.Write(".Include(\"");
            
            #line 140 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(join.ChildTablePluralVerboseName));
            
            #line default
            #line hidden
            this.Write("\").FirstOrDefault(x => x.");
            
            #line 140 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(keyall));
            
            #line default
            #line hidden
            this.Write(" == key).");
            
            #line 140 "ODataControllerTemplate.cs"
            this.Write(this.ToStringHelper.ToStringWithCulture(join.ChildTablePluralVerboseName));
            
            #line default
            #line hidden
            this.Write(");\r\n        ");
            
            #line 141 "ODataControllerTemplate.cs"
}
            
            #line default
            #line hidden
            this.Write("}\r\n    ");
            
            #line 142 "ODataControllerTemplate.cs"
} }
            
            #line default
            #line hidden
            // Closes the generated class and namespace after the last navigation action.
            this.Write(" \r\n    }\r\n} ");
            // The buffer is never cleared, so calling TransformText twice on the same instance
            // returns the first output followed by a second copy.
            return this.GenerationEnvironment.ToString();
        }
        
        #line 1 "ODataControllerTemplate.cs"
        
        #line default
        #line hidden
        #region Property(s)
        /// <summary>
        /// Source of DatabaseName and the shared action parameters; it is set by the constructor
        /// and read throughout TransformText.
        /// </summary>
        internal Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService.ReportingServiceDatabaseModel Database { get; set; }
        #endregion
        #region Property(s)
        
        #line 1 "ODataControllerTemplate.cs"
        
        #line default
        #line hidden
        /// <summary>
        /// Source of the table name, key fields, DbSet name, entity and controller names and joins
        /// used in the output.
        /// </summary>
        internal Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService.ReportingServiceTableModel Table { get; set; }
        
        #line default
        #line hidden
        #endregion
        
        #line 147 "ODataControllerTemplate.cs"

        /// <summary>
        /// Holds a chain of Include/ThenInclude calls built from Table.MandatoryIncludeTableNames.
        /// It stays null when that value is null or empty.
        /// </summary>
        internal string IncludeTableNames { get; }


        /// <summary>
        /// Both models must be supplied before TransformText runs, because Table is read here and
        /// both are read when the text is generated.
        /// </summary>
        internal ODataControllerTemplate(ReportingServiceDatabaseModel database, ReportingServiceTableModel table)
        {
            this.Database = database;
            this.Table = table;
            if (!string.IsNullOrEmpty(Table.MandatoryIncludeTableNames))
            {
            // One trailing comma run is trimmed before splitting, so "Customers,Orders," gives
            // ["Customers","Orders"] and not a final empty entry.
            var mandNavigationFiledNames = Table.MandatoryIncludeTableNames.ToString()
            .TrimEnd(',').Split(',').ToList();
	
            // The counter tells the first entry, which starts the chain with Include, from later
            // entries, which continue it with ThenInclude.
            int i = 0;
            foreach (string item in mandNavigationFiledNames)
            {
                if (i == 0)
                {
                    // The last character of each name is dropped and "Minimal" is appended. For
                    // ["Customers","Orders"] the result is
                    // .Include(x=>x.CustomerMinimal).ThenInclude(x=>x.OrderMinimal). Null plus a
                    // string gives the string, so the first append works from the null start. An
                    // empty entry, such as from "a,,b", makes Substring(0, -1) throw
                    // ArgumentOutOfRangeException.
                    IncludeTableNames = IncludeTableNames + ".Include(x=>x." + item.Substring(0, item.Length - 1) + "Minimal)";
                }
                else
                {
                    IncludeTableNames = IncludeTableNames + ".ThenInclude(x=>x." + item.Substring(0, item.Length - 1) + "Minimal)";
                }
                ++i;
            }
        }
        }

        #line default
        #line hidden
    }
    #region Base class
    /// <summary>
    /// Base class for this transformation
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "17.0.0.0")]
    public class ODataControllerTemplateBase
    {
        #region Fields
        /// <summary>
        /// Output buffer, created on first access through GenerationEnvironment, so Write can be
        /// called without set-up.
        /// </summary>
        private global::System.Text.StringBuilder generationEnvironmentField;
        
        private global::System.CodeDom.Compiler.CompilerErrorCollection errorsField;
        
        /// <summary>
        /// Stack of the lengths of pushed indents, used by PopIndent to remove exactly the last
        /// push from currentIndentField.
        /// </summary>
        private global::System.Collections.Generic.List<int> indentLengthsField;
        
        private string currentIndentField = "";
        
        /// <summary>
        /// Tells Write to place the current indent before the next text it appends.
        /// </summary>
        private bool endsWithNewline;
        
        private global::System.Collections.Generic.IDictionary<string, object> sessionField;
        #endregion
        #region Properties
        /// <summary>
        /// The string builder that generation-time code is using to assemble generated output
        /// </summary>
        protected System.Text.StringBuilder GenerationEnvironment
        {
            // Lazy creation keeps the buffer non-null for Write, WriteLine and TransformText's
            // final ToString.
            get
            {
                if ((this.generationEnvironmentField == null))
                {
                    this.generationEnvironmentField = new global::System.Text.StringBuilder();
                }
                return this.generationEnvironmentField;
            }
            set
            {
                // Assigning replaces the buffer, so text written before that point is no longer
                // part of the output returned.
                this.generationEnvironmentField = value;
            }
        }
        /// <summary>
        /// The error collection for the generation process
        /// </summary>
        public System.CodeDom.Compiler.CompilerErrorCollection Errors
        {
            get
            {
                // The error collection is created on first use; Error and Warning add to it.
                if ((this.errorsField == null))
                {
                    this.errorsField = new global::System.CodeDom.Compiler.CompilerErrorCollection();
                }
                return this.errorsField;
            }
        }
        /// <summary>
        /// A list of the lengths of each indent that was added with PushIndent
        /// </summary>
        private System.Collections.Generic.List<int> indentLengths
        {
            get
            {
                if ((this.indentLengthsField == null))
                {
                    this.indentLengthsField = new global::System.Collections.Generic.List<int>();
                }
                return this.indentLengthsField;
            }
        }
        /// <summary>
        /// Gets the current indent we use when adding lines to the output
        /// </summary>
        public string CurrentIndent
        {
            get
            {
                return this.currentIndentField;
            }
        }
        /// <summary>
        /// Current transformation session
        /// </summary>
        public virtual System.Collections.Generic.IDictionary<string, object> Session
        {
            get
            {
                return this.sessionField;
            }
            set
            {
                this.sessionField = value;
            }
        }
        #endregion
        #region Transform-time helpers
        /// <summary>
        /// Write text directly into the generated output
        /// </summary>
        public void Write(string textToAppend)
        {
            // Null or empty text returns early, so it neither adds an indent nor changes the
            // newline state.
            if (string.IsNullOrEmpty(textToAppend))
            {
                return;
            }
            // If we're starting off, or if the previous text ended with a newline,
            // we have to append the current indent first.
            if (((this.GenerationEnvironment.Length == 0) 
                        || this.endsWithNewline))
            {
                this.GenerationEnvironment.Append(this.currentIndentField);
                this.endsWithNewline = false;
            }
            // Check if the current text ends with a newline
            if (textToAppend.EndsWith(global::System.Environment.NewLine, global::System.StringComparison.CurrentCulture))
            {
                this.endsWithNewline = true;
            }
            // This is an optimization. If the current indent is "", then we don't have to do any
            // of the more complex stuff further down.
            if ((this.currentIndentField.Length == 0))
            {
                // With no indent the text is appended unchanged. The output of TransformText,
                // which does not push indents, goes through this path.
                this.GenerationEnvironment.Append(textToAppend);
                return;
            }
            // Everywhere there is a newline in the text, add an indent after it
            textToAppend = textToAppend.Replace(global::System.Environment.NewLine, (global::System.Environment.NewLine + this.currentIndentField));
            // If the text ends with a newline, then we should strip off the indent added at the very end
            // because the appropriate indent will be added when the next time Write() is called
            if (this.endsWithNewline)
            {
                // Example with indent "    " and text "a\r\nb\r\n" on a platform whose NewLine is
                // "\r\n": Replace gives "a\r\n    b\r\n    ", and because the text ends with a
                // newline, the last 4 characters are left off. The next Write adds them back.
                this.GenerationEnvironment.Append(textToAppend, 0, (textToAppend.Length - this.currentIndentField.Length));
            }
            else
            {
                this.GenerationEnvironment.Append(textToAppend);
            }
        }
        /// <summary>
        /// Write text directly into the generated output
        /// </summary>
        public void WriteLine(string textToAppend)
        {
            // The text goes through Write, so it is indented, then a NewLine is appended and the
            // flag is set so the next write starts with the indent.
            this.Write(textToAppend);
            this.GenerationEnvironment.AppendLine();
            this.endsWithNewline = true;
        }
        /// <summary>
        /// Write formatted text directly into the generated output
        /// </summary>
        public void Write(string format, params object[] args)
        {
            // Formatted overloads use CurrentCulture through string.Format, unlike ToStringHelper,
            // which defaults to InvariantCulture.
            this.Write(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, format, args));
        }
        /// <summary>
        /// Write formatted text directly into the generated output
        /// </summary>
        public void WriteLine(string format, params object[] args)
        {
            this.WriteLine(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, format, args));
        }
        /// <summary>
        /// Raise an error
        /// </summary>
        public void Error(string message)
        {
            // Errors and warnings are only collected in Errors and do not stop generation.
            System.CodeDom.Compiler.CompilerError error = new global::System.CodeDom.Compiler.CompilerError();
            error.ErrorText = message;
            this.Errors.Add(error);
        }
        /// <summary>
        /// Raise a warning
        /// </summary>
        public void Warning(string message)
        {
            System.CodeDom.Compiler.CompilerError error = new global::System.CodeDom.Compiler.CompilerError();
            error.ErrorText = message;
            // The same CompilerError type is used for warnings; IsWarning is what tells the two
            // apart.
            error.IsWarning = true;
            this.Errors.Add(error);
        }
        /// <summary>
        /// Increase the indent
        /// </summary>
        public void PushIndent(string indent)
        {
            // A null indent throws; an empty one is allowed and records length 0.
            if ((indent == null))
            {
                throw new global::System.ArgumentNullException("indent");
            }
            // The indent is appended to the end of currentIndentField, and its length is recorded
            // so that PopIndent can strip exactly this piece.
            this.currentIndentField = (this.currentIndentField + indent);
            this.indentLengths.Add(indent.Length);
        }
        /// <summary>
        /// Remove the last indent that was added with PushIndent
        /// </summary>
        public string PopIndent()
        {
            string returnValue = "";
            if ((this.indentLengths.Count > 0))
            {
                // Example: after pushing "  " and then "\t", the indent is "  \t" and the lengths
                // are [2,1]; popping returns "\t" and leaves "  ".
                int indentLength = this.indentLengths[(this.indentLengths.Count - 1)];
                this.indentLengths.RemoveAt((this.indentLengths.Count - 1));
                // A zero-length entry is removed but changes nothing and returns "". An empty
                // stack also returns "".
                if ((indentLength > 0))
                {
                    returnValue = this.currentIndentField.Substring((this.currentIndentField.Length - indentLength));
                    this.currentIndentField = this.currentIndentField.Remove((this.currentIndentField.Length - indentLength));
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Remove any indentation
        /// </summary>
        public void ClearIndent()
        {
            // Both the length stack and the indent string are reset, so a later PopIndent finds
            // nothing to remove.
            this.indentLengths.Clear();
            this.currentIndentField = "";
        }
        #endregion
        #region ToString Helpers
        /// <summary>
        /// Utility class to produce culture-oriented representation of an object as a string.
        /// </summary>
        public class ToStringInstanceHelper
        {
            /// <summary>
            /// Inserted values are formatted with InvariantCulture unless FormatProvider is
            /// changed, so numbers and dates do not depend on the machine's culture.
            /// </summary>
            private System.IFormatProvider formatProviderField = global::System.Globalization.CultureInfo.InvariantCulture;
            /// <summary>
            /// Gets or sets format provider to be used by ToStringWithCulture method.
            /// </summary>
            public System.IFormatProvider FormatProvider
            {
                get
                {
                    return this.formatProviderField ;
                }
                set
                {
                    // Setting null is ignored, and the previous provider stays in place.
                    if ((value != null))
                    {
                        this.formatProviderField = value;
                    }
                }
            }
            /// <summary>
            /// This is called from the compile/run appdomain to convert objects within an expression block to a string
            /// </summary>
            public string ToStringWithCulture(object objectToConvert)
            {
                // Any template expression that evaluates to null, such as a null DatabaseName,
                // makes TransformText throw ArgumentNullException here.
                if ((objectToConvert == null))
                {
                    throw new global::System.ArgumentNullException("objectToConvert");
                }
                System.Type t = objectToConvert.GetType();
                // Reflection looks for a public ToString(IFormatProvider) overload on the runtime
                // type, which types such as int and string have. Types without one fall back to
                // plain ToString().
                System.Reflection.MethodInfo method = t.GetMethod("ToString", new System.Type[] {
                            typeof(System.IFormatProvider)});
                if ((method == null))
                {
                    return objectToConvert.ToString();
                }
                else
                {
                    return ((string)(method.Invoke(objectToConvert, new object[] {
                                this.formatProviderField })));
                }
            }
        }
        /// <summary>
        /// One helper per template instance, so a FormatProvider change affects every later
        /// insertion from that instance.
        /// </summary>
        private ToStringInstanceHelper toStringHelperField = new ToStringInstanceHelper();
        /// <summary>
        /// Helper to produce culture-oriented representation of an object as a string
        /// </summary>
        public ToStringInstanceHelper ToStringHelper
        {
            get
            {
                return this.toStringHelperField;
            }
        }
        #endregion
    }
    #endregion
}
