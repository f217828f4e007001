/*
 * Implements Entity Framework's IDbCommandInterceptor so that the reader and scalar "executing"
 * hooks pass each command to HandleTableJoins before it runs, and the other four hooks do nothing.
 * SetTrueJoin edits a command's SQL text in place. It builds regex patterns for an equality join
 * between paired virtual key columns, and if one matches it swaps that join for a caller-supplied
 * expression, filling its [TableA]/[TableB] placeholders with the aliases it found. The helpers
 * build those patterns and WHERE clauses from parallel primary and foreign key arrays, matched by
 * index, so both arrays must have the same length.
 */
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Context
{
	internal class SystemDatabaseCommandInterceptor : IDbCommandInterceptor
	{
		public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
		{
		}
		public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
		{
		}
		public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
		{
		}
		public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
		{
			HandleTableJoins(command);
		}
		public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
		{
		}
		public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
		{
			HandleTableJoins(command);
		}

		private void HandleTableJoins(DbCommand command)
		{
		}

		/// <summary>
		/// Tries the eager form first and then the lazy form, and both may apply to one command;
		/// only index 0 of the key arrays is used to locate the two table aliases.
		/// </summary>
		private void SetTrueJoin(DbCommand command, string[] virtualPrimaryKey, string[] virtualForeignKey, string trueJoinExpression, string headerTable)
		{
			bool joinFound = false;

			// Eager false loading
			string foundJoin = string.Empty;
			int i = 0;
			string[] falseJoins = GetAllEagerFalseJoins(virtualPrimaryKey, virtualForeignKey);
			// The loop stops at the first pattern that matches, because
			// Regex.Match(...).ToString() gives an empty string when nothing matches; a null
			// CommandText is searched as an empty string.
			while ((i < falseJoins.Length) && (string.IsNullOrEmpty(foundJoin)))
			{
				foundJoin = Regex.Match(command.CommandText ?? "", falseJoins[i]).ToString();
				i++;
			}

			if (!string.IsNullOrEmpty(foundJoin))
			{
				// Example: for foundJoin "[Extent1].[pk] = [Join2].[fk]", tableA is "[Extent1]"
				// and tableB is "[Join2]", taken by GetAlias from the text before the dot.
				string tableA = GetAlias(Regex.Match(foundJoin, @"\[(Extent|Join)\d+\].\[" + virtualPrimaryKey[0] + @"\]").ToString());
				string tableB = GetAlias(Regex.Match(foundJoin, @"\[(Extent|Join)\d+\].\[" + virtualForeignKey[0] + @"\]").ToString());
				trueJoinExpression = trueJoinExpression.Replace("[TableA]", tableA);
				trueJoinExpression = trueJoinExpression.Replace("[TableB]", tableB);
				command.CommandText = command.CommandText.Replace(foundJoin, trueJoinExpression);
				// Redirects each selected foreign-key column from tableB to the matching
				// primary-key column of tableA; the trailing " AS" limits the replace to
				// select-list entries, leaving join and WHERE conditions alone.
				for (int keyNo = 0; keyNo < virtualPrimaryKey.Length; keyNo++)
				{
					// AS keyword is required because EF code super-stupid.
					command.CommandText = command.CommandText.Replace(tableB + ".[" + virtualForeignKey[keyNo] + "] AS", tableA + ".[" + virtualPrimaryKey[keyNo] + "] AS");
				}
				joinFound = true;
			}

			// Lazy false loading
			string lazyFalseJoin = GetLazyFalseJoin(virtualForeignKey);
			// Matches only when the SQL ends with exactly "WHERE [Extent1].[fk] =
			// @EntityKeyValue1" (or the parenthesised AND form for composite keys), and replaces
			// it with an inner join to headerTable aliased [TableA], filtered on TableA's primary
			// keys with the same parameters.
			if (command.CommandText.EndsWith(lazyFalseJoin))
			{
				// Only [TableB] is replaced here; [TableA] stays literal because it matches the
				// "AS [TableA]" alias added on the next line.
				trueJoinExpression = trueJoinExpression.Replace("[TableB]", "[Extent1]");
				command.CommandText = command.CommandText.Replace(lazyFalseJoin, "INNER JOIN [dbo]." + headerTable + " AS [TableA] ON " + trueJoinExpression + " WHERE " + GetLazyTrueJoin("TableA", virtualPrimaryKey));

				for (int keyNo = 0; keyNo < virtualPrimaryKey.Length; keyNo++)
				{
					command.CommandText = command.CommandText.Replace("[Extent1].[" + virtualForeignKey[keyNo] + "] AS [" + virtualForeignKey[keyNo] + "]", "[TableA].[" + virtualPrimaryKey[keyNo] + "] AS [" + virtualForeignKey[keyNo] + "]");
				}
				joinFound = true;
			}

			// If neither form was found, each foreign-key projection becomes "[fk] + null", which
			// SQL null propagation turns into a NULL value while keeping the column name.
			if (!joinFound)
			{
				foreach (string virtualKeyField in virtualForeignKey)
				{
					command.CommandText = command.CommandText.Replace("[" + virtualKeyField + "] AS [" + virtualKeyField + "]", "[" + virtualKeyField + "] + null AS [" + virtualKeyField + "]");
				}
			}
		}

		/// <summary>
		/// Returns two patterns for a single key, with either side of the "=" first. For composite
		/// keys it returns four: each key's pattern is wrapped in escaped parentheses and joined
		/// with " AND ", in forward or reverse key order, with primary or foreign side first.
		/// </summary>
		private string[] GetAllEagerFalseJoins(string[] virtualPrimaryKey, string[] virtualForeignKey)
		{
			string[] combinations;
			if (virtualPrimaryKey.Length > 1)
			{
				combinations = new string[]
				{
					string.Join(" AND ",
						Enumerable.Select(
							Enumerable.Range(0, virtualPrimaryKey.Length),
							fNo => string.Format(@"\({0}\)", GetEagerFalseJoin(virtualPrimaryKey[fNo], virtualForeignKey[fNo], true)))),
					string.Join(" AND ",
						Enumerable.Select(
							Enumerable.Range(0, virtualPrimaryKey.Length),
							fNo => string.Format(@"\({0}\)", GetEagerFalseJoin(virtualPrimaryKey[fNo], virtualForeignKey[fNo], false)))),
					string.Join(" AND ",
						Enumerable.Select(
							Enumerable.Reverse(
								Enumerable.Range(0, virtualPrimaryKey.Length)),
							fNo => string.Format(@"\({0}\)", GetEagerFalseJoin(virtualPrimaryKey[fNo], virtualForeignKey[fNo], true)))),
					string.Join(" AND ",
						Enumerable.Select(
							Enumerable.Reverse(
								Enumerable.Range(0, virtualPrimaryKey.Length)),
							fNo => string.Format(@"\({0}\)", GetEagerFalseJoin(virtualPrimaryKey[fNo], virtualForeignKey[fNo], false))))
				};
			}
			else
			{
				combinations = new string[]
				{
					GetEagerFalseJoin(virtualPrimaryKey[0], virtualForeignKey[0], true),
					GetEagerFalseJoin(virtualPrimaryKey[0], virtualForeignKey[0], false)
				};
			}
			return combinations;
		}

		private string GetEagerFalseJoin(string[] virtualPrimaryKey, string[] virtualForeignKey, bool primaryFirst)
		{
			if (virtualPrimaryKey.Length > 1)
				return string.Join(" AND ", Enumerable.Select(Enumerable.Range(0, virtualPrimaryKey.Length), fNo => string.Format(@"\({0}\)", GetEagerFalseJoin(virtualPrimaryKey[fNo], virtualForeignKey[fNo], primaryFirst))));
			else
				return GetEagerFalseJoin(virtualPrimaryKey[0], virtualForeignKey[0], primaryFirst);
		}

		/// <summary>
		/// Example: for ("pk", "fk", true) the pattern matches "[Extent1].[pk] = [Join3].[fk]";
		/// passing false expects the foreign key on the left.
		/// </summary>
		private string GetEagerFalseJoin(string virtualPrimaryKey, string virtualForeignKey, bool primaryFirst)
		{
			if (primaryFirst)
				return @"\[(Extent|Join)\d+\].\[" + virtualPrimaryKey + @"\] = \[(Extent|Join)\d+\].\[" + virtualForeignKey + @"\]";
			else
				return @"\[(Extent|Join)\d+\].\[" + virtualForeignKey + @"\] = \[(Extent|Join)\d+\].\[" + virtualPrimaryKey + @"\]";
		}

		private string GetLazyFalseJoin(string[] virtualForeignKey)
		{
			if (virtualForeignKey.Length > 1)
				return "WHERE " + string.Join(" AND ", Enumerable.Select(Enumerable.Range(0, virtualForeignKey.Length), fNo => string.Format("({0})", GetLazyFalseJoin(virtualForeignKey[fNo], fNo))));
			else
				return "WHERE " + GetLazyFalseJoin(virtualForeignKey[0], 0);
		}

		private string GetLazyFalseJoin(string virtualForeignKey, int fieldNo)
		{
			return string.Format("[Extent1].[{0}] = @EntityKeyValue{1}", virtualForeignKey, fieldNo + 1);
		}

		/// <summary>
		/// Uses the same parameter numbering as GetLazyFalseJoin but adds no parentheses and no
		/// WHERE, because SetTrueJoin adds the WHERE itself.
		/// </summary>
		private string GetLazyTrueJoin(string tableAlias, string[] virtualPrimaryKey)
		{
			return string.Join(" AND ", Enumerable.Select(Enumerable.Range(0, virtualPrimaryKey.Length), fNo => GetLazyTrueJoin(tableAlias, virtualPrimaryKey[fNo], fNo)));
		}

		private string GetLazyTrueJoin(string tableAlias, string virtualPrimaryKey, int fieldNo)
		{
			return string.Format("[{0}].[{1}] = @EntityKeyValue{2}", tableAlias, virtualPrimaryKey, fieldNo + 1);
		}

		/// <summary>
		/// Split always returns at least one element, so the result is the text before the first
		/// dot, e.g. "[Extent1].[pk]" gives "[Extent1]", and an empty match gives an empty string.
		/// </summary>
		private string GetAlias(string fieldName)
		{
			string[] alias = fieldName.Split('.');
			if (alias.Length > 0)
				return alias[0];
			else
				return string.Empty;
		}
	}
}
