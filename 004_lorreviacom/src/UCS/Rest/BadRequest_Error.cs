/*
 * Turns one JsonBadRequestMember into a typed error code and its description. The code text is
 * parsed case-insensitively into BadRequest_ErrorCD, with Z9999 used when it matches no member.
 * EditDescreption joins the description with the code's name, so "Bad value" with an unknown code
 * gives "Bad value(Z9999)".
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Rest;
using lorrevia.com.UCS.Common;
using System;

namespace lorrevia.com.UCS.Rest
{
    public class BadRequest_Error
    {
        private BadRequest_ErrorCD m_BadRequest_ErrorCD;
        public BadRequest_ErrorCD BadRequest_ErrorCD
        {
            get
            {
                return m_BadRequest_ErrorCD;
            }
        }
        private String m_BadRequest_Description;
        public String BadRequest_Description
        {
            get
            {
                return m_BadRequest_Description;
            }
        }

        public String EditDescreption
        {
            get
            {
                return this.BadRequest_Description + "(" + this.BadRequest_ErrorCD + ")";
            }
        }

        public BadRequest_Error(BRGResultInfo inBRGResultInfo, JsonBadRequestMember inJsonBadRequestMember)
        {
            // TryParse writes straight into the field, which is then overwritten when parsing
            // fails.
            if (!EnumMethod.TryParse<BadRequest_ErrorCD>(inJsonBadRequestMember.ErrorCD, true, out m_BadRequest_ErrorCD))
            {
                m_BadRequest_ErrorCD = BadRequest_ErrorCD.Z9999;
            }
            m_BadRequest_Description = inJsonBadRequestMember.ErrorDescription;
        }
    }
}
