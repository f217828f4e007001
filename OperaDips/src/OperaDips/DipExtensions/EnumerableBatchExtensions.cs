/*
 * Lazily splits a sequence into lists of batchSize items, with the final list holding any
 * remainder.
 */
using System.Collections.Generic;

namespace OperaDips.DipExtensions
{
    public static class EnumerableBatchExtensions
    {
        public static IEnumerable<List<T>> Batch<T>(this IEnumerable<T> source, int batchSize)
        {
            var accumulator = new List<T>(batchSize);
            foreach (var item in source)
            {
                accumulator.Add(item);
                if (accumulator.Count == batchSize)
                {
                    yield return accumulator;
                    // A fresh list after each yield keeps batches already handed out intact. Seven
                    // items with size 3 give batches of 3, 3 and 1.
                    accumulator = new List<T>(batchSize);
                }
            }
            // An empty source yields no batches.
            if (accumulator.Count > 0) // whatever's left at the end
            {
                yield return accumulator;
            }
        }
    }
}
