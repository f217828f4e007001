/*
 * Writes the parts of one split file, in order, to a stream opened when the object is built, and
 * closes that stream once the part marked as last arrives; Close removes a file whose last part
 * never came.
 */
namespace Pegasus.OperaClientDLL.InternalMessaging
{
    using System;
    using System.IO;

    internal class SplitFileSavingFile
    {
        private FileStream _stream;
        private int _partNumber;
        private int _partsCount;

        internal string FileName { get; private set; }

        internal SplitFileSavingFile(string fileName)
        {
            FileName = fileName;
            SafeCreateDirectory(fileName, true);
            _stream = new FileStream(fileName, FileMode.Create);
            // Starts one below zero so that the first part accepted must be number 0.
            _partNumber = -1;
        }

        private bool SafeCreateDirectory(string pathName, bool isFileNamePassed)
        {

            try
            {
                // Test if we are passed a simple folder name
                if (isFileNamePassed)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(pathName));
                }
                else
                {
                    Directory.CreateDirectory(pathName);
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        internal bool WriteData(byte[] data, int partNumber, int partsCount)
        {
            _partNumber++;
            // Each call expects the next number: after parts 0 and 1, only part 2 passes.
            if (_partNumber != partNumber)
            {
                throw new Exception("Parts have been received out of order.");
            }

            if (data != null)
            {
                _stream.Write(data, 0, data.Length);
            }
            _partsCount = partsCount;

            // The last part is the one numbered partsCount minus one, so with a count of 3 the
            // stream closes after part 2.
            if (_partNumber == _partsCount - 1)
            {
                _stream.Flush();
                _stream.Dispose();
            }

            return true;
        }

        internal void Close()
        {
            if (_partNumber != _partsCount - 1)
            {
                _stream.Dispose();
                File.Delete(FileName);
            }
        }
    }
}
