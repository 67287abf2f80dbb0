/*
 * Packs a byte array as a 4-byte length header from ConvertMethod.Int2BigEndianBytes followed by
 * raw Deflate data, and unpacks that layout again. Decompress reads the header back through
 * ConvertMethod.BigEndianBytes2Int, so the two must stay paired.
 */
using System;
using System.IO.Compression;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public class CompressP1
    {
        public static byte[] Compress(byte[] inBytes)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] LengthBytes = ConvertMethod.Int2BigEndianBytes(inBytes.Length);
                ms.Write(LengthBytes, 0, 4);
                // leaveOpen is true so ms survives DS.Close; closing DS writes the final
                // compressed block, which is why ToArray comes after it.
                using (DeflateStream DS = new DeflateStream(ms, CompressionMode.Compress, true))
                {
                    DS.Write(inBytes, 0, inBytes.Length);
                    DS.Close();

                    byte[] result = ms.ToArray();
                    ms.Close();
                    return result;
                }
            }
        }

        public static byte[] Decompress(byte[] inBytes)
        {
            using (MemoryStream ms = new MemoryStream(inBytes))
            {
                byte[] LengthBytes = new byte[4];
                if (ms.Read(LengthBytes, 0, 4) != 4)
                    throw new InvalidDataException("Compressed data has no length header.");
                int length = ConvertMethod.BigEndianBytes2Int(LengthBytes);
                if (length < 0)
                    throw new InvalidDataException("Compressed data has an invalid length header.");

                using (DeflateStream DS = new DeflateStream(ms, CompressionMode.Decompress, true))
                using (MemoryStream output = new MemoryStream())
                {
                    byte[] buffer = new byte[81920];
                    // Reads no more than the header's length, so extra decoded bytes are ignored.
                    // A shortfall throws instead: header 10 with only 6 decoded bytes raises
                    // InvalidDataException.
                    while (output.Length < length)
                    {
                        int read = DS.Read(buffer, 0, (int)Math.Min(buffer.Length, length - output.Length));
                        if (read == 0)
                            break;
                        output.Write(buffer, 0, read);
                    }
                    if (output.Length != length)
                        throw new InvalidDataException("Compressed data is shorter than its length header.");
                    DS.Close();

                    byte[] result = output.ToArray();
                    ms.Close();
                    return result;
                }
            }
        }
    }
}
