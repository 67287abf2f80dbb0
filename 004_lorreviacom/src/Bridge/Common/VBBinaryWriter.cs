using System.IO;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	///	バイナリファイルWriteクラス
	/// </summary>
	public class VBBinaryWriter : VBBinaryWriterBase
	{
		/// <summary>
		/// バイナリライタ
		/// </summary>
		private BinaryWriter m_BinaryWriter;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inFilePath">対象ファイルパス</param>
		/// <param name="inFileShare">ファイル共有</param>
		/// <param name="inFileMode">ファイルモード</param>
		public VBBinaryWriter(string inFilePath, FileShare inFileShare, FileMode inFileMode)
			: base()
		{
			// Release is registered before the writer opens, so doRelease must allow a null writer
			// if opening fails.
			AddRelease(new ReleaseMethod(doRelease));
			m_BinaryWriter = new BinaryWriter(inFilePath, inFileShare, inFileMode);
		}

		/// <summary>
		/// 解放処理
		/// </summary>
		private void doRelease()
		{
			if (m_BinaryWriter != null)
			{
				m_BinaryWriter.Dispose();
				m_BinaryWriter = null;
			}
		}

		/// <summary>
		/// バイナリの書き込み(byte[])
		/// </summary>
		/// <param name="inByteRecord">すべてのレコード(byte[])</param>
		public override void Write(byte[] inByteRecord)
		{
			// Each record is written as a big-endian length and then the bytes, so a reader needs
			// the length first; an empty array writes only the length.
			byte[] wLenthRecord = ConvertMethod.Int2BigEndianBytes(inByteRecord.Length);
			m_BinaryWriter.Write(wLenthRecord);
			m_BinaryWriter.Write(inByteRecord);
		}
	}
}
