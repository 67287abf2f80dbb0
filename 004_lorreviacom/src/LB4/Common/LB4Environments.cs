/*
 * Supplies LB4's environment values through static members. SystemCD is fixed, and the service
 * name and owner codes come from other shared classes. The two owner IDs are looked up once and
 * cached in static fields, without a lock. The BRGEnvironments object, built for this system code,
 * is created once per process under a process-scoped mutex and shared by other LB4 classes, such
 * as the INI readers.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4動作環境情報取得用クラス
	/// </summary>
	public class LB4Environments
	{
		/// <summary>
		/// LB4動作環境取得用クラス
		/// </summary>
		private static BRGEnvironments s_BRGEnvironments = null;

		/// <summary>
		/// s_BRGEnvironmentsのMutextキー情報
		/// </summary>
		private const String c_BRGEnvironmentsLock = "lorrevia.com.LB4.Common.LB4Environments.BRGEnvironments";

		/// <summary>
		/// システムCD取得
		/// </summary>
		public static string SystemCD
		{
			get
			{
				return "LB4";
			}
		}

		/// <summary>
		/// エージェントサービス名取得
		/// </summary>
		public static string AgentServiceName
		{
			get
			{
				return BRGEnvironments_Service.LB4AgentSRV;
			}
		}

        /// <summary>
        /// 公開先OwnerCD取得
        /// </summary>
        public static String PublicOwnerCD
        {
            get
            {
                return BRGEnvironments.BridgeSystemCD;
            }
        }

		/// <summary>
		/// 公開先OwnerID取得
		/// </summary>
        private static String s_PublicOwnerID = null;
        public static String PublicOwnerID
        {
            get
            {
                // The lookup is cached only when it returns a non-null value, so a null result is
                // looked up again on the next call. This cache takes no lock, unlike
                // BRGEnvironments.
                if (s_PublicOwnerID == null)
                {
					s_PublicOwnerID = Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD);
                }

                return s_PublicOwnerID;
            }
        }

		/// <summary>
		/// UCSオーナーCD取得
		/// </summary>
        public static String UCSOwnerCD
        {
            get
            {
                return UCS.Common.UCSEnvironments.SystemCD;
            }
        }

		/// <summary>
		/// UCSオーナーID取得
		/// </summary>
		private static String s_UCSOwnerID = null;
        public static String UCSOwnerID
        {
            get
            {
                if (s_UCSOwnerID == null)
                {
					s_UCSOwnerID = Code_OwnerCD.GetID(UCS.Common.UCSEnvironments.SystemCD);
                }

                return s_UCSOwnerID;
            }
        }

		/// <summary>
		/// BridgeStudioであることの動作環境情報
		/// </summary>
		public static BRGEnvironments BRGEnvironments
		{
			get
			{
				// The double null check lets later calls skip the mutex, and stops a caller that
				// waited on the mutex from building a second object.
				if (s_BRGEnvironments == null)
				{
					using (WaitMutex l_WaitMutex = new WaitMutex(c_BRGEnvironmentsLock, WaitMutex.MutexRangeCode.Process))
					{
						if (s_BRGEnvironments == null)
						{
							// The object is built for the LB4 system code, so every path it
							// reports, such as the INI folder, belongs to LB4.
							s_BRGEnvironments = new BRGEnvironments(SystemCD);
						}
					}
				}

				return s_BRGEnvironments;
			}
		}
	}
}
