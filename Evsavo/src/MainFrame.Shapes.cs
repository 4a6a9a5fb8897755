/*
 * Maps a clicked shape item of the Object menu to a shape kind, makes it the kind the view creates
 * next, and records it as an integer in the registry's auto values.
 */
using System;
using System.Windows.Forms;
using Evsavo.Objects;

namespace Evsavo
{
    internal partial class MainFrame
    {
        /// <summary>
        /// For a shape item of the Object menu: the kind the shape tool creates. False for the
        /// other items.
        /// </summary>
        private bool SetCreatingShape(object sender)
        {
            // Every matching branch assigns kind, and unmatched senders return before it is read.
            ItiKindShape kind;
            // Items are matched by reference identity, so any other sender leaves both the view
            // and the registry unchanged.
            if (sender == menuObjectShapeNewLine)
                kind = ItiKindShape.line;
            else if (sender == menuObjectShapeRect)
                kind = ItiKindShape.rectangle;
            else if (sender == menuObjectShapeRound)
                kind = ItiKindShape.ellipse;
            else if (sender == menuObjectShapeRoundRect)
                kind = ItiKindShape.roundedrectangle;
            else if (sender == menuObjectShapeStar)
                kind = ItiKindShape.star;
            else if (sender == menuObjectShapeDiamond)
                kind = ItiKindShape.diamond;
            else if (sender == menuObjectShapeHeart)
                kind = ItiKindShape.heart;
            else if (sender == menuObjectShapeCheck1)
                kind = ItiKindShape.check1;
            else if (sender == menuObjectShapeCheck2)
                kind = ItiKindShape.check2;
            else
                return false;
            View.CreatingShape = kind;
            // The enum is stored as its integer value, not its name.
            ItiRegistry.AutoValue.ItiShapeNType = (int)kind;
            // True means the sender was one of the nine shape items and both settings were
            // applied.
            return true;
        }
    }
}
