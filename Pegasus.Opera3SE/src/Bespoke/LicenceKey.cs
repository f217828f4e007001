/*
 * Holds a licence key as a list of LicenceItem blocks. Parsing a dash-separated key keeps only
 * five-character blocks, removes the Security block and rebuilds the secured key from the rest; if
 * that differs from the text given, or any block has an undefined code, the error is kept and the
 * list emptied, so every GetItem call returns -1. GetKey and GetSecuredKey go the other way,
 * writing blocks in function-code order and appending a Security block built from FoxSys.Sys2007
 * over the unsecured key.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Bespoke
{
    /// <summary>
    /// A licence key made of blocks, secured by a security block.
    /// </summary>
    public class LicenceKey
    {
        private List<LicenceItem> items = new List<LicenceItem>();
        private string lastError = string.Empty;

        public LicenceKey()
        {
            lastError = string.Empty;
            items = new List<LicenceItem>();
        }

        public LicenceKey(string existingKey)
        {
            if (string.IsNullOrEmpty(existingKey))
            {
                lastError = "Key is empty";
                items = new List<LicenceItem>();
                return;
            }

            // Blocks are decoded upper-cased, but the comparison below uses existingKey as given,
            // so it must already be upper case, in function-code order, with the Security block
            // last and no extra separators.
            string[] blocks = existingKey.ToUpper().Split('-');
            lastError = string.Empty;
            items = new List<LicenceItem>();
            foreach (string block in blocks)
            {
                if (block.Length == 5)
                {
                    items.Add(new LicenceItem(block));
                }
            }

            // The security block must match the rest of the key
            if (items.Exists(x => x.FunctionCode == KeyFunctions.Security))
            {
                items = items.FindAll(x => x.FunctionCode != KeyFunctions.Security);
                // GetSecuredKey calls GetKey, which resets lastError, so errors are assigned only
                // after this call.
                if (existingKey != GetSecuredKey())
                {
                    lastError = "Security code does not match";
                }
            }
            else
            {
                lastError = "Security code is missing";
            }

            if (GetKeySummary().Contains("Unknown"))
            {
                lastError = "Key contains unknown features";
            }

            // Clearing the items on any error makes a rejected key look like an empty one to
            // callers.
            if (lastError != string.Empty)
            {
                items = new List<LicenceItem>();
            }
        }

        public string GetKey()
        {
            string key = string.Empty;
            // Any call here, including through GetSecuredKey, wipes an earlier error, so
            // GetLastError must be read first.
            lastError = string.Empty;
            foreach (LicenceItem item in items.OrderBy(x => x.FunctionCode))
            {
                key = key + (key == string.Empty ? string.Empty : "-") + item.Encoded;
            }

            return key;
        }

        public void ClearKey()
        {
            items = new List<LicenceItem>();
            lastError = string.Empty;
        }

        public bool HasItem(KeyFunctions funcCode)
        {
            return items.Any(x => x.FunctionCode == funcCode);
        }

        public int GetItem(KeyFunctions funcCode)
        {
            if (HasItem(funcCode))
            {
                return items.Find(x => x.FunctionCode == funcCode).FunctionValue;
            }

            // -1 marks a missing function; callers test the result with >= 0.
            return -1;
        }

        public string GetFormattedItem(KeyFunctions funcCode)
        {
            if (HasItem(funcCode))
            {
                return string.Format("{0:00000}", items.Find(x => x.FunctionCode == funcCode).FunctionValue);
            }

            return string.Empty;
        }

        public void AddToKey(KeyFunctions funcCode, int funcValue)
        {
            items.Add(new LicenceItem(funcCode, funcValue));
        }

        public string GetSecuredKey()
        {
            return GetKey() + "-" + new LicenceItem(KeyFunctions.Security, (int)FoxSys.Sys2007(GetKey())).Encoded;
        }

        public string GetLastError()
        {
            return lastError;
        }

        public string GetKeySummary()
        {
            string summary = string.Empty;
            foreach (LicenceItem item in items.OrderBy(x => x.FunctionCode))
            {
                summary = summary + (summary == string.Empty ? string.Empty : ",") + item.Describe;
            }

            return summary;
        }
    }
}
