/*
 * Horizontal alignment choices for text: none, left, centre, right and justify.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    public enum ItiTextAlignment
    {
        none,
        left,
        centre,
        right,
        justify,
    }
}
