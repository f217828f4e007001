/*
 * Builds a one-entry zip in memory, raises the uncompressed size recorded in its central directory
 * by 100, and calls ExpandZip on a worker task through reflection. The test passes only if the
 * call ends within 30 seconds and the error underneath is an InvalidDataException.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace SAM.Tests
{
    /// <summary>
    /// A bespoke package chosen as a zip is expanded by Utility.ExpandZip (BespokeViewModel.Browse)
    /// before its summary is read.
    /// </summary>
    public class ExpandZipTests
    {
        [Fact]
        public void An_entry_shorter_than_its_declared_length_is_refused_rather_than_read_for_ever()
        {
            byte[] zip;
            using (var stream = new MemoryStream())
            {
                // leaveOpen is true because disposing the archive writes the central directory.
                // The stream must stay open for ToArray after that.
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                using (var entry = archive.CreateEntry("summary.txt").Open())
                {
                    byte[] text = Encoding.UTF8.GetBytes("hash\nline\nline\nline\n2024-01-01\nline\nline\nline\n");
                    entry.Write(text, 0, text.Length);
                }
                zip = stream.ToArray();
            }
            // A damaged archive: the central directory declares 100 bytes more than the entry holds.
            for (int i = zip.Length - 22; i >= 0; i--)
            {
                // The scan runs backward from just before the 22-byte ZIP end record. The first
                // match of the central directory header signature is the only entry's record.
                if (BitConverter.ToUInt32(zip, i) == 0x02014b50)
                {
                    // Offset 24 in that record holds the uncompressed size. It is increased by 100
                    // and written back in place.
                    uint declared = BitConverter.ToUInt32(zip, i + 24) + 100;
                    BitConverter.GetBytes(declared).CopyTo(zip, i + 24);
                    break;
                }
            }
            MethodInfo expandZip = typeof(Pegasus.Opera3SE.SAM.Service.DataRepository).Assembly
                .GetType("Pegasus.Opera3SE.SAM.Common.Utility").GetMethod("ExpandZip");

            // Running on a task lets the test stop waiting if the expansion never ends.
            Task expanding = Task.Run(() => expandZip.Invoke(null, new object[] { zip }));

            // WaitAny returns 0 when the task finished and -1 when the 30 seconds ran out.
            Assert.True(Task.WaitAny(new[] { expanding }, TimeSpan.FromSeconds(30)) == 0, "ExpandZip did not return");
            Assert.True(expanding.IsFaulted);
            // The task's AggregateException wraps the TargetInvocationException from Invoke, which
            // in turn wraps what ExpandZip threw.
            Assert.IsType<InvalidDataException>(expanding.Exception.InnerException.InnerException);
        }
    }
}
