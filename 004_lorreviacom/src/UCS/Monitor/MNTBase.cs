/*
 * Serializes monitoring records to and from line-based text files and supplies the header fields
 * that every record type carries. Writers call EncodeString, which fills the common header slots
 * for the record's own version and then lets the subclass fill its slots through SetItem. The
 * encoded lines are appended either to a per-second file in the owner's pool queue folder or to a
 * uniquely named statistics file. GetUCSMonitorFile reads such files back, choosing a subclass
 * from the type code in slot 0, and the BSTRX-taking constructor decodes the header by version.
 * File writes are serialized with named mutexes built from the owner and file name, and records
 * also fill message templates by substituting header and subclass values into subject and body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using TextReader = lorrevia.com.Bridge.Common.TextReader;
using TextWriter = lorrevia.com.Bridge.Common.TextWriter;
using Version = lorrevia.com.UCS.Common.Version;

namespace lorrevia.com.UCS.Monitor
{
    // 概要
    // 収集した 監視データ を管理するクラスです。

    /// <summary>
    /// 監視レコードベースクラス
    /// </summary>
    public abstract class MNTBase
    {
        #region 静的メソッドプロパティ

        /// <summary>
        /// レコードバージョン 010000
        /// </summary>
        public const string c_RecVersion010000 = "010000";

        /// <summary>
        /// レコードバージョン 010100
        /// </summary>
        public const string c_RecVersion010100 = "010100";

        /// <summary>
        /// レコードバージョン 010200
        /// </summary>
        public const string c_RecVersion010200 = "010200";

        /// <summary>
        /// 現在のレコードバージョン
        /// </summary>
        public static string CurrentRecVersion
        {
            get
            {
                // New records are stamped with this version, so EncodeString and BaseItemCount use
                // the 16-slot 010200 layout for them.
                return c_RecVersion010200;
            }
        }

        /// <summary>
        /// Every monitor and statistics file name built here ends in this extension, and
        /// IsMonitorFile's pattern also requires it.
        /// </summary>
        public const string c_FileExtension = ".ucsmonitor";

        /// <summary>
        /// Both parts are upper-cased, so owner codes or file names that differ only in case share
        /// one mutex. doWriteMonitorFile holds this mutex around each append.
        /// </summary>
        public static string GetMutexNameMonitorFile( string inOwnerCD , string inFileName )
        {
            return "lorrevia.com.UTC.Common.MNTBase.MonitorFile." + inOwnerCD.ToUpper() + "." + inFileName.ToUpper();
        }

        public const string c_Statistics_FolderName_Removed = "Removed" ;

        /// <summary>
        /// Unlike the monitor-file variant, the name is used as given, without upper-casing and
        /// without the owner code. WriteStatisticsFile passes a fresh GUID-based name, so each
        /// statistics write gets its own mutex.
        /// </summary>
        public static string GetMutexNameStatisticsFile( string inFileName )
        {
            return "lorrevia.com.UTC.Common.MNTBase.Statistics." + inFileName ;
        }

        /// <summary>
        /// Accepts only names made of "UTC", exactly 14 digits, an underscore, exactly 32
        /// characters from 0-9 or A-F, and the extension, which is the shape doWriteMonitorFile
        /// produces. The 14 digits are then parsed as the file's UTC stamp.
        /// </summary>
        public static bool IsMonitorFile( FileInfo inFileInfo , out UTCDateTime outFileStamp )
        {
            // Assigned first so that every return path sets the out parameter; callers should use
            // the stamp only when true is returned.
            outFileStamp = null ;
            if ( CheckMethod.RegularExpression( inFileInfo.Name , @"^UTC[0-9]{14,14}_[0-9A-F]{32,32}\" + c_FileExtension + "$" , true ) == false )
            {
                return false ;
            }
            // Substring(3, 14) skips the "UTC" prefix and takes exactly the 14 digits the pattern
            // guaranteed; the length comes from c_BaseItemCount_010100, whose value is 14.
            if ( UTCDateTime.TryParse( inFileInfo.Name.Substring( 3 , c_BaseItemCount_010100 ) , false , out outFileStamp ) == false )
            {
                return false ;
            }
            return true ;
        }

        /// <summary>
        /// Treats each line of the file as one record and returns the records in file order; an
        /// empty file gives an empty array. A non-numeric type slot makes int.Parse throw, and a
        /// type code with no branch below throws UserException naming the file, so one bad line
        /// fails the whole read.
        /// </summary>
        public static MNTBase[] GetUCSMonitorFile( string inFilePath )
        {
            List<MNTBase> theMNTBases = new List<MNTBase>() ;

            using ( TextReader TR = new TextReader( inFilePath , Encoding.UTF8 ) )
            {
                for ( ; ; )
                {
                    // Read returns false at end of file, which is the loop's only normal exit.
                    if ( TR.Read() == false ) { break ; }

                    // Each line is decoded from the Base64Extension form, the same form that
                    // EncodeString returns.
                    BSTRX theBSTR = new BSTRX( TR.Line , BSTRX.StringStyle.Base64Extension ) ;
                    // The cast does not check the number, so unknown values fall through to the
                    // final else.
                    MonitorRecTypeCode theType = ( MonitorRecTypeCode ) int.Parse( theBSTR[ 0 ] ) ;

                    if ( theType == MonitorRecTypeCode.Ping )
                    {
                        theMNTBases.Add( new MNTPing( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.Http )
                    {
                        theMNTBases.Add( new MNTHttp( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.AzureInstance )
                    {
                        theMNTBases.Add( new MNTAzureInstance( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.VMWatch_Azure )
                    {
                        theMNTBases.Add( new MNTVMWatch_Azure( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.VMWatch_Amazon )
                    {
                        theMNTBases.Add( new MNTVMWatch_Amazon( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.EventLog )
                    {
                        theMNTBases.Add( new MNTEventLog( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.NTService )
                    {
                        theMNTBases.Add( new MNTService( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.Process )
                    {
                        theMNTBases.Add( new MNTProcess( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.DiskSpace )
                    {
                        theMNTBases.Add( new MNTDiskSpace( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.DiskBusy )
                    {
                        theMNTBases.Add( new MNTDiskBusy( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.CPUBusy )
                    {
                        theMNTBases.Add( new MNTCPUBusy( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.PhysicalMemory )
                    {
                        theMNTBases.Add( new MNTPhysicalMemory( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.VirtualMemory )
                    {
                        theMNTBases.Add( new MNTVirtualMemory( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.Network )
                    {
                        theMNTBases.Add( new MNTNetwork( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.TextLog )
                    {
                        theMNTBases.Add( new MNTTextLog( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.DBSpace )
                    {
                        theMNTBases.Add( new MNTDBSpace( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.DBQuery )
                    {
                        theMNTBases.Add( new MNTDBQuery( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.ErrorMessage )
                    {
                        theMNTBases.Add( new MNTErrorMessage( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.WarningMessage )
                    {
                        theMNTBases.Add( new MNTWarningMessage( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.InformationMessage )
                    {
                        theMNTBases.Add( new MNTInformationMessage( theBSTR ) ) ;
                    } else if ( theType == MonitorRecTypeCode.Dummy )
                    {
                        theMNTBases.Add( new MNTDummy( theBSTR ) ) ;
                    }
                    else if ( theType == MonitorRecTypeCode.Operation )
                    {
                        theMNTBases.Add( new MNTOperation( theBSTR ) ) ;
                    }
                    else if ( theType == MonitorRecTypeCode.Custom0 )
                    {
                        theMNTBases.Add( new MNTCustom0( theBSTR ) ) ;
                    }
                    else if ( theType == MonitorRecTypeCode.Custom1 )
                    {
                        theMNTBases.Add( new MNTCustom1( theBSTR ) ) ;
                    }
                    else if ( theType == MonitorRecTypeCode.TCPPort )
                    {
                        theMNTBases.Add( new MNTTCPPort( theBSTR ) ) ;
                    }
                    else
                    {
                        // Reached for any type code without a branch above; a new record type
                        // needs a branch here, or files containing it cannot be read back.
                        throw new UserException( "Invalid MonitorRecType : " + inFilePath ) ;
                    }
                }
            }

            return theMNTBases.ToArray() ;
        }
        
        /// <summary>
        /// Writes all records to a new file, named by a fresh GUID plus the extension, in the
        /// owner's subfolder of the statistics folder, creating the subfolder if needed. Each
        /// record's EncodeString is written in array order, one Write per record.
        /// </summary>
        public static void WriteStatisticsFile( string inOwnerCD , MNTBase[] inMNTBases )
        {
            string theFileName = GUID.GetGUID() + c_FileExtension ;

            string theStatisticsFolderOwnerPath = Path.Combine( INISystem.StatisticsFolderPath , inOwnerCD ) ;
            if ( Directory.Exists( theStatisticsFolderOwnerPath ) == false )
            {
                Directory.CreateDirectory( theStatisticsFolderOwnerPath ) ;
            }
            string theSavePath = Path.Combine( theStatisticsFolderOwnerPath , theFileName ) ;

            // The mutex is keyed by the new file name, so only code that takes that same name is
            // held off while writing. FileShare.None keeps other handles out during the write, and
            // FileMode.Create replaces any file that already has that name.
            using ( new WaitMutex( GetMutexNameStatisticsFile( theFileName ) ) )
            {
                using ( TextWriter Writer = new TextWriter( theSavePath , FileShare.None , FileMode.Create , Encoding.UTF8 ) )
                {
                    foreach ( MNTBase TheMonitor in inMNTBases )
                    {
                        Writer.Write( TheMonitor.EncodeString ) ;
                    }
                }
            }
        }

        /// <summary>
        /// Appends already-encoded lines to the current-second file in the owner's pool queue
        /// folder. The same fixed id is passed on every call, so all writes for one owner within
        /// one UTC second share a single file, in the order the calls obtain the mutex.
        /// </summary>
        public static void WriteMonitorFile( string inOwnerCD , string[] inWriteDatas )
        {
            doWriteMonitorFile( inOwnerCD , inWriteDatas , "00000000000000000000000000000000" ) ;
        }

        /// <summary>
        /// Builds the file name from the current UTC second as "UTC" + SaveDateTime + "_" + id +
        /// extension and holds the mutex for that exact name while appending. It loops until the
        /// append succeeds or the configured retries are used up.
        /// </summary>
        private static void doWriteMonitorFile( string inOwnerCD , string[] inWriteDatas , string inGUID )
        {
            string theFolderPath = Path.Combine( INISystem.PoolFolderPath , inOwnerCD , UCSEnvironments.PoolQueueFolderName ) ;
            if ( Directory.Exists( theFolderPath ) == false )
            {
                Directory.CreateDirectory( theFolderPath ) ;
            }

            // Only failed writes raise this count; restarts caused by crossing a second boundary
            // do not use up retries.
            int theRetryCount = 0 ;
            for ( ; ; )
            {
                // The time is read again on each pass, so a retry after a sleep targets the file
                // for the new second.
                UTCDateTime theUTCTime = UTCDateTime.NowDateTime ;
                string theFilePath = "UTC" + theUTCTime.SaveDateTime + "_" + inGUID + c_FileExtension ;

                using ( new WaitMutex( GetMutexNameMonitorFile( inOwnerCD , theFilePath ) ) )
                {
                    // If the second changed while waiting for the mutex, the name no longer
                    // matches the current second. continue leaves the using block, which releases
                    // the mutex, and the loop restarts with a fresh name, so lines go to the file
                    // for the second in which the mutex was obtained.
                    if ( theUTCTime.SaveDateTime != UTCDateTime.NowDateTime.SaveDateTime )
                    {
                        continue ;
                    }
    
                    try
                    {
                        // FileMode.Append creates the file if it is missing and adds to it
                        // otherwise; FileShare.Read lets other handles read it during the write.
                        using ( TextWriter Writer = new TextWriter( Path.Combine( theFolderPath , theFilePath ) , FileShare.Read , FileMode.Append , Encoding.UTF8 ) )
                        {
                            foreach ( string WriteString in inWriteDatas )
                            {
                                Writer.Write( WriteString ) ;
                            }
                        }
                        // This is the only exit on success; break leaves the for loop after the
                        // writer and then the mutex are disposed.
                        break ;
                    }
                    catch ( Exception e )
                    {
                        // With SaveRetryCount at 3, a write is tried up to four times, sleeping
                        // SaveRetryIntervalMilliseconds before each retry, and the mutex stays
                        // held during the sleep. After the last failure, throw rethrows the
                        // original exception with its stack trace.
                        if ( theRetryCount < INIMonitorData.INIInstance.SaveRetryCount )
                        {
                            theRetryCount++ ;
                            Thread.Sleep( INIMonitorData.INIInstance.SaveRetryIntervalMilliseconds ) ;
                            continue ;
                        }
                        else
                        {
                            throw ;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 監視レコードベースクラスのコンストラクタ
        /// </summary>
        /// <param name="inMonitorRecType">監視レコード種別</param>
        /// <param name="inWatcherType">監視ツール種別</param>
        /// <param name="inItemCount">パラメータ総数</param>
        /// <param name="inOwnerID">[非推奨使用禁止]パラメータ所有者ID (null の場合は UCSEnv インスタンス)</param>
        /// <param name="inOwnerCD">パラメータ所有者CD (null の場合は UCSEnv インスタンス)</param>
        /// <param name="inNodeID">ノードID (null の場合は UCSEnv インスタンス)</param>
        /// <param name="inOccurredTime">発生日時 (null の場合は DateTime.Now)</param>
        public MNTBase( MonitorRecTypeCode inMonitorRecType , WatcherTypeCode inWatcherType , int inItemCount , string inOwnerID , string inOwnerCD , string inNodeID , UTCDateTime inOccurredTime )
            : this( false , inMonitorRecType , inWatcherType , inItemCount , inOwnerID , inOwnerCD , inNodeID , inOccurredTime )
        { }

        /// <summary>
        /// 監視レコードベースクラスのコンストラクタ
        /// </summary>
        /// <param name="inIgnoreNodeInstanceError">NodeInstance初期化時の失敗を無視するか(NodeInstance初期化時のみ使用)</param>
        /// <param name="inMonitorRecType">監視レコード種別</param>
        /// <param name="inWatcherType">監視ツール種別</param>
        /// <param name="inItemCount">パラメータ総数</param>
        /// <param name="inOwnerID">[非推奨使用禁止]パラメータ所有者ID (null の場合は UCSEnv インスタンス)</param>
        /// <param name="inOwnerCD">パラメータ所有者CD (null の場合は UCSEnv インスタンス)</param>
        /// <param name="inNodeID">ノードID (null の場合は UCSEnv インスタンス)</param>
        /// <param name="inOccurredTime">発生日時 (null の場合は DateTime.Now)</param>
        public MNTBase( bool inIgnoreNodeInstanceError , MonitorRecTypeCode inMonitorRecType , WatcherTypeCode inWatcherType , int inItemCount , string inOwnerID , string inOwnerCD , string inNodeID , UTCDateTime inOccurredTime )
        {
            // The list is sized to the subclass's total item count, which has to cover the 16
            // header slots that EncodeString writes for the current version plus the subclass's
            // own slots.
            m_BSTRX          = new BSTRX( inItemCount ) ;
            m_MonitorRecType = inMonitorRecType ;

            // The OS version comes from configuration, the watcher version from the build's
            // version string, and the host name from the machine name.
            m_OSVersion      = INIMonitorData.INIInstance.OSVersion ;

            m_WatcherType    = inWatcherType ;
            m_WatcherVersion = Version.VersionFixString ;

            m_RecVersion     = CurrentRecVersion ;
            // Every new record gets a new GUID as its id. CreateTime starts at the initial value
            // and is set to the real time by CommitData or SaveUCSMonitorFiles before saving.
            m_RecID          = GUID.GetGUID() ;
            m_CreateTime     = UTCDateTime.InitialDateTime ;
            m_HostName       = BRGEnvironments.ComputerName ;

            // A null owner id or code falls back to the agent's configured value, while an empty
            // string is kept as given.
            if ( inOwnerID == null ) { m_OwnerID = INIAgentENV.OwnerID ; } else { m_OwnerID = inOwnerID ; }
            if ( inOwnerCD == null ) { m_OwnerCD = INIAgentENV.OwnerCD ; } else { m_OwnerCD = inOwnerCD ; }
            // With no node id given, only a record for the agent's own owner id gets the agent's
            // node id. A record for another owner gets an empty node id, which makes
            // OwnerLinkMonitorRec true.
            if ( inNodeID == null )
            {
                if ( m_OwnerID == INIAgentENV.OwnerID )
                {
                    m_NodeID = INIAgentENV.NodeID ;
                }
                else
                {
                    m_NodeID = string.Empty ;
                } 
            }
            else
            {
                m_NodeID = inNodeID ;
            }

            // A null occurred time falls back to UTCDateTime.NowDateTime at construction.
            if ( inOccurredTime == null ) { m_OccurredTime = UTCDateTime.NowDateTime ; } else { m_OccurredTime = inOccurredTime ; }

            // These start empty so that every early return below leaves them as empty strings and
            // None, not null.
            m_NodeInstanceID      = string.Empty ;
            m_NodeInstanceName    = string.Empty ;
            m_AdditionalInfoType = AdditionalInfoTypeCode.None ;
            m_AzureRoleName       = string.Empty ;
            m_AzureDeploymentID   = string.Empty ;
            m_AzureInstanceName   = string.Empty ;
            m_AmazonInstanceID    = string.Empty ;

            //  NodeInstance情報の補足
            if ( INIAgentENV.IsMultiInstanceNode == false ) { return ; }
            // Instance details are filled only on a multi-instance node, and only for a record
            // whose owner id and node id both match the agent's; any other record keeps the empty
            // values set above.
            if ( m_OwnerID != INIAgentENV.OwnerID ) { return ; } //Ownerからの監視はNodeInstanceとは関係ない
            if ( m_NodeID != INIAgentENV.NodeID ) { return ; } //Nodeの監視はNodeInstanceとは関係ない
            
            // inIgnoreNodeInstanceError suppresses only this empty-id failure; an empty instance
            // name below still throws even when it is true.
            if ( INIInstanceENV.NodeInstanceID.Length == 0 )
            {
                if ( inIgnoreNodeInstanceError ) { return ; }
                throw new UserException( "NodeInstanceID is Empty!" ) ;
            }
            m_NodeInstanceID = INIInstanceENV.NodeInstanceID ;

            if ( INIInstanceENV.NodeInstanceName.Length == 0 )
            {
                throw new UserException( "NodeInstanceName is Empty!" ) ;
            }
            m_NodeInstanceName = INIInstanceENV.NodeInstanceName ;

            //  追加情報ブロック種類の特定
            if ( INIAgentENV.AgentNodeType == AgentNodeTypeCode.Azure )
            {
                // Azure nodes carry role, deployment and instance names, WindowsAmazon nodes carry
                // the instance id, and all other node types keep None. EncodeString writes the
                // matching nested block into slot 14.
                m_AdditionalInfoType = AdditionalInfoTypeCode.Azure ;
                m_AzureRoleName       = INIInstanceENV.AzureRoleName ;
                m_AzureDeploymentID   = INIInstanceENV.AzureDeploymentID ;
                m_AzureInstanceName   = INIInstanceENV.AzureInstanceName ;
                m_AmazonInstanceID    = string.Empty ;
            }
            else
            {
                if ( INIAgentENV.AgentNodeType == AgentNodeTypeCode.WindowsAmazon )
                {
                    m_AdditionalInfoType = AdditionalInfoTypeCode.Amazon ;
                    m_AzureRoleName       = string.Empty ;
                    m_AzureDeploymentID   = string.Empty ;
                    m_AzureInstanceName   = string.Empty ;
                    m_AmazonInstanceID    = INIInstanceENV.AmazonInstanceID ;
                }
                else
                {
                    m_AdditionalInfoType = AdditionalInfoTypeCode.None ;
                    m_AzureRoleName       = string.Empty ;
                    m_AzureDeploymentID   = string.Empty ;
                    m_AzureInstanceName   = string.Empty ;
                    m_AmazonInstanceID    = string.Empty ;
                }
            }
        }

        /// <summary>
        /// Slots 0–10 have the same layout in every version, and slot 4 decides the rest. 010200
        /// holds instance id and name in 11–12, the info type in 13, a nested Plain-style list in
        /// 14 and the occurred time in 15; 010100 holds instance id and name in 11–12 and the time
        /// in 13. The caller's list reference is kept and becomes this record's storage.
        /// </summary>
        internal MNTBase( BSTRX inBSTRX )
        {
            m_BSTRX          = inBSTRX ;
            // Slots 0, 2 and, for 010200, 13 must hold integer strings, because int.Parse throws
            // on anything else.
            m_MonitorRecType = ( MonitorRecTypeCode ) int.Parse( m_BSTRX[ 0 ] ) ;
            m_OSVersion      = m_BSTRX[ 1 ] ;
            m_WatcherType    = ( WatcherTypeCode ) int.Parse( m_BSTRX[ 2 ] ) ;
            m_WatcherVersion = m_BSTRX[ 3 ] ;
            m_RecVersion     = m_BSTRX[ 4 ] ;
            m_RecID          = m_BSTRX[ 5 ] ;
            m_CreateTime     = UTCDateTime.Parse( m_BSTRX[ 6 ] ) ;
            m_HostName       = m_BSTRX[ 7 ] ;
            m_OwnerID        = m_BSTRX[ 8 ] ;
            m_OwnerCD        = m_BSTRX[ 9 ] ;
            m_NodeID         = m_BSTRX[ 10 ] ;

            if ( m_RecVersion == c_RecVersion010200 )
            {
                m_NodeInstanceID     = m_BSTRX[ 11 ] ;
                m_NodeInstanceName   = m_BSTRX[ 12 ] ;

                m_AdditionalInfoType = ( AdditionalInfoTypeCode ) int.Parse( m_BSTRX[ 13 ] ) ;
                if ( m_AdditionalInfoType == AdditionalInfoTypeCode.Azure )
                {
                    // Slot 14 is itself a Plain-style list holding the three Azure names, in the
                    // order EncodeString writes them.
                    BSTRX theBSTRX = new BSTRX( m_BSTRX[ 14 ] , BSTRX.StringStyle.Plain ) ;
                    m_AzureRoleName     = theBSTRX[ 0 ] ;
                    m_AzureDeploymentID = theBSTRX[ 1 ] ;
                    m_AzureInstanceName = theBSTRX[ 2 ] ;
                    m_AmazonInstanceID  = string.Empty ;
                }
                else
                {
                    if ( m_AdditionalInfoType == AdditionalInfoTypeCode.Amazon )
                    {
                        // For Amazon the nested list holds only the instance id, at index 0.
                        BSTRX theBSTRX = new BSTRX( m_BSTRX[ 14 ] , BSTRX.StringStyle.Plain ) ;
                        m_AzureRoleName     = string.Empty ;
                        m_AzureDeploymentID = string.Empty ;
                        m_AzureInstanceName = string.Empty ;
                        m_AmazonInstanceID  = theBSTRX[ 0 ] ;
                    }
                    else
                    {
                        m_AzureRoleName     = string.Empty ;
                        m_AzureDeploymentID = string.Empty ;
                        m_AzureInstanceName = string.Empty ;
                        m_AmazonInstanceID  = string.Empty ;
                    }
                }

                m_OccurredTime   = UTCDateTime.Parse( m_BSTRX[ 15 ] ) ;
            }
            else
            {
                if ( m_RecVersion == c_RecVersion010100 )
                {
                    m_NodeInstanceID   = m_BSTRX[ 11 ] ;
                    m_NodeInstanceName = m_BSTRX[ 12 ] ;

                    m_AzureRoleName     = string.Empty ;
                    m_AzureDeploymentID = string.Empty ;
                    m_AzureInstanceName = string.Empty ;
                    m_AmazonInstanceID  = string.Empty ;

                    m_OccurredTime     = UTCDateTime.Parse( m_BSTRX[ 13 ] ) ;
                }
                else
                {
                    // Any version string other than the two newer ones is read with the 010000
                    // layout, which has no instance or cloud fields and keeps the time in slot 11.
                    m_NodeInstanceID   = string.Empty ;
                    m_NodeInstanceName = string.Empty ;

                    m_AzureRoleName     = string.Empty ;
                    m_AzureDeploymentID = string.Empty ;
                    m_AzureInstanceName = string.Empty ;
                    m_AmazonInstanceID  = string.Empty ;
                    m_OccurredTime     = UTCDateTime.Parse( m_BSTRX[ 11 ] ) ;
                }
            }

            // A record that was encoded with the initial create time reports its occurred time as
            // its creation time after decoding.
            if ( m_CreateTime.DateTime == UTCDateTime.InitialDateTime.DateTime ) { m_CreateTime = m_OccurredTime ; }
        }

        #region メンバー変数

        private MonitorRecTypeCode m_MonitorRecType ;
        private string m_OSVersion ;

        private WatcherTypeCode m_WatcherType ;
        private string m_WatcherVersion ;

        private string m_RecVersion ;
        private string m_RecID ;
        private UTCDateTime m_CreateTime ;
        private string m_HostName ;
        private string m_OwnerID ;
        private string m_OwnerCD ;
        private string m_NodeID ;

        private string m_NodeInstanceID ;
        private string m_NodeInstanceName ;

        private AdditionalInfoTypeCode m_AdditionalInfoType ;
        private string m_AzureRoleName ;
        private string m_AzureDeploymentID ;
        private string m_AzureInstanceName ;
        private string m_AmazonInstanceID ;

        private UTCDateTime m_OccurredTime ;

        /// <summary>
        /// Holds the record's slots: the decoded values after parsing, which every EncodeString
        /// call rewrites before serializing.
        /// </summary>
        private BSTRX m_BSTRX ;

        #endregion

        #region プロパティ

        /// <summary>
        /// 監視レコード種別
        /// </summary>
        public MonitorRecTypeCode MonitorRecType
        {
            get
            {
                return m_MonitorRecType ;
            }
        }

        public string OSVersion
        {
            get
            {
                return m_OSVersion ;
            }
        }
        
        /// <summary>
        /// 監視ツール種別
        /// </summary>
        public WatcherTypeCode WatcherType
        {
            get
            {
                return m_WatcherType ;
            }
        }

        /// <summary>
        /// 中央装置が生成したデータか
        /// </summary>
        public bool CreatedByCentralUnit
        {
            get
            {
                // Returns true for the six watcher types listed here; every other value, including
                // unknown ones, gives false.
                if ( WatcherType == WatcherTypeCode.UCSIntelligence ) { return true ; }
                else if ( WatcherType == WatcherTypeCode.UCSDBMonitor ) { return true ; }
                else if ( WatcherType == WatcherTypeCode.UCSDBCleaner ) { return true ; }
                else if ( WatcherType == WatcherTypeCode.UCSWebHookWorker ) { return true ; }
                else if ( WatcherType == WatcherTypeCode.UCSPhoneMonitor ) { return true ; }
                else if ( WatcherType == WatcherTypeCode.UCSTransportMonitor ) { return true ; }
                else { return false ; }
            }
        }

        /// <summary>
        /// 監視ツールバージョン
        /// </summary>
        public string WatcherVersion
        {
            get
            {
                return m_WatcherVersion ;
            }
        }

        /// <summary>
        /// 監視ツールバージョングループ
        /// </summary>
        public WatcherVersionGroupCode WatcherVersionGroup
        {
            get
            {
                // Version strings are compared as text, which orders fixed-width digit strings
                // correctly: "011805" gives v011900_Less, while "011900" and "012000" give
                // v011900. A null version sorts before any string and also gives v011900_Less.
                if ( string.Compare( WatcherVersion , "011900" ) < 0 ) { return WatcherVersionGroupCode.v011900_Less ; }
                return WatcherVersionGroupCode.v011900 ;
            }
        }

        /// <summary>
        /// レコードバージョン
        /// </summary>
        public string RecVersion
        {
            get
            {
                return m_RecVersion ;
            }
        }

        /// <summary>
        /// レコードID
        /// </summary>
        public string RecID
        {
            get
            {
                return m_RecID ;
            }
        }

        /// <summary>
        /// 生成日時
        /// </summary>
        public UTCDateTime CreateTime
        {
            get
            {
                return m_CreateTime ;
            }
            // The private setter lets the static SaveUCSMonitorFiles restamp records, while other
            // classes can only read the value.
            private set
            {
                m_CreateTime = value ;
            }
        }

        /// <summary>
        /// 測定元のホスト名
        /// </summary>
        public string HostName
        {
            get
            {
                return m_HostName ;
            }
        }

        /// <summary>
        /// 測定元のホスト名を上書きする。
        /// </summary>
        public void SetHostName( string inHostName )
        {
            // Only the field changes; the new name reaches the encoded form on the next
            // EncodeString call.
            m_HostName = inHostName ;
        }

        /// <summary>
        /// パラメータ所有者ID (OwnerLinkMonitorRec の場合は 対象者ID)
        /// </summary>
        public string OwnerID
        {
            get
            {
                return m_OwnerID ;
            }
        }

        /// <summary>
        /// パラメータ所有者CD (OwnerLinkMonitorRec の場合は 対象者CD)
        /// </summary>
        public string OwnerCD
        {
            get
            {
                return m_OwnerCD ;
            }
        }

        /// <summary>
        /// ノードID
        /// </summary>
        public string NodeID
        {
            get
            {
                return m_NodeID ;
            }
        }

        /// <summary>
        /// Encodes this record re-addressed to another owner and node, then puts the original
        /// values back. A new record id and the given owner id and code are swapped in, and the
        /// node id only when the record has one, so owner-link records keep empty node and instance
        /// ids. A non-empty instance id becomes the hex MD5 of the new owner id + new node id + old
        /// instance id, so a given source instance always maps to the same id for one target.
        /// </summary>
        public string GetGrowData( string inOwnerID , string inOwnerCD , string inNodeID )
        {
            string BackupRecID = m_RecID ;
            string BackupOwnerID = m_OwnerID ;
            string BackupOwnerCD = m_OwnerCD ;
            string BackupNodeID = m_NodeID ;
            string BackupNodeInstanceID = m_NodeInstanceID ;

            m_RecID = GUID.GetGUID() ;
            m_OwnerID = inOwnerID ;
            m_OwnerCD = inOwnerCD ;

            if ( string.IsNullOrEmpty( m_NodeID ) == false )
            {
                m_NodeID = inNodeID ;
                if ( string.IsNullOrEmpty( m_NodeInstanceID ) == false )
                {
                    byte[] TheByte = ConvertMethod.GetMD5_UTF8( m_OwnerID + m_NodeID + m_NodeInstanceID ) ;
                    m_NodeInstanceID = ConvertMethod.Byte2HexString( TheByte ) ;
                }
            }

            // EncodeString reads the swapped fields, so it must run between the swap and the
            // restore; the swapped values also stay in the internal list until the next encode.
            string theGrowData = EncodeString ;

            m_RecID = BackupRecID ;
            m_OwnerID = BackupOwnerID ;
            m_OwnerCD = BackupOwnerCD ;
            m_NodeID = BackupNodeID ;
            m_NodeInstanceID = BackupNodeInstanceID ;

            return theGrowData ;
        }

        /// <summary>
        /// OwnerLinkMonitorRec か否か
        /// </summary>
        public bool OwnerLinkMonitorRec
        {
            get
            {
                // An empty node id marks an owner-linked record; the constructor produces one when
                // no node id is given for a foreign owner.
                if ( m_NodeID.Length == 0 ) { return true ; }
                return false ;
            }
        }

        /// <summary>
        /// ノードインスタンスID
        /// </summary>
        public string NodeInstanceID
        {
            get
            {
                return m_NodeInstanceID ;
            }
            set
            {
                m_NodeInstanceID = value ;
            }
        }

        /// <summary>
        /// ノードインスタンス名
        /// </summary>
        public string NodeInstanceName
        {
            get
            {
                return m_NodeInstanceName ;
            }
            set
            {
                m_NodeInstanceName = value ;
            }
        }

        /// <summary>
        /// 追加情報ブロック種類
        /// </summary>
        public AdditionalInfoTypeCode AdditionalInfoType
        {
            get
            {
                return m_AdditionalInfoType ;
            }
            // Setting this changes which nested block EncodeString writes into slot 14, and only
            // the 010200 layout carries that slot.
            set
            {
                m_AdditionalInfoType = value ;
            }
        }

        /// <summary>
        /// Azureロール名
        /// </summary>
        public string AzureRoleName
        {
            get
            {
                return m_AzureRoleName ;
            }
            set
            {
                m_AzureRoleName = value ;
            }
        }

        /// <summary>
        /// Azureデプロイメントid
        /// </summary>
        public string AzureDeploymentID
        {
            get
            {
                return m_AzureDeploymentID ;
            }
            set
            {
                m_AzureDeploymentID = value ;
            }
        }

        /// <summary>
        /// Azureインスタンス名
        /// </summary>
        public string AzureInstanceName
        {
            get
            {
                return m_AzureInstanceName ;
            }
            set
            {
                m_AzureInstanceName = value ;
            }
        }

        /// <summary>
        /// Amazonインスタンスid
        /// </summary>
        public string AmazonInstanceID
        {
            get
            {
                return m_AmazonInstanceID ;
            }
            set
            {
                m_AmazonInstanceID = value ;
            }
        }

        /// <summary>
        /// 発生日時
        /// </summary>
        public UTCDateTime OccurredTime
        {
            get
            {
                return m_OccurredTime ;
            }
            protected set
            {
                m_OccurredTime = value ;
            }
        }

        /// <summary>
        /// 監視開始日時
        /// </summary>
        public virtual UTCDateTime WatchStartTime
        {
            get
            {
                // The base record has no watch start time, so both reading and setting throw
                // unless a subclass overrides them.
                throw new NotSupportedException() ;
            }
            protected set
            {
                throw new NotSupportedException() ;
            }
        }
        #endregion

        #region 外部アクセス可能なメソッド

        /// <summary>
        /// Merging is not supported in the base class and throws; only subclasses that override
        /// this can fold another record into this one.
        /// </summary>
        public virtual void AppendMonitor( MNTBase inMNTBase )
        {
            throw new NotSupportedException() ;
        }

        #endregion

        #region 他のクラスからアクセス

        /// <summary>
        /// Gives other classes in the assembly direct access to the slot storage that EncodeString
        /// fills and the parsing constructor reads.
        /// </summary>
        internal BSTRX BSTRX
        {
            get
            {
                return m_BSTRX ;
            }
        }

        #endregion

        #region バージョン固有情報

        /// <summary>
        /// Header slot counts per version: 12 for 010000 (slots 0–11), 14 for 010100 (0–13) and 16
        /// for 010200 (0–15), matching the indexes that EncodeString and the parsing constructor
        /// use.
        /// </summary>
        private const int c_BaseItemCount_010000 = 12 ;
        private const int c_BaseItemCount_010100 = 14 ;
        private const int c_BaseItemCount_010200 = 16 ;

        public static int NewestVersionBaseItemCount
        {
            get
            {
                return c_BaseItemCount_010200 ;
            }
        }

        /// <summary>
        /// Any version string other than 010200 or 010100 gives 12, which mirrors the parsing
        /// constructor's fallback to the 010000 layout.
        /// </summary>
        public int BaseItemCount
        {
            get
            {
                if ( m_RecVersion == c_RecVersion010200 ) { return c_BaseItemCount_010200 ; }
                if ( m_RecVersion == c_RecVersion010100 ) { return c_BaseItemCount_010100 ; }
                return c_BaseItemCount_010000 ;
            }
        }

        #endregion

        #region 送出可能データブロック取得

        /// <summary>
        /// 監視情報ファイル保存
        /// </summary>
        /// <param name="inOwnerCD">パラメータ所有者CD</param>
        /// <param name="inMNTBases">監視レコード</param>
        public static void SaveUCSMonitorFiles( string inOwnerCD , MNTBase[] inMNTBases )
        {
            // Stamps each record's CreateTime with the current time, encodes the records in array
            // order and appends all lines in one WriteMonitorFile call, so together they land in
            // one file under one mutex hold. CommitData is not called here, so its empty-OwnerCD
            // check does not run, and the folder comes from inOwnerCD rather than from each
            // record's own owner code.
            string[] theRecords = new string[ inMNTBases.Length ] ;
            for ( int loop = 0 ; loop < inMNTBases.Length ; loop++ )
            {
                //  2023.05.13  各レコードの生成時間を補足する
                inMNTBases[ loop ].CreateTime = UTCDateTime.NowDateTime ;
                theRecords[ loop ] = inMNTBases[ loop ].EncodeString ;
            }

            WriteMonitorFile( inOwnerCD , theRecords ) ;
        }

        /// <summary>
        /// 監視情報ファイル保存
        /// </summary>
        public virtual void SaveUCSMonitorFile()
        {
            // CommitData runs first so that the owner check, the CreateTime stamp and any
            // override's processing happen before the record is encoded.
            this.CommitData() ;
            string[] theRecords = new string[ 1 ] ;
            theRecords[ 0 ] = EncodeString ;

            WriteMonitorFile( m_OwnerCD , theRecords ) ;
        }

        /// <summary>
        /// データ加工
        /// </summary>
        public virtual void CommitData()
        {
            // Rejects an empty owner code because the pool folder path and the file mutex name are
            // both built from it.
            if ( m_OwnerCD.Length == 0 )
            {
                throw new UserException( "OwnerCD is Empty!" ) ;
            }

            //  2023.05.13  各レコードの生成時間を補足する
            m_CreateTime = UTCDateTime.NowDateTime ;
        }

        /// <summary>
        /// エンコードした文字列
        /// </summary>
        public string EncodeString
        {
            get
            {
                // The header slots are rewritten from the fields on every call, so changes made
                // through setters or GetGrowData's swap show up in the output. The slots after 10
                // follow the record's own version, not the current one.
                m_BSTRX[ 0 ] = ( ( int ) m_MonitorRecType ).ToString() ;
                m_BSTRX[ 1 ] = m_OSVersion ;
                m_BSTRX[ 2 ] = ( ( int ) m_WatcherType ).ToString() ;
                m_BSTRX[ 3 ] = m_WatcherVersion ;
                m_BSTRX[ 4 ] = m_RecVersion ;
                m_BSTRX[ 5 ] = m_RecID ;
                m_BSTRX[ 6 ] = m_CreateTime.SaveDateTimeWithMillisec ;
                m_BSTRX[ 7 ] = m_HostName ;
                m_BSTRX[ 8 ] = m_OwnerID ;
                m_BSTRX[ 9 ] = m_OwnerCD ;
                m_BSTRX[ 10 ] = m_NodeID ;

                if ( m_RecVersion == c_RecVersion010200 )
                {
                    m_BSTRX[ 11 ] = m_NodeInstanceID ;
                    m_BSTRX[ 12 ] = m_NodeInstanceName ;

                    m_BSTRX[ 13 ] = ( ( int ) m_AdditionalInfoType ).ToString() ;
                    if ( m_AdditionalInfoType == AdditionalInfoTypeCode.Azure )
                    {
                        // The nested list is written in Plain style inside slot 14, and the
                        // parsing constructor reads it back with the same index order.
                        BSTRX theBSTRX = new BSTRX( 3 ) ;
                        theBSTRX[ 0 ] = m_AzureRoleName ;
                        theBSTRX[ 1 ] = m_AzureDeploymentID ;
                        theBSTRX[ 2 ] = m_AzureInstanceName ;
                        m_BSTRX[ 14 ] = theBSTRX.Plain ;
                    }
                    else
                    {
                        if ( m_AdditionalInfoType == AdditionalInfoTypeCode.Amazon )
                        {
                            BSTRX theBSTRX = new BSTRX( 1 ) ;
                            theBSTRX[ 0 ] = m_AmazonInstanceID ;
                            m_BSTRX[ 14 ] = theBSTRX.Plain ;
                        }
                        else
                        {
                            // None, or any value other than Azure and Amazon, leaves slot 14
                            // empty.
                            m_BSTRX[ 14 ] = string.Empty ;
                        }
                    }

                    m_BSTRX[ 15 ] = m_OccurredTime.SaveDateTimeWithMillisec ;
                }
                else
                {
                    if ( m_RecVersion == c_RecVersion010100 )
                    {
                        m_BSTRX[ 11 ] = m_NodeInstanceID ;
                        m_BSTRX[ 12 ] = m_NodeInstanceName ;
                        m_BSTRX[ 13 ] = m_OccurredTime.SaveDateTimeWithMillisec ;
                    }
                    else
                    {
                        m_BSTRX[ 11 ] = m_OccurredTime.SaveDateTimeWithMillisec ;
                    }
                }

                // SetItem runs after the header is filled, so the subclass writes its own slots
                // before the whole list is turned into the Base64Extension line that
                // GetUCSMonitorFile reads.
                SetItem() ;
                return m_BSTRX.Base64Extension ;
            }
        }

        /// <summary>
        /// 送出用メソッド 各パラメータ代入
        /// </summary>
        public abstract void SetItem() ;

        /// <summary>
        /// Does nothing by default; subclasses can override it to reduce their data.
        /// </summary>
        public virtual void ShrinkData()
        {
        }

        #endregion

        #region 送信メッセージ関連

        public abstract string MessageCD_A
        {
            get ;
        }

        public abstract string MessageCD_B
        {
            get ;
        }

        public abstract string MessageCD_C
        {
            get ;
        }

        public abstract string MessageCD_D
        {
            get ;
        }

        /// <summary>
        /// Supplies the subclass's token and value pairs; ReplaceMessage applies them after the
        /// common tokens, so a pair with a common key overrides the common value.
        /// </summary>
        public abstract AlterString[] GetAlterStrings() ;

        /// <summary>
        /// 監視レコードから起因した情報を付加する
        /// </summary>
        public virtual MessageConstantObject ReplaceMessage( MessageConstantObject inMessageConstant , string inNodeCD , string inStatus )
        {
            // Builds the common tokens, then lets each AlterString replace or add its key, so a
            // later duplicate key in GetAlterStrings wins over an earlier one. Subject and body
            // are rewritten from the finished dictionary and returned in a new object that keeps
            // the original message code.
            Dictionary<string , string> theReplaceDictionary = doGetReplaceDictionary( inMessageConstant , inNodeCD , inStatus ) ;
            foreach ( AlterString EditString in GetAlterStrings() )
            {
                if ( theReplaceDictionary.ContainsKey( EditString.Key ) )
                {
                    theReplaceDictionary[ EditString.Key ] = EditString.Value ;
                }
                else
                {
                    theReplaceDictionary.Add( EditString.Key , EditString.Value ) ;
                }
            }

            string theSubject = ConvertMethod.StringReplace( inMessageConstant.Subject , theReplaceDictionary , true ) ;
            string theBody = ConvertMethod.StringReplace( inMessageConstant.Body , theReplaceDictionary , true ) ;
            return new MessageConstantObject( inMessageConstant.MessageCD , theSubject , theBody ) ;
        }

        /// <summary>
        /// 監視レコードからの情報を取得する
        /// </summary>
        private Dictionary<string , string> doGetReplaceDictionary( MessageConstantObject inMessageConstant , string inNodeCD , string inStatus )
        {
            // Keys include the percent signs, so templates use tokens such as %OwnerCD% and
            // %HostName%.
            Dictionary<string , string> theReplaceDictionary = new Dictionary<string , string>()
            {
                { "%OwnerCD%" , this.OwnerCD }
            } ;

            string theNodeCD ;
            // When an instance name exists, it is appended after a colon: node code "NODE1" with
            // instance "web0" gives "NODE1:web0". Without one, the node code is used as given.
            if ( this.NodeInstanceName.Length == 0 )
            {
                theNodeCD = inNodeCD ;
            }
            else
            {
                theNodeCD = inNodeCD + ":" + this.NodeInstanceName ;
            }

            theReplaceDictionary.Add( "%NodeCD%" , theNodeCD ) ;
            // %GenerateTime% and %OccurredTime% both come from OccurredTime, shown as a local
            // display time.
            theReplaceDictionary.Add( "%GenerateTime%" , this.OccurredTime.ToDisplayLocalDateTime() ) ;
            theReplaceDictionary.Add( "%OccurredTime%" , this.OccurredTime.ToDisplayLocalDateTime() ) ;
            theReplaceDictionary.Add( "%HostName%" , this.HostName ) ;
            theReplaceDictionary.Add( "%MessageCD%" , inMessageConstant.MessageCD ) ;
            theReplaceDictionary.Add( "%Status%" , inStatus ) ;

            return theReplaceDictionary ;
        }

        #endregion

        /// <summary>
        /// 送出時のサニタイズ処理
        /// </summary>
        public virtual void CleanupData()
        {
            // Cleans only the OS version and the four cloud fields; subclasses can override this
            // to clean their own values as well.
            m_OSVersion = ConvertMethod.CleanupString( m_OSVersion ) ;
            m_AzureRoleName = ConvertMethod.CleanupString( m_AzureRoleName ) ;
            m_AzureDeploymentID = ConvertMethod.CleanupString( m_AzureDeploymentID ) ;
            m_AzureInstanceName = ConvertMethod.CleanupString( m_AzureInstanceName ) ;
            m_AmazonInstanceID = ConvertMethod.CleanupString( m_AmazonInstanceID ) ;
        }

        //  2011.09.12  監視レコードのバージョンが1.19.0.0以降かそうでないかを判別するグループ定義
        public enum WatcherVersionGroupCode
        {
            /// <summary>
            /// These are the values WatcherVersionGroup returns: 100 for watcher versions below
            /// 011900 and 200 for 011900 and later.
            /// </summary>
            v011900_Less = 100 ,
            v011900 = 200 ,
        }
    }
}
