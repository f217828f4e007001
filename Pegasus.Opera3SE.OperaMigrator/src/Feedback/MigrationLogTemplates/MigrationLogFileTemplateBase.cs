// The base class of the preprocessed text templates MigrationLogFileTemplate and
// MigrationLogTaskTemplate (the part the template tool writes beside them): the text being built,
// Write, and the culture-aware ToStringHelper.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Pegasus.Opera3SE.OperaMigrator.Feedback.MigrationLogTemplates
{
	public class MigrationLogFileTemplateBase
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
			{
				this.GenerationEnvironment.Append(textToAppend);
			}
		}

		/// <summary>
		/// Turns values into text with the helper's culture (the invariant culture unless set). A
		/// value that was never given (a parameter left unset, which the log still reports) is
		/// written as empty text.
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
				{
					return string.Empty;
				}
				MethodInfo method = objectToConvert.GetType().GetMethod("ToString", new Type[] { typeof(IFormatProvider) });
				if (method == null)
				{
					return objectToConvert.ToString();
				}
				return (string)method.Invoke(objectToConvert, new object[] { this.formatProviderField });
			}
		}

		public ToStringInstanceHelper ToStringHelper
		{
			get { return this.toStringHelperField; }
		}
	}
}
