using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    public enum ItiEnumCreateOption
    {
        select,
        createNone,
        createText,
        createRectSet,
        createChecker,
        createShap,
        createImage,
        createTableLinker,
        createLabelTable,
        createRecogRegion,
        changeOriginal,
    }
}
