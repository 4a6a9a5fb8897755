/*
 * Walks a Windows Forms control tree to give every control one font family and to right-align
 * marked leaf controls against their suffix siblings.
 */
using System.Windows.Forms;
using System.Drawing;


namespace Evsavo.MainClasses
{
    public class EvsavoLib
    {
        public EvsavoLib()
        { }

        public static void ResetControlFont(Control c)
        {
            Font f = c.Font;
            if (f.Name != "Meiryo UI")
            {
                // Keeps the original size; only the family changes.
                c.Font = new Font("Meiryo UI", f.Size);
            }

            foreach (Control o in c.Controls)
            {
                ResetControlFont(o);
            }

        }

        public static void ResetControlPosition(Control c)
        {
            foreach (Control o in c.Controls)
            {
                if (o.Controls.Count > 0)
                {
                    ResetControlPosition(o);
                }
                else if (o.BackColor == Color.FromArgb(240, 240, 240))
                {
                    // A leaf with this exact gray background ends just left of its sibling named
                    // with "_Suffix", e.g. suffix X=100, width 30, text "abc" gives X=66.
                    string suff = o.Name + "_Suffix";

                    foreach (Control co in c.Controls)
                    {
                        if (co.Name == suff)
                            o.Location = new Point(co.Location.X - o.Width - (o.Text.Length < 5 ? 4 : 0), o.Location.Y);
                    }

                }
            }

        }
    }
}
