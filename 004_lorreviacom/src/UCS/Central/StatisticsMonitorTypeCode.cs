namespace lorrevia.com.UCS.Central
{
        /// <summary>
        /// 集計監視タイプ
        /// </summary>
        public enum StatisticsMonitorTypeCode
        {
            /// <summary>
            /// Ping監視
            /// </summary>
            Ping = 100,

            /// <summary>
            /// Http監視
            /// </summary>
            Http = 110,

            /// <summary>
            /// TCPポート監視
            /// </summary>
            TCPPort = 120,

            /// <summary>
            /// ディスクスペース
            /// </summary>
            DiskSpace = 400,

            /// <summary>
            /// ディスクビジー
            /// </summary>
            DiskBusy = 410,

            /// <summary>
            /// CPU使用率
            /// </summary>
            CPUBusy = 500,

            /// <summary>
            /// 物理メモリ
            /// </summary>
            PhysicalMemory = 600,

            /// <summary>
            /// 仮想メモリ
            /// </summary>
            VirtualMemory = 610,

            /// <summary>
            /// ネットワーク通信量
            /// </summary>
            Network = 700,

            /// <summary>
            /// データベーススペース
            /// </summary>
            DBSpace = 1000,

            /// <summary>
            /// データベースクエリ
            /// </summary>
            DBQuery = 1010,

            /// <summary>
            /// カスタム集計
            /// </summary>
            Custom1 = 3010
        }
    }
