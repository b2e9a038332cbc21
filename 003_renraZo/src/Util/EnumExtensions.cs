/*
 * Maps enum values to display text and back. ToDescription reads a value's EnumDescription
 * attribute and falls back to the value's name, and GetEnumObj scans every value of a type for
 * matching text.
 */
using System;

namespace renraZo.Util
{
	/*! \class EnumDescription EnumExtensions.cs
	*  \brief  Attribute of Enum Description
	*/
    public class EnumDescription : Attribute
    {
        private string _text;
        public string Text {
            get { return _text; }
        }
        public EnumDescription(string text)
        {
            _text = text;
        }
    }
	/*! \class EnumExtensions EnumExtensions.cs
	*  \brief  return The Description of EnumDescription
	*/
    public static class EnumExtensions
    {
        public static string ToDescription(this Enum enumeration)
        {
            Type type = enumeration.GetType();
            // Looking up the member by name finds nothing for an undefined number or a combined
            // flags value, so those cases reach the name fallback below.
            var memInfo = type.GetMember(enumeration.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                var attribs = memInfo[0].GetCustomAttributes(typeof(EnumDescription), false);
                if (attribs != null && attribs.Length > 0) return ((EnumDescription)attribs[0]).Text;
            }

            return enumeration.ToString();
        }
    }
    /*! \class EnumUtil EnumExtensions.cs
	*  \brief Find the enum value of an EnumDescription
	*/
    public class EnumUtil
    {
        public static Enum GetEnumObj(Type enumType, string strDesc)
        {
            foreach (Enum enumvalue in Enum.GetValues(enumType))
            {
                // The match ignores case, the first value in Enum.GetValues order wins a tie, and
                // no match returns null.
                if (String.Compare(enumvalue.ToDescription(), strDesc, true) == 0)
                {
                    return enumvalue;
                }
            }
            return null;
        }
    }
}
