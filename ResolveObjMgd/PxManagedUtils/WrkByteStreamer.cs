using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PxManagedUtils
{
    /// <summary>
    /// A stream of length-prefixed blocks: each Write adds one block (4-byte little-endian length, then the bytes);
    /// each Read returns the next block in the order written. A stream built from a byte array reads that array.
    /// </summary>
    public class WrkByteStreamer : IDisposable
    {
        private MemoryStream stream;

        public WrkByteStreamer()
        {
            stream = new MemoryStream();
        }

        public WrkByteStreamer(byte[] byteArray)
        {
            stream = new MemoryStream();
            if (byteArray != null)
            {
                stream.Write(byteArray, 0, byteArray.Length);
                stream.Position = 0;
            }
        }

        /// <summary>Appends one block; returns 0.</summary>
        public int Write(byte[] data)
        {
            if (data == null) data = new byte[0];
            stream.Seek(0, SeekOrigin.End);
            stream.Write(BitConverter.GetBytes(data.Length), 0, 4);
            stream.Write(data, 0, data.Length);
            return 0;
        }

        /// <summary>Appends a string as one block of UTF-8 bytes; returns 0.</summary>
        public int Write(string s)
        {
            return Write(Encoding.UTF8.GetBytes(s ?? string.Empty));
        }

        /// <summary>Returns the next block; throws EndOfStreamException past the last one.</summary>
        public byte[] Read()
        {
            byte[] len = ReadExactly(4);
            int n = BitConverter.ToInt32(len, 0);
            if (n < 0 || n > stream.Length - stream.Position)
                throw new InvalidDataException("Corrupt block length " + n);
            return ReadExactly(n);
        }

        /// <summary>Reads the next block as a string written by Write(string).</summary>
        public void Read(ref string s)
        {
            s = Encoding.UTF8.GetString(Read());
        }

        /// <summary>All blocks written so far (or the array the stream was built from).</summary>
        public void ToByteArray(ref byte[] byteArray)
        {
            byteArray = stream.ToArray();
        }

        public void Dispose()
        {
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        private byte[] ReadExactly(int n)
        {
            byte[] buffer = new byte[n];
            int read = 0;
            while (read < n)
            {
                int r = stream.Read(buffer, read, n - read);
                if (r <= 0) throw new EndOfStreamException();
                read += r;
            }
            return buffer;
        }
    }
}
