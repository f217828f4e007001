/*
 * Writes one file assembled from numbered parts: the constructor creates the directory and creates
 * or truncates the file, WriteData appends each part in strict sequence and closes the stream
 * after the last one, and Close deletes the partial file if the sequence never finished.
 */
using System;
using System.IO;

namespace Pegasus.OperaClientDLL.InternalMessaging
{
	class SplitFileSavingFile
	{
		FileStream _stream;
		int _partNumber;
		int _partsCount;
		internal string FileName { get; private set; }


		internal SplitFileSavingFile(string fileName)
		{
			FileName = fileName;
			SafeCreateDirectory(fileName, true);
			_stream = new FileStream(fileName, FileMode.Create);
			// Starts at -1 so the first WriteData call expects part 0.
			_partNumber = -1;
		}


		/// <summary>
		/// Failures are swallowed, so a missing directory only surfaces when the FileStream
		/// constructor throws.
		/// </summary>
		private bool SafeCreateDirectory(string pathName, bool isFileNamePassed)
		{
			try
			{
				// Create the directory if need be
				if (isFileNamePassed)
					Directory.CreateDirectory(Path.GetDirectoryName(pathName));
				else
					Directory.CreateDirectory(pathName);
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

			// Parts must arrive as 0, 1, 2… with no gaps; a repeat or skip throws, and the counter
			// stays advanced.
			if (_partNumber != partNumber)
				throw new Exception("Parts have been received out of order.");

			if (data != null)
			{
				_stream.Write(data, 0, data.Length);
			}
			_partsCount = partsCount;

			// Close the file if all parts have been received
			if (_partNumber == _partsCount - 1)
			{
				// The last part is partsCount - 1, e.g. part 4 of 5 closes the file.
				_stream.Flush();
				_stream.Dispose();
			}

			return true;
		}


		internal void Close()
		{
			// Delete the file if all parts have not been received
			if (_partNumber != _partsCount - 1)
			{
				_stream.Dispose();
				File.Delete(FileName);
			}
		}
	}
}
