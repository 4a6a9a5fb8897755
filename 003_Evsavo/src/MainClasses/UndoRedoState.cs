using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.MainClasses
{
    public enum UndoRedoState
    {
        Create,
        Delete,
        Change,
        Group,
        AllState,
    }
}
