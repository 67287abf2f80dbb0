/*
 * Writes and deletes named values under the registry key that the RegBase base class exposes as
 * RegistryKey. The key is chosen by a RegTypeCode and optional system and module codes, passed to
 * the base constructor together with true. Every typed Save method stores text: numbers and flags
 * are formatted with ToString and dates as their 14-digit UTC save form, so readers must parse the
 * text back.
 */
namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// レジストリ登録クラス
    /// </summary>
    public class RegWriter : RegBase {

        /// <summary>
        /// RegTypeCode指定コンストラクタ
        /// </summary>
        /// <param name="inRegType"></param>
        public RegWriter(RegTypeCode inRegType) :
            base(inRegType, true) {
        }

        public RegWriter(RegTypeCode inRegType, string inSystemCD) :
            base(inRegType, inSystemCD, true) {
        }

        public RegWriter(RegTypeCode inRegType, string inSystemCD, string inModuleCD)
            : base(inRegType, inSystemCD, inModuleCD, true) {
        }


        /// <summary>
        /// string型の書き込み
        /// </summary>
        /// <param name="inKey">レジストリ種類</param>
        /// <param name="inValue">値</param>
        public void SaveString(string inKey, string inValue) {
            // Passing a string to RegistryKey.SetValue stores a string-kind registry value and
            // replaces any value already held under inKey.
            this.RegistryKey.SetValue(inKey, inValue);
        }

        public void SaveBase64ExtensionString(string inKey, string inValue) {
            // The text is converted by ConvertMethod.String2Base64Extension before the plain
            // string write.
            inValue = ConvertMethod.String2Base64Extension(inValue);
            SaveString(inKey, inValue);
        }

        public void SaveInt(string inKey, int inValue) {
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        public void SaveLong(string inKey, long inValue) {
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        /// <summary>
        /// ToString without a culture uses the current culture, so for the decimal, float and
        /// double writers the decimal separator can differ between machines.
        /// </summary>
        public void SaveDecimal(string inKey, decimal inValue) {
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        public void SaveUint(string inKey, uint inValue) {
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        public void SaveUlong(string inKey, ulong inValue) {
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        public void SaveSingle(string inKey, float inValue) {
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        public void SaveDouble(string inKey, double inValue) {
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        public void SaveUTCDateTime(string inKey, UTCDateTime inValue) {
            // SaveDateTime has no milliseconds, so they are dropped. The 14-digit text is one of
            // the lengths UTCDateTime's string constructor accepts.
            this.RegistryKey.SetValue(inKey, inValue.SaveDateTime);
        }

        public void SaveBool(string inKey, bool inValue) {
            // bool.ToString writes True or False.
            this.RegistryKey.SetValue(inKey, inValue.ToString());
        }

        /// <summary>
        /// レジストリ削除
        /// </summary>
        /// <param name="inKey">削除キー</param>
        public void Delete(string inKey) {
            // Because the second argument is false, deleting a value that does not exist raises no
            // exception.
            this.RegistryKey.DeleteValue(inKey, false);
        }
    }
}
