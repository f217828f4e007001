/*
 * Replaces each data reader returned to this interceptor, from both synchronous and asynchronous
 * queries, with a TrimmedDbDataReader before passing it on to the base interceptor. The wrapper
 * forwards each read, navigation and metadata call to the inner reader and changes only GetString,
 * which strips trailing whitespace, so a padded value such as "ABC  " comes back as "ABC" while
 * leading spaces stay. The wrapper owns the inner reader and disposes it when disposed itself.
 */
using System;
using System.Collections.Generic;

using Microsoft.EntityFrameworkCore.Diagnostics;

using System.Data.Common;
using System.Data.SqlTypes;
using System.Threading.Tasks;
using System.Threading;

namespace ZalreZa.Helpers
{
    /// <summary>
    /// Wraps every data reader that EF Core opens, so strings read back have trailing padding
    /// removed.
    /// </summary>
    internal class EFInterceptor : DbCommandInterceptor
    {
        /// <summary>
        /// The wrapper, not the original result, goes to the base call, so the reader EF Core goes
        /// on to consume is the trimming one.
        /// </summary>
        public override DbDataReader ReaderExecuted(DbCommand command, CommandExecutedEventData eventData, DbDataReader result) => 
            base.ReaderExecuted(command, eventData, new TrimmedDbDataReader(result));

        /// <summary>
        /// Async queries take this path, so it wraps the reader as well; without it their strings
        /// would keep their padding.
        /// </summary>
        public override ValueTask<DbDataReader> ReaderExecutedAsync(DbCommand command, CommandExecutedEventData eventData, DbDataReader result, CancellationToken cancellationToken = default) => 
            base.ReaderExecutedAsync(command, eventData, new TrimmedDbDataReader(result), cancellationToken);
    }

    /// <summary>
    /// Passes every member straight through to the wrapped reader, except GetString.
    /// </summary>
    internal class TrimmedDbDataReader: DbDataReader
    {
        /// <summary>
        /// Set once by the constructor and used by every member; this wrapper disposes it, so no
        /// other code should dispose it separately.
        /// </summary>
        private readonly DbDataReader _original;

        public TrimmedDbDataReader(DbDataReader original)
        {
            _original = original;
        }

        public override object this[int ordinal] => _original[ordinal];

        public override object this[string name] => _original[name];

        public override int Depth => _original.Depth;

        public override int FieldCount => _original.FieldCount;

        public override bool HasRows => _original.HasRows;

        public override bool IsClosed => _original.IsClosed;

        public override int RecordsAffected => _original.RecordsAffected;

        public override bool GetBoolean(int ordinal) => _original.GetBoolean(ordinal);

        public override byte GetByte(int ordinal) => _original.GetByte(ordinal);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _original.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override char GetChar(int ordinal) => _original.GetChar(ordinal);

        /// <summary>
        /// GetChars reads characters straight from the inner reader, so values fetched this way
        /// keep their trailing padding.
        /// </summary>
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _original.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        public override string GetDataTypeName(int ordinal) => _original.GetDataTypeName(ordinal);

        public override DateTime GetDateTime(int ordinal) => _original.GetDateTime(ordinal);

        public override decimal GetDecimal(int ordinal) => _original.GetDecimal(ordinal);

        public override double GetDouble(int ordinal) => _original.GetDouble(ordinal);

        public override System.Collections.IEnumerator GetEnumerator() => _original.GetEnumerator();

        public override Type GetFieldType(int ordinal) => _original.GetFieldType(ordinal);

        public override float GetFloat(int ordinal) => _original.GetFloat(ordinal);

        public override Guid GetGuid(int ordinal) => _original.GetGuid(ordinal);

        public override short GetInt16(int ordinal) => _original.GetInt16(ordinal);

        public override int GetInt32(int ordinal) => _original.GetInt32(ordinal);

        public override long GetInt64(int ordinal) => _original.GetInt64(ordinal);

        public override string GetName(int ordinal) => _original.GetName(ordinal);

        public override int GetOrdinal(string name) => _original.GetOrdinal(name);

        /// <summary>
        /// Only this path trims. The indexers, GetValue and GetValues return the untrimmed value.
        /// </summary>
        public override string GetString(int ordinal) => _original.GetString(ordinal).TrimEnd();

        public override object GetValue(int ordinal) => _original.GetValue(ordinal);

        public override int GetValues(object[] values) => _original.GetValues(values);

        public override bool IsDBNull(int ordinal) => _original.IsDBNull(ordinal);

        /// <summary>
        /// The wrapper keeps no per-row or per-result state, so moving to the next result set needs
        /// nothing beyond the inner call.
        /// </summary>
        public override bool NextResult() => _original.NextResult();

        public override bool Read() => _original.Read();

        /// <summary>
        /// IsClosed also reads from the inner reader, so it reports true after this call.
        /// </summary>
        public override void Close() => _original.Close();

        protected override void Dispose(bool disposing)
        {
            // The inner reader is released only on an explicit Dispose, not on a finalizer pass;
            // base.Dispose runs in both cases.
            if (disposing)
            {
                _original.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
