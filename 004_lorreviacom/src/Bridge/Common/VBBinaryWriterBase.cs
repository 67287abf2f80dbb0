/*
 * Writes length-prefixed records. The base class turns a string into UTF-8 bytes before writing
 * it. The memory writer stores each record as its length, converted with Int2BigEndianBytes,
 * followed by its bytes, and joins all stored pieces when Binary is read.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.UCS.Common;

namespace lorrevia.com.Bridge.Common
{
	public abstract class VBBinaryWriterBase
		: DisposeBase
	{
		public abstract void Write(byte[] inByteRecord);
		public void Write(string inStringRecord)
		{
			this.Write(ConvertMethod.String2UTF8Byte(inStringRecord));
		}
	}
	public class VBBinaryWriter_Memory
		: VBBinaryWriterBase
	{
		private List<byte[]> m_BinaryList;
		/// <summary>
		/// Builds a new array on every read: first it sums the piece lengths, then it copies each
		/// piece in write order.
		/// </summary>
		public byte[] Binary
		{
			get
			{
				int tmpLen = 0;
				foreach (byte[] tmpBytes in m_BinaryList)
				{
					tmpLen += tmpBytes.Length;
				}
				byte[] tmpBytes0 = new byte[tmpLen];
				long tmpCurrent = 0;
				foreach(byte[] tmpBytes in m_BinaryList)
				{
					Array.Copy(tmpBytes, 0, tmpBytes0, tmpCurrent, tmpBytes.Length);
					tmpCurrent += tmpBytes.Length;
				}
				return tmpBytes0;
			}
		}
		public VBBinaryWriter_Memory()
			: base()
		{
			m_BinaryList = new List<byte[]>();
		}
		public override void Write(byte[] inByteRecord)
		{
			// The length prefix comes before the payload, so a reader can split the joined buffer
			// back into records.
			m_BinaryList.Add(ConvertMethod.Int2BigEndianBytes(inByteRecord.Length));
			m_BinaryList.Add(inByteRecord);
		}
	}
}
