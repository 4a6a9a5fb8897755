using System;
using System.Windows.Forms;
using Evsavo.Extension.ItiCollapsePanel;
using Evsavo.PropSheet;

namespace Evsavo
{
    /// <summary>
    /// The object windows of the left bar: the object list (form_view_objects) and the object
    /// information with the angle (form_view_fixsub). Each is shown only while the page has a
    /// background, as ItiRegistry.AutoValue.ObjectListDialogShowed / FixSubDialogShowed say:
    /// 1 in its panel of the bar, 0 as a window of its own, 2 not at all (the menu item reads
    /// checked below 2).
    /// </summary>
    internal partial class MainFrame
    {
        private const int OBJECT_WINDOW_UNDOCKED = 0;
        private const int OBJECT_WINDOW_DOCKED = 1;
        private const int OBJECT_WINDOW_CLOSED = 2;

        /// <summary>
        /// Places the object windows as the settings say and brings what they show in line with
        /// the page (UpdateToolStrip calls this after every change).
        /// </summary>
        private void UpdateObjectWindows()
        {
            try
            {
                bool bBackground = Document != null && Document.BackgroundImage != null;
                int nList = bBackground ? ItiRegistry.AutoValue.ObjectListDialogShowed : OBJECT_WINDOW_CLOSED;
                int nFixSub = bBackground ? ItiRegistry.AutoValue.FixSubDialogShowed : OBJECT_WINDOW_CLOSED;
                if (form_view_objects == null && nList < OBJECT_WINDOW_CLOSED)
                    form_view_objects = new ItiObjectList();
                if (form_view_fixsub == null && nFixSub < OBJECT_WINDOW_CLOSED)
                    form_view_fixsub = new ItiFixSubTab();
                if (form_view_objects != null)
                    PlaceObjectWindow(form_view_objects, form_view_objects.panelContent, m_prpObjListCollapsePanel, nList);
                if (form_view_fixsub != null)
                    PlaceObjectWindow(form_view_fixsub, form_view_fixsub.panelContent, m_prpFixSubCollapsePanel, nFixSub);
                // The bar shares its height among the panels shown when its size changes, not
                // when one of them (the property panel too) is shown or hidden: then its size is
                // changed and put back.
                int nShown = (m_prpPanelCollapsePanel.Visible ? 1 : 0) | (m_prpObjListCollapsePanel.Visible ? 2 : 0) | (m_prpFixSubCollapsePanel.Visible ? 4 : 0);
                if (nShown != m_nObjectPanelsShown)
                {
                    m_nObjectPanelsShown = nShown;
                    System.Drawing.Size size = m_prpPanelBar.Size;
                    m_prpPanelBar.Size = new System.Drawing.Size(size.Width, size.Height - 1);
                    m_prpPanelBar.Size = size;
                }
                if (form_view_objects != null && nList < OBJECT_WINDOW_CLOSED)
                    form_view_objects.Sync();
                if (form_view_fixsub != null && nFixSub < OBJECT_WINDOW_CLOSED)
                    form_view_fixsub.Sync();
                if (form_view_text_object != null)
                    form_view_text_object.Sync();
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }

        /// <summary>Which panels of the left bar were shown when it was last laid out.</summary>
        private int m_nObjectPanelsShown;

        /// <summary>
        /// Puts an object window's content into its panel (docked), into its own window
        /// (undocked) or hides both.
        /// </summary>
        private void PlaceObjectWindow(Form form, Panel content, ItiCollapsiblePanel panel, int nState)
        {
            if (nState == OBJECT_WINDOW_DOCKED)
            {
                form.Hide();
                if (content.Parent != panel.panelContent)
                {
                    content.Dock = DockStyle.Fill;
                    panel.panelContent.Controls.Add(content);
                }
                panel.Visible = true;
            }
            else if (nState == OBJECT_WINDOW_UNDOCKED)
            {
                panel.Visible = false;
                if (content.Parent != form)
                    form.Controls.Add(content);
                if (!form.Visible)
                    form.Show(this);
            }
            else
            {
                panel.Visible = false;
                form.Hide();
            }
        }
    }
}
