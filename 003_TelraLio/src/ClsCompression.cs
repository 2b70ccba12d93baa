using System.IO;
using System.IO.Compression;
using System.Threading;

namespace TelraLio
{
	/// <summary>
	/// Compresses the MDB file
	/// </summary>
	public class ClsCompression
	{
		// Simple routine to read all available bytes from a stream
		
		public int ReadAllBytesFromStream(Stream stream, byte[] buffer)
		{
			int offset = 0;
			int totalCount = 0;
			while (true)
			{
				// This reads up to 100 bytes at a time at a growing offset, until the buffer is full.
				int bytesRead = stream.Read(buffer, offset, System.Math.Min(100, buffer.Length - offset));
				if (bytesRead == 0) break;
				offset += bytesRead;
				totalCount += bytesRead;
			}
			return totalCount;
		}

		public bool CompareData(byte[] buf1, int len1, byte[] buf2, int len2)
		{
			// Only the first len bytes are compared, and each buffer must be at least that long.
			if (len1 != len2) return false;
			for (int i = 0; i < len1; i++)
			{
				if (buf1[i] != buf2[i])
					return false;
			}
			return true;
		}

		public bool GZipCompressDecompress(string filename)
		{
			FileStream fileToBeCompressed = new FileStream(
				filename,
				FileMode.Open,
				FileAccess.Read,
				FileShare.Read
				);
			
			byte[] buffer = new byte[fileToBeCompressed.Length];
			// This relies on a single Read returning the whole file, and returns false if it is
			// short.
			if (fileToBeCompressed.Read(buffer, 0, buffer.Length) != buffer.Length)
			{
				fileToBeCompressed.Close();
				return false;
			}
			fileToBeCompressed.Close();

		
			MemoryStream compressed = new MemoryStream();
			GZipStream compressionStream = new GZipStream(
				compressed, 
				CompressionMode.Compress,true
				);       

			// Compress the original file
			compressionStream.Write(buffer, 0, buffer.Length);
			// Closing the GZip stream flushes the gzip footer. The leaveOpen argument keeps the
			// MemoryStream usable afterward.
			compressionStream.Close();
            Thread.Sleep(5000);

			// The output name takes the extension .gz in place of the file's own. CreateNew throws
			// if the .gz already exists.
			FileStream outFile = new FileStream(Path.ChangeExtension(filename, ".gz"), FileMode.CreateNew);		
			compressed.WriteTo(outFile);
			outFile.Close();
			outFile=null;
			return true;

		}
	}
}
