// The base class of the preprocessed text templates of this generator (the part the template tool
// writes beside each template): the text being built, Write/WriteLine, and the culture-aware
// ToStringHelper.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates
{
    public class TemplateBase
    {
        private StringBuilder generationEnvironmentField;
        private readonly ToStringInstanceHelper toStringHelperField = new ToStringInstanceHelper();

        /// <summary>
        /// The text built so far
        /// </summary>
        protected StringBuilder GenerationEnvironment
        {
            get { return this.generationEnvironmentField ?? (this.generationEnvironmentField = new StringBuilder()); }
            set { this.generationEnvironmentField = value; }
        }

        /// <summary>
        /// Appends text to the output
        /// </summary>
        public void Write(string textToAppend)
        {
            if (!string.IsNullOrEmpty(textToAppend))
                this.GenerationEnvironment.Append(textToAppend);
        }

        /// <summary>
        /// Appends text and a line break to the output
        /// </summary>
        public void WriteLine(string textToAppend)
        {
            this.Write(textToAppend);
            this.GenerationEnvironment.Append("\r\n");
        }

        /// <summary>
        /// Turns the values written into a template into text, in the format provider's culture
        /// </summary>
        public class ToStringInstanceHelper
        {
            private IFormatProvider formatProviderField = CultureInfo.InvariantCulture;

            public IFormatProvider FormatProvider
            {
                get { return this.formatProviderField; }
                set { if (value != null) this.formatProviderField = value; }
            }

            public string ToStringWithCulture(object objectToConvert)
            {
                if (objectToConvert == null)
                    throw new ArgumentNullException(nameof(objectToConvert));

                MethodInfo method = objectToConvert.GetType().GetMethod("ToString", new Type[] { typeof(IFormatProvider) });
                if (method == null)
                    return objectToConvert.ToString();
                return (string)method.Invoke(objectToConvert, new object[] { this.formatProviderField });
            }
        }

        public ToStringInstanceHelper ToStringHelper
        {
            get { return this.toStringHelperField; }
        }
    }
}
