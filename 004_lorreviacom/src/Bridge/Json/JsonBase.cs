/*
 * Provides the JSON conversion and time-number helpers shared by the Json classes, and makes each
 * subclass return its own JSON through GetJsonString. Serialize and Deserialize run
 * DataContractJsonSerializer over a MemoryStream, optionally with UseSimpleDictionaryFormat. The
 * time helpers turn a UTCDateTime into whole milliseconds counted from PointTime and back.
 * PointTime and MaxTimeNumber are cached lazily and bound the valid range, and the nullable
 * variants pass a missing value through.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.Bridge.Json
{
    /// <summary>
    /// JSON基底クラス
    /// </summary>
    [DataContractAttribute]
    public abstract class JsonBase
    {
        #region 静的メソッド

        /// <summary>
        /// JSON文字列の変換
        /// </summary>
        /// <typeparam name="T">変換対象のJSONオブジェクトクラス</typeparam>
        /// <param name="inT">JSONオブジェクト</param>
        /// <returns>JSONオブジェクト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static string Serialize<T>(T inT)
        {
            DataContractJsonSerializer wSerializer = new DataContractJsonSerializer(typeof(T));

            using (MemoryStream wMemoryStream = new MemoryStream())
            {
                wSerializer.WriteObject(wMemoryStream, inT);
                // The stream must be rewound after writing; otherwise ReadToEnd starts at the end
                // and returns an empty string.
                wMemoryStream.Position = 0;

                // DataContractJsonSerializer writes UTF-8 to a stream by default, and StreamReader
                // reads UTF-8 unless it detects otherwise.
                StreamReader wStreamReader = new StreamReader(wMemoryStream);
                return wStreamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// JSON文字列の変換
        /// </summary>
        /// <typeparam name="T">変換対象のJSONオブジェクトクラス</typeparam>
        /// <param name="inT">JSONオブジェクト</param>
        /// <param name="inUseSimpleDictionaryFormat">DictionaryのJSON出力形式の変更</param>
        /// <returns>JSONオブジェクト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static string Serialize<T>(T inT, bool inUseSimpleDictionaryFormat)
        {
            // 設定
            DataContractJsonSerializerSettings wSettings = new DataContractJsonSerializerSettings();
            // With true, dictionaries are written as one JSON object with a member per key,
            // instead of an array of objects with Key and Value members.
            wSettings.UseSimpleDictionaryFormat = inUseSimpleDictionaryFormat;

            // シリアライズ実行
            DataContractJsonSerializer wSerializer = new DataContractJsonSerializer(typeof(T), wSettings);

            using (MemoryStream wMemoryStream = new MemoryStream())
            {
                wSerializer.WriteObject(wMemoryStream, inT);
                wMemoryStream.Position = 0;

                StreamReader wStreamReader = new StreamReader(wMemoryStream);
                return wStreamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// ：JSON文字列の返還　※String型から直接汎用的に変換
        /// </summary>
        /// <typeparam name="T">変換対象のJSONオブジェクトクラス</typeparam>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>JSONオブジェクト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static T Deserialize<T>(String inJsonString)
        {
            // The string is encoded as UTF-8 bytes for the serializer to read. Text that is not
            // valid JSON, or that does not fit T, makes ReadObject throw.
            using (MemoryStream wMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(inJsonString)))
            {
                DataContractJsonSerializer wJsSerializer = new DataContractJsonSerializer(typeof(T));
                return (T)wJsSerializer.ReadObject(wMemoryStream);
            }
        }

        /// <summary>
        /// ：JSON文字列の返還　※String型から直接汎用的に変換
        /// </summary>
        /// <typeparam name="T">変換対象のJSONオブジェクトクラス</typeparam>
        /// <param name="inJsonString">JSON文字列</param>
        /// <param name="inUseSimpleDictionaryFormat">DictionaryのJSON読込み形式の変更</param>
        /// <returns>JSONオブジェクト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static T Deserialize<T>(String inJsonString, bool inUseSimpleDictionaryFormat)
        {
            // 設定
            DataContractJsonSerializerSettings wSettings = new DataContractJsonSerializerSettings();
            wSettings.UseSimpleDictionaryFormat = inUseSimpleDictionaryFormat;


            using (MemoryStream wMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(inJsonString)))
            {
                // The dictionary setting should match the one used when the text was written,
                // since the two dictionary layouts differ.
                DataContractJsonSerializer wJsSerializer = new DataContractJsonSerializer(typeof(T), wSettings);
                return (T)wJsSerializer.ReadObject(wMemoryStream);
            }
        }

        // 基準時刻
        private static UTCDateTime s_PointTime;

        /// <summary>
        /// [PointTime] 日時指定で用いる基準時刻
        /// </summary>
        public static UTCDateTime PointTime
        {
            get
            {
                // Created on first use and then reused; every conversion below measures from this
                // instant.
                if (s_PointTime == null)
                {
                    s_PointTime = new UTCDateTime(1970, 1, 1, 0, 0, 0, 0, false);
                }
                return s_PointTime;
            }
        }

        // 最大日時指定番号
        private static Nullable<Int64> s_MaxTimeNumber;

        /// <summary>
        /// [MaxTimeNumber] 最大日時指定番号
        /// </summary>
        public static Int64 MaxTimeNumber
        {
            get
            {
                if (s_MaxTimeNumber.HasValue == false)
                {
                    // Computed once from UTCDateTime.MaxDateTime through GetTimeNumber and cached
                    // in the nullable field, whose HasValue shows whether it has been filled.
                    s_MaxTimeNumber = GetTimeNumber(UTCDateTime.MaxDateTime);
                }
                return s_MaxTimeNumber.Value;
            }
        }

        /// <summary>
        /// 日時指定番号が正しいかどうかをチェック
        /// </summary>
        /// <param name="inTimeNumber">日時指定番号</param>
        /// <returns>正しい時刻なら真を返す</returns>
        public static Boolean CheckTimeNumber(Int64 inTimeNumber)
        {
            // Valid numbers lie from 0 to MaxTimeNumber inclusive, so times before PointTime or
            // after MaxDateTime are rejected.
            if (0 > inTimeNumber) return false;
            if (inTimeNumber > JsonBase.MaxTimeNumber) return false;
            return true;
        }

        /// <summary>
        /// 日時指定番号が正しいかどうかをチェック
        /// </summary>
        /// <param name="inTimeNumber">日時指定番号</param>
        /// <returns>正しい時刻なら真を返す</returns>
        public static Boolean CheckTimeNumber(Nullable<Int64> inTimeNumber)
        {
            // A missing value counts as valid; only a present value is range-checked.
            if (inTimeNumber.HasValue == false) return true;
            return CheckTimeNumber(inTimeNumber.Value);
        }

        /// <summary>
        /// UTCDateTime型の日時を1970/01/01からのミリ秒に変換
        /// </summary>
        /// <param name="inTime">UTCDateTime型の日時</param>
        /// <returns>変換したミリ秒</returns>
        public static Int64 GetTimeNumber(UTCDateTime inTime)
        {
            // The cast drops the fractional part of TotalMilliseconds. For example, a time 1.5
            // seconds after PointTime gives 1500, and a time before PointTime gives a negative
            // number.
            return (Int64)(inTime.DateTime - PointTime.DateTime).TotalMilliseconds;
        }

        /// <summary>
        /// UTCDateTime型の日時を1970/01/01からのミリ秒に変換
        /// </summary>
        /// <param name="inTime">UTCDateTime型の日時</param>
        /// <returns>変換したミリ秒</returns>
        public static Nullable<Int64> GetTimeNumber_Null(UTCDateTime inTime)
        {
            // Null passes through as null instead of being dereferenced.
            if (inTime == null) return null;
            return (Int64)(inTime.DateTime - PointTime.DateTime).TotalMilliseconds;
        }

        /// <summary>
        /// １９７０年１月１日基準の時間をUTCDateTimeに変換
        /// </summary>
        /// <param name="inTimeNumber">UinixTimeStampの値(ミリ秒単位)</param>
        /// <returns>返還したUTC時刻</returns>
        public static UTCDateTime GetUTCDateTime(Int64 inTimeNumber)
        {
            // For example, 86400000 gives the time one day after PointTime. A number that moves
            // the result outside the DateTime range makes AddMilliseconds throw
            // ArgumentOutOfRangeException.
            return new UTCDateTime(PointTime.DateTime.AddMilliseconds(inTimeNumber));
        }

        /// <summary>
        /// １９７０年１月１日基準の時間をUTCDateTimeに変換
        /// </summary>
        /// <param name="inTimeNumber">UinixTimeStampの値(ミリ秒単位)</param>
        /// <returns>返還したUTC時刻</returns>
        public static UTCDateTime GetUTCDateTime(Nullable<Int64> inTimeNumber)
        {
            // A missing value maps to UTCDateTime.InitialDateTime here, whereas
            // GetUTCDateTime_Null returns null for the same input.
            if (inTimeNumber.HasValue == false) return UTCDateTime.InitialDateTime;
            return new UTCDateTime(PointTime.DateTime.AddMilliseconds(inTimeNumber.Value));
        }

        /// <summary>
        /// １９７０年１月１日基準の時間をUTCDateTimeに変換
        /// </summary>
        /// <param name="inTimeNumber">UinixTimeStampの値(ミリ秒単位)</param>
        /// <returns>返還したUTC時刻</returns>
        public static UTCDateTime GetUTCDateTime_Null(Nullable<Int64> inTimeNumber)
        {
            if (inTimeNumber.HasValue == false) return null;
            return new UTCDateTime(PointTime.DateTime.AddMilliseconds(inTimeNumber.Value));
        }

        #endregion

        #region 抽象メソッド

        /// <summary>
        /// JSONテキストへの変換
        /// </summary>
        /// <returns>JSONテキスト</returns>
        public abstract string GetJsonString();

        #endregion
    }
}
