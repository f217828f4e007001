/*
 * Lists the public static methods that carry an attribute named DataHelperMethodAttribute in a
 * helper assembly, and lets callers look one up by namespace, class and method name. The first
 * read of Classes triggers discovery. Discovery creates a separate AppDomain rooted at the helper
 * file's folder and creates a DataHelperMethodDiscoverer inside that domain. Calls to the
 * discoverer go through a MarshalByRefObject proxy. The helper assembly is therefore loaded into
 * the new domain, and the domain is unloaded once the class list has been returned. If discovery
 * fails, the list is left empty and the failure is kept in IsInErrorState and ErrorMessage instead
 * of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Policy;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Helpers
{
    public class DataHelperComponentHelper
    {
        /// <summary>
        /// Stays null until Classes is first read. After a failed discovery it holds an empty list,
        /// so discovery is not attempted again.
        /// </summary>
        private List<DataHelperClassInfo> _classes;

        public DataHelperComponentHelper(string filename)
        {
            this.Filename = Path.GetFileName(filename);
            this.FilenameWithPath = filename;
        }
        public string Filename { get; private set; }
        public string FilenameWithPath { get; private set; }
        /// <summary>
        /// Only RefreshClassList sets this flag to true, and nothing in this class resets it.
        /// </summary>
        public bool IsInErrorState { get; set; }
        public string ErrorMessage { get; set; }
        public List<DataHelperClassInfo> Classes
        {
            get
            {
                if (_classes == null)
                {
                    RefreshClassList();
                }
                return this._classes;
            }
        }
        /// <summary>
        /// Returns null and fills errorMessage when the class or method is missing or the lookup
        /// throws. On success errorMessage is left untouched. Names are compared exactly, and the
        /// first method with a matching name wins, so with overloads only the first is returned.
        /// After a failed discovery, Classes is empty, so the message here reads "Cannot find
        /// helper class" and the real cause is in ErrorMessage.
        /// </summary>
        public DataHelperMethodInfo GetHelperComponentMethod(string namespaceName, string className, string methodName, ref string errorMessage)
        {
            DataHelperMethodInfo compMethod = null;
            try
            {
                var helperClass = Classes.FirstOrDefault(c => c.Name == className && c.Namespace == namespaceName);
                if (helperClass != null)
                {
                    compMethod = helperClass.Methods.FirstOrDefault(m => m.Name == methodName);
                    if (compMethod == null)
                    {
                        errorMessage = $"Cannot find helper method '{namespaceName}.{className}.{methodName}'";
                    }
                }
                else
                {
                    errorMessage = $"Cannot find helper class '{namespaceName}.{className}'";
                }

            }
            catch (Exception ex)
            {
                errorMessage = $"Error loading '{ namespaceName }.{ className }'. Details: { ex.Message }";
            }
            return compMethod;
        }
        private void RefreshClassList()
        {
            // The new domain gets a copy of the current domain's evidence.
            Evidence evidence = new Evidence(AppDomain.CurrentDomain.Evidence);
            // The helper's folder is both the base directory and the private bin path, so
            // assemblies next to the helper can be resolved. The last argument turns shadow
            // copying off.
            AppDomain ad = AppDomain.CreateDomain("AppDomainFor" + this.Filename, evidence, Path.GetDirectoryName(this.FilenameWithPath), Path.GetDirectoryName(this.FilenameWithPath), false);
            // Creates the discoverer from this assembly's own file inside the new domain. Because
            // the type derives from MarshalByRefObject, the cast yields a proxy whose calls run in
            // that domain.
            DataHelperMethodDiscoverer proxy = (DataHelperMethodDiscoverer)ad.CreateInstanceFromAndUnwrap(Assembly.GetExecutingAssembly().Location, "Pegasus.Opera3SE.DataDictionaryHelper.Helpers.DataHelperMethodDiscoverer");
            try
            {
                this._classes = proxy.DiscoverDataHelpers(this.FilenameWithPath);
            }
            catch (Exception ex)
            {
                this._classes = new List<DataHelperClassInfo>();
                this.IsInErrorState = true;
                this.ErrorMessage = ex.Message;
            }
            // Runs after both the success and the catch paths. An exception from CreateDomain or
            // CreateInstanceFromAndUnwrap escapes before the try block and reaches the reader of
            // Classes.
            AppDomain.Unload(ad);
        }
    }
    public class DataHelperMethodDiscoverer : MarshalByRefObject
    {
        public List<DataHelperClassInfo> DiscoverDataHelpers(string dataHelperFilename)
        {
            var results = new List<DataHelperClassInfo>();
            try
            {
                // A relative path is made absolute against the process's current directory before
                // loading.
                var assembly = Assembly.LoadFile(Path.GetFullPath(dataHelperFilename));
                var allTypes = assembly.GetTypes().Where(t => t.IsPublic);
                foreach (var t in allTypes)
                {
                    var compClass = new DataHelperClassInfo(t.Name, t.Namespace);

                    // Attributes are matched by type name only, so an attribute with this name
                    // from any namespace qualifies. Instance and non-public methods are never
                    // considered.
                    var compMethods = t.GetMethods(BindingFlags.Static | BindingFlags.Public).
                                        Where(m => m.CustomAttributes.Count() > 0 && m.CustomAttributes.Any(c => c.AttributeType.Name == "DataHelperMethodAttribute"));
                    foreach (var m in compMethods)
                    {
                        var helper = new DataHelperMethodInfo(m.Name, m.ReturnType);
                        // A method also carrying an attribute named ComputedAttribute is marked
                        // lambda friendly.
                        helper.IsLambdaFriendly = m.CustomAttributes.Any(a => a.AttributeType.Name == "ComputedAttribute");
                        compClass.Methods.Add(helper);
                        foreach (var p in m.GetParameters())
                        {
                            var compParam = new DataHelperParameterInfo(p.Name, p.ParameterType);
                            helper.Parameters.Add(compParam);
                        }
                    }
                    // Public types without any qualifying method are left out of the result.
                    if (compClass.Methods.Count > 0)
                    {
                        results.Add(compClass);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a type-load failure from GetTypes, is rethrown as a plain
                // Exception that carries only the original message and the full path.
                throw new Exception($"Unable to obtain data helper details from '{Path.GetFullPath(dataHelperFilename)}'. Reason: {ex.Message}");
            }
            return results;
        }
    }
}
