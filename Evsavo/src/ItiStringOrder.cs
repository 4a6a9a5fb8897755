using System.Text;

namespace Evsavo
{
    /// <summary>
    /// The order of object names in the object list: numbers inside a name count by their value,
    /// so "文字2" comes before "文字10".
    /// </summary>
    internal static class ItiStringOrder
    {
        /// <summary>
        /// The name with every run of digits left-padded with zeros to a fixed width; comparing
        /// two tokens as strings then compares the numbers by value.
        /// </summary>
        public static string GetAlphaNumericOrderToken(this string strName)
        {
            if (string.IsNullOrEmpty(strName))
                return "";
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < strName.Length)
            {
                if (char.IsDigit(strName[i]))
                {
                    int nStart = i;
                    while (i < strName.Length && char.IsDigit(strName[i]))
                        i++;
                    string strDigits = strName.Substring(nStart, i - nStart).TrimStart('0');
                    sb.Append(strDigits.PadLeft(20, '0'));
                }
                else
                {
                    sb.Append(strName[i]);
                    i++;
                }
            }
            return sb.ToString();
        }
    }
}
