/*
 * Key/value pair that round-trips through a two-slot plain BSTRX string. The constructors take
 * either the pair or its encoded form, and EncodeString renders it back.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class AlterString
    {
        private string m_Key;
        private string m_Value;
        public string Key { get { return m_Key; } }
        public string Value { get { return m_Value; } }

        public AlterString(string inKey, string inValue)
        {
            m_Key = inKey;
            m_Value = inValue;
        }

        public AlterString(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }
        
        public string EncodeString
        {
            get
            {
                BSTRX tBSTRX = new BSTRX(2);
                tBSTRX[0] = m_Key;
                tBSTRX[1] = m_Value;
                return tBSTRX.Plain;
            }
            // Private, so the pair can be set only at construction; slot 0 holds the key and slot
            // 1 the value.
            private set
            {
                BSTRX tBSTRX = new BSTRX(value, BSTRX.StringStyle.Plain);
                m_Key = tBSTRX[0];
                m_Value = tBSTRX[1];

            }
        }
    }
}
