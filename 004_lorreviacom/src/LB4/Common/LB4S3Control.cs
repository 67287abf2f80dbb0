/*
 * Runs a caller-supplied S3 operation against one piece, retrying on failure. The S3Client is
 * built lazily from the stored credentials and the S3 timeout in INILB4API. Any exception disposes
 * the client, so the next attempt builds a fresh one. Each failure is logged as a warning,
 * followed by a sleep of S3RetryIntervalMilliseconds, until the retry limit is passed and
 * LB4S3ControlException is thrown. Release disposes the client.
 */
using System;
using System.Threading;

using lorrevia.com.Bridge.Common;
using lorrevia.com.AWS.Common;

namespace lorrevia.com.LB4.Common
{
	public class LB4S3Control : LB4WriteMessageBase
	{
		public override string MethodName
		{
			get
			{
				return "LB4S3Control";
			}
		}

		private INILB4API m_INILB4API;
		private S3Client m_S3Client;

		private string m_AccessKey;
		private string m_SecretAccessKey;
		private string m_SystemName;

		public LB4S3Control(string inAccessKey, string inSecretAccessKey, string inSystemName)
		{
			AddRelease(doRelease);

			m_INILB4API = INILB4API.INIInstance;

			m_AccessKey = inAccessKey;
			m_SecretAccessKey = inSecretAccessKey;
			m_SystemName = inSystemName;
		}
		private void doCreateS3Client()
		{
			m_S3Client = new S3Client(m_AccessKey, m_SecretAccessKey, m_SystemName, false, m_INILB4API.S3TimeoutMilliseconds);
		}
		private void doDisposeS3Client()
		{
			if (m_S3Client != null)
			{
				m_S3Client.Dispose();
				m_S3Client = null;
			}
		}
		private void doRelease()
		{
			doDisposeS3Client();
		}
		public byte[] CallAPI_RetryControl(CallS3 inCallS3, string inOwnerID, string inOwnerCD, string inID1, string inID2, int inPieceNumber, byte[] inPiece)
		{
			string MessageSource = "CallS3 [" + inOwnerCD + "]";
			// For example, ID2 "b", ID1 "a", owner ID "o" and piece 7 give "/b_a_o_000007".
			string ObjectKey = "/" + inID2 + "_" + inID1 + "_" + inOwnerID + "_" + inPieceNumber.ToString("000000");

			long RetryCounter = 0L;
			byte[] Result;

			while (true)
			{
				RetryCounter++;
				try 
				{
					if (m_S3Client == null)
					{
						doCreateS3Client();
					}

					Result = inCallS3(m_S3Client, ObjectKey, inPiece);			
				}
				catch (Exception ex)
				{
					doDisposeS3Client();

					// The counter rises before each attempt, so with S3RetryCount 3, failures 1 to
					// 3 retry and the 4th throws: S3RetryCount + 1 attempts in all.
					if (RetryCounter > m_INILB4API.S3RetryCount)
					{
						WriteWarningExceptionMessage(MessageSource, "S3 Occurred Exception (Retry Over)", ex);
						throw new LB4S3ControlException("S3 Occurred Exception (Retry Over)" + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage(ex));
					}

					WriteWarningExceptionMessage(MessageSource, "S3 Occurred Exception (Retry)", ex);
					Thread.Sleep(m_INILB4API.S3RetryIntervalMilliseconds);
					continue;
				}

				break;
			}

			return Result;
		}
		/// <summary>
		/// Same shape as DataTransportBase.S3Transport.
		/// </summary>
		public delegate byte[] CallS3(S3Client inS3Client, string inDataName, byte[] inPiece);
	}
}
