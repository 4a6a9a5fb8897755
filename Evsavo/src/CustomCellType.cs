/*
 * A Spread cell type that edits text through one multiline, non-wrapping EditCellControl. The
 * control is built in the constructor, or later on the first editor request, and every request
 * returns it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace Evsavo
{
	[ Serializable() ]
	public class CustomCellType : GeneralCellType, ISerializable
	{
        public EditCellControl editControl;

		public CustomCellType() : base()
		{
            CreateEditControl();
		}
        public void CreateEditControl()
        {
            editControl = new EditCellControl();
            editControl.Multiline = true;
            editControl.WordWrap = false;
            // The control's own EditKeyDown method handles its key presses.
            editControl.KeyDown += new System.Windows.Forms.KeyEventHandler(editControl.EditKeyDown);
        }

		/// <summary>
		/// The deserialization constructor leaves editControl null, so the control is created on
		/// demand.
		/// </summary>
		protected CustomCellType(SerializationInfo info, StreamingContext ctx)
		{
		}

		public override Control GetEditorControl(FarPoint.Win.Spread.Appearance appearance, float zoomFactor)
		{
            // Null after deserialization; the setup repeats CreateEditControl, so keep the two in
            // step.
            if (editControl==null)
            {
                editControl = new EditCellControl();
                editControl.Multiline = true;
                editControl.WordWrap = false;
                editControl.KeyDown += new System.Windows.Forms.KeyEventHandler(editControl.EditKeyDown);
            }

			return editControl;
		}
	}
}
