/*
 * Compresses bytes with raw Deflate behind a 4-byte big-endian header that holds the uncompressed
 * length, and reverses that format. Decompress reads the header to bound its read loop, so a plain
 * Deflate reader would have to skip the first four bytes of Compress output.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 圧縮クラス
    /// </summary>
    public class CompressP1
    {
        /// <summary>
        /// 圧縮
        /// </summary>
        /// <param name="inBytes"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] inBytes)
        {
            using (MemoryStream localMemoryStream = new MemoryStream())
            {
                // The header is written first and the Deflate stream is appended after it in the
                // same buffer.
                byte[] localHead = ConvertMethod.Int2BigEndianBytes(inBytes.Length);    // ヘッダに元サイズを記憶しておく
                localMemoryStream.Write(localHead, 0, 4);
                // leaveOpen is true so that closing the Deflate stream does not dispose the memory
                // stream before ToArray.
                using (DeflateStream localDeflateStream = new DeflateStream(localMemoryStream, CompressionMode.Compress, true))
                {
                    localDeflateStream.Write(inBytes, 0, inBytes.Length);
                    // Closing flushes the final Deflate block; reading the buffer before this
                    // would give incomplete data.
                    localDeflateStream.Close();
                    byte[] localArray = localMemoryStream.ToArray();
                    localMemoryStream.Close();
                    return localArray;
                }
            }
        }
        /// <summary>
        /// 伸張
        /// </summary>
        /// <param name="inBytes"></param>
        /// <returns></returns>
        public static byte[] Decompress(byte[] inBytes)
        {
            using (MemoryStream localMemoryStream = new MemoryStream(inBytes))
            {
                byte[] localHead = new Byte[4];                                     // 元サイズを知る
                localMemoryStream.Read(localHead, 0, localHead.Length);
                int localSize = ConvertMethod.BigEndianBytes2Int(localHead);
                // A negative length cannot come from Compress and is rejected as invalid data.
                if (localSize < 0)
                {
                    throw new InvalidDataException();
                }
                using (DeflateStream localDeflateStream = new DeflateStream(localMemoryStream, CompressionMode.Decompress, true))
                using (MemoryStream localOutputStream = new MemoryStream())
                {
                    byte[] localBuffer = new Byte[4096];                            // 実際に伸張できた分だけ確保する
                    // Each read is capped at the bytes still missing, so the output never exceeds
                    // the header's length. If the Deflate data ends early, the loop stops and a
                    // shorter array is returned.
                    while (localOutputStream.Length < localSize)
                    {
                        int localCount = (int)Math.Min(localBuffer.Length, localSize - localOutputStream.Length);
                        int localRead = localDeflateStream.Read(localBuffer, 0, localCount);
                        if (localRead == 0)
                        {
                            break;
                        }
                        localOutputStream.Write(localBuffer, 0, localRead);
                    }
                    localDeflateStream.Close();
                    localMemoryStream.Close();
                    return localOutputStream.ToArray();
                }
            }
        }
    }
}
