using System;
using System.Drawing;

namespace Evsavo.Objects
{
    /// <summary>
    /// A font as the font lists know it: the face name GDI+ resolves for a name, size and style.
    /// </summary>
    public class ItiFont
    {
        /// <summary>The face name of the font.</summary>
        public string lfFaceName = "";

        /// <summary>
        /// The font of the name in the size and style; its face name is the name asked for when
        /// the system has it, else the one it falls back to.
        /// </summary>
        public static ItiFont CreateItiFont(string strName, float fSize, FontStyle style)
        {
            ItiFont itiFont = new ItiFont();
            try
            {
                using (Font font = new Font(strName, fSize, style))
                {
                    itiFont.lfFaceName = IsInstalled(strName) ? strName : font.Name;
                }
            }
            catch (ArgumentException)
            {
                // The family has no face in this style; it is still listed under its name.
                itiFont.lfFaceName = strName;
            }
            return itiFont;
        }

        private static bool IsInstalled(string strName)
        {
            try
            {
                using (FontFamily family = new FontFamily(strName))
                    return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
