using System;
using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// What every property sheet offers the property panel: the object type it edits, the control
    /// that is put into the panel, and loading the selection's values into it.
    /// </summary>
    public partial interface InterfaceObjectProperty
    {
        /// <summary>The drawing object type (its GetPropertyType()) that this sheet edits.</summary>
        Type GetOwnerItiDrawObjectType();

        /// <summary>The control the panel shows; the sheet's form itself stays hidden.</summary>
        Control PropertyContainer { get; }

        /// <summary>Reloads the controls from the selected objects.</summary>
        void RestoreProperties();

        /// <summary>Enables or disables the controls for the current selection.</summary>
        void UpdateControls();

        /// <summary>True while the sheet writes its controls, so their handlers do nothing.</summary>
        bool IsLoading { get; set; }
    }
}
