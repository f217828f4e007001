namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    public static class TextHelper
	{
		/// <summary>
		/// Returns the contents of the given objet, or empty if the value is null.
		/// </summary>
		public static string EmptyIfNull(this object value)
		{
			// A null value, or an object whose ToString returns null, both yield an empty string.
			return value?.ToString() ?? string.Empty;
		}


		/// <summary>
		/// Returns the number of occurences of a character within a string.
		/// </summary>
		public static int OccurencesOf(this string value, char searchedCharacter)
		{
			int result = 0;
			// A null or empty value counts as zero occurrences rather than throwing.
			if (!string.IsNullOrEmpty(value))
			{
				foreach (char character in value)
				{
					if (character == searchedCharacter)
					{
						result++;
					}
				}
			}
			return result;
		}
	}
}
