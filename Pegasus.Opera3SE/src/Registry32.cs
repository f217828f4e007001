using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// Registry handling, forcing 32-bit mode to emulate VFP version
    /// </summary>
    internal static class Registry32
    {
        /// <summary>
        /// Key used to store registry value under
        /// </summary>
        private const string ProductRegistryBase = @"SOFTWARE\Pegasus\O3 SE";

        /// <summary>
        /// Get string with blank as default where missing
        /// </summary>
        /// <param name="registryValue"></param>
        /// <returns></returns>
        internal static string GetString(string registryValue)
        {
            //Return empty where missing
            return GetString(registryValue, string.Empty);
        }

        /// <summary>
        /// Get string with default where missing
        /// </summary>
        /// <param name="registryValue"></param>
        /// <returns></returns>
        internal static string GetString(string registryValue, string defaultIfMissing)
        {
            //Return out value
            string returnData = defaultIfMissing;

            //Work with provided value
            try
            {
                //Get "LocalMachine" 32-bit node
                RegistryKey localReg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

                //Open main key
                localReg = localReg.OpenSubKey(ProductRegistryBase);

                //Check key exists
                if (localReg != null)
                {
                    //Make safe
                    if (new List<string>(localReg.GetValueNames()).Exists(x => x.ToLower() == registryValue.ToLower()))
                    {
                        //Get data
                        returnData = localReg.GetValue(registryValue).ToString();
                    }
                }
            }
            catch { }

            //Return
            return returnData;
        }

        /// <summary>
        /// Set string
        /// </summary>
        /// <param name="registryValue"></param>
        internal static void SetString(string registryValue, string registryData)
        {
            //Work with provided value
            try
            {
                //Get "LocalMachine" 32-bit node
                RegistryKey localReg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

                //Open main key
                localReg = localReg.OpenSubKey(ProductRegistryBase, true);

                //Check key exists
                if (localReg != null)
                {
                    //Set value
                    localReg.SetValue(registryValue, registryData, RegistryValueKind.String);
                }
            }
            catch { }
        }
    }
}
