/*
 * Wraps a piece in a header and encrypts it, and Decode reverses this and checks the hash.
 */
using System;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	public class Piece
	{
		public static byte[] Encode(string inBaseKey, byte[] inBinary)
		{
			// [ bigendian4 oldsize ] [ md5 16 ] [ crypto data ]

			byte[] oldSize = ConvertMethod.Int2BigEndianBytes(inBinary.Length);
			byte[] md5 = ConvertMethod.GetMD5(inBinary);
			// The key includes the MD5 in hex, so Decode must read the stored hash before it can
			// decrypt.
			byte[] data = new CryptoP1_PaddingControl(inBaseKey + ConvertMethod.Byte2HexString(md5)).Encode(inBinary);

			byte[] result = new byte[4 + 16 + data.Length];
			Array.Copy(oldSize, 0, result, 0, 4);
			Array.Copy(md5, 0, result, 4, 16);
			Array.Copy(data, 0, result, 20, data.Length);

			return result;
		}
		public static byte[] Decode(string inDataName, string inBaseKey, byte[] inBinary)
		{
			// A valid piece has the 20-byte header plus at least one data byte, 21 bytes in all.
			if (inBinary.Length < 4 + 16 + 1)
			{
				throw new TransportException("Piece Format Error : " + inDataName);
			}

			byte[] oldSizeBinary = new byte[4];
			byte[] md5 = new byte[16];
			byte[] data = new byte[inBinary.Length - 4 - 16];
			Array.Copy(inBinary, 0, oldSizeBinary, 0, 4);
			Array.Copy(inBinary, 4, md5, 0, 16);
			Array.Copy(inBinary, 20, data, 0, data.Length);

			int oldSize = ConvertMethod.BigEndianBytes2Int(oldSizeBinary);
			// The stored original size is passed so the padded decryption can be cut back to the
			// original length.
			byte[] result = new CryptoP1_PaddingControl(inBaseKey + ConvertMethod.Byte2HexString(md5)).Decode(data, oldSize);

			// The hash of the decrypted bytes must equal the stored MD5, or TransportException
			// names the piece.
			if (CheckMethod.CompareBytes(md5, ConvertMethod.GetMD5(result)) == false)
			{
				throw new TransportException("Hash Unmatch : " + inDataName);
			}

			return result;
		}
	}
}
