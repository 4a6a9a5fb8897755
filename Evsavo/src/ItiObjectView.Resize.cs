using System;
using Evsavo.Objects;

namespace Evsavo
{
    internal partial class ItiObjectView
    {
        /// <summary>
        /// The handle being dragged (resizeNone to move, resizeRotate to turn), and the handle as
        /// grabbed on screen before the object's turn is taken off.
        /// </summary>
        public ItiEnumResize m_itiResizeState = ItiEnumResize.none;
        private ItiEnumResize m_itiRealResizePos = ItiEnumResize.resizeNone;

        /// <summary>
        /// The kind of shape the shape tool creates.
        /// </summary>
        public ItiKindShape CreatingShape = ItiKindShape.line;
    }
}
