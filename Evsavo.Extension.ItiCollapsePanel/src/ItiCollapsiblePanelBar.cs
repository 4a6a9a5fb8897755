/*
 * Stacks collapsible panels vertically inside a Panel and shares its height among them. Each panel
 * added as a child control joins two parallel lists: panels, which fixes screen order with the
 * highest index at the top, and resizeLevel, which sets the order in which height is handed out. A
 * panel state change runs UpdatePositions for that panel, and a resize of the bar runs
 * OnSizeChanged. Both recompute child heights and end with ResetPosition, which places the panels.
 * BeginInit and EndInit decide whether new panels are appended to the lists or put at their front.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Evsavo.Extension.ItiCollapsePanel
{
    /// <summary>
    ///   Container that stacks collapsible panels and distributes its height among them.
    /// </summary>
    public class ItiCollapsiblePanelBar : Panel, ISupportInitialize
    {
        /// <summary>
        /// Set between BeginInit and EndInit; OnControlAdded reads it to choose between appending
        /// and inserting at index 0.
        /// </summary>
        private Boolean initialising;
        private ItiCollapsiblePanelCollection panels = new ItiCollapsiblePanelCollection();
        /// <summary>
        /// Vertical gap counted below each visible panel and used in the top offset.
        /// </summary>
        private int border = 8;
        /// <summary>
        /// Horizontal inset on both sides of every panel.
        /// </summary>
        private int spacing = 8;
        /// <summary>
        /// Resize priority order; it holds the same panels as the panels list because
        /// OnControlAdded and OnControlRemoved keep the two in step, so OnSizeChanged can index
        /// both with one counter.
        /// </summary>
        private List<ItiCollapsiblePanel> resizeLevel = new List<ItiCollapsiblePanel>();
        /// <summary>
        /// Size at the last resize pass; OnSizeChanged compares against it to skip unchanged sizes
        /// and to tell shrinking from growing.
        /// </summary>
        private Size prevSize = new Size();
        public ItiCollapsiblePanelBar()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            BackColor = Color.CornflowerBlue;
        }

        private void InitializeComponent()
        {
        }

        #region Properties

        /// <summary>
        /// Hidden from the property grid; the collection is filled by OnControlAdded.
        /// </summary>
        [Browsable(false)]
        public ItiCollapsiblePanelCollection CollapsiblePanelCollection
        {
            get { return panels; }
        }

        public int Border
        {
            get { return border; }
            set
            {
                border = value;
                // Relays out from the top panel, index Count - 1; with no panels the index is -1
                // and UpdatePositions falls back to OnSizeChanged(null).
                UpdatePositions(panels.Count - 1);
            }
        }

        public int Spacing
        {
            get { return spacing; }
            set
            {
                spacing = value;
                UpdatePositions(panels.Count - 1);
            }
        }

        #endregion

        #region Methods
        public void BeginInit()
        {
            initialising = true;
        }

        public void EndInit()
        {
            initialising = false;
        }

        public int GetClientWidth()
        {
            // Matches the width ResetPosition gives each panel, e.g. Width 200, spacing 8 and no
            // scrollbar give 184.
            return Width - 2 * spacing - (VScroll ? SystemInformation.VerticalScrollBarWidth : 0); 
        }

        public void SetChildResizeLevel(ItiCollapsiblePanel child, int level)
        {
            // Rejects levels outside the child control range and children not hosted here;
            // otherwise the child moves to that position in resizeLevel.
            if (level < 0 || level >= Controls.Count)
                return;

            if (Controls.IndexOf(child) < 0)
                return;

            resizeLevel.Remove(child);
            resizeLevel.Insert(level, child);

        }
        #endregion
        #region Update

        private void UpdatePositions(int index)
        {
            // Works on a copy so hidden panels can be dropped for this pass without changing the
            // stored priority.
            List<ItiCollapsiblePanel> resizePriority = new List<ItiCollapsiblePanel>();
            resizePriority.AddRange(resizeLevel);

            ItiCollapsiblePanel panel = (index < 0 || panels.Count <= index) ? null : panels.Item(index);

            if (panel != null && panel.Visible)
            {
                // Budget for open panels: collapsed panels add their height plus border,
                // default-state panels add their maximum height, hidden panels are dropped from
                // the working list, and other states add nothing.
                int usedHeight = 0;
                for (int i = 0; i < panels.Count; i++)
                {
                    if (!panels.Item(i).Visible)
                        resizePriority.Remove(panels.Item(i));
                    else if (panels.Item(i).PanelState == PanelState.Collapsed)
                        usedHeight += panels.Item(i).Height + border;
                    else if (panels.Item(i).PanelState == PanelState.Default)
                    {
                        usedHeight += panels.Item(i).MaximumSize.Height;
                    }
                }

                // Capped at the bar height, e.g. Height 300 and a sum of 438 give 300.
                usedHeight = Math.Min(Height, usedHeight);

                // When the changed panel is collapsed, the freed room is first handed out from
                // lowest priority upward, each open panel growing to the budget minus the other
                // visible panels and borders, but no higher than its maximum height.
                if (panel.PanelState == PanelState.Collapsed)
                {
                    //expand all
                    for (int i = resizePriority.Count - 1; i >= 0; i--)
                    {
                        if ((resizePriority[i].Visible) && resizePriority[i].PanelState != PanelState.Collapsed)
                        {
                            int maxHeight = usedHeight;
                            for (int j = 0; j < resizePriority.Count; j++)
                            {
                                if (j != i && resizePriority[j].Visible)
                                    maxHeight -= resizePriority[j].Height + border;
                            }
                            resizePriority[i].Size = new Size(resizePriority[i].Size.Width, Math.Min(maxHeight, resizePriority[i].MaximumSize.Height));
                        }
                    }
                }
                // Then, in priority order, each open panel takes what the others leave, floored at
                // its minimum; e.g. budget 300, a panel of 30 and another of 100 leave 300 - 38 -
                // 108 = 154.
                for (int i = 0; i < resizePriority.Count; i++)
                {
                    if (resizePriority[i].PanelState != PanelState.Collapsed)
                    {
                        int maxHeight = usedHeight;
                        for (int j = resizePriority.Count - 1; j >= 0; j--)
                        {
                            if (j != i && resizePriority[j].Visible)
                                maxHeight -= resizePriority[j].Height + border;
                        }
                        resizePriority[i].Size = new Size(resizePriority[i].Size.Width, Math.Max(maxHeight, resizePriority[i].MinimumSize.Height));
                    }
                }
            }
            else
                OnSizeChanged(null);
            ResetPosition();
        }


        private void ResetPosition()
        {
            // Lays out from the highest index down, so that panel sits at border + 3 and each
            // lower index goes below the next; a hidden panel passes its Top on to the panel below
            // it, taking no space.
            for (int i = panels.Count - 1; i >= 0; i--)
            {
                if (i == (panels.Count - 1))
                    panels.Item(i).Top = border + 3;
                else if (panels.Item(i + 1).Visible)
                    panels.Item(i).Top = panels.Item(i + 1).Bottom + border;
                else
                    panels.Item(i).Top = panels.Item(i + 1).Top;
                panels.Item(i).Left = spacing;
                panels.Item(i).Width = Width - 2 * spacing;
                if (VScroll)
                    panels.Item(i).Width -= SystemInformation.VerticalScrollBarWidth;
            }
        }
        #endregion
        #region Event
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ItiCollapsiblePanel)
            {
                // we don't want controls to be re-anchored
                e.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // After initialisation a new panel goes to index 0, which ResetPosition places
                // lowest on screen and which comes first in resize priority.
                if (initialising)
                {
                    panels.Add((ItiCollapsiblePanel)e.Control);
                    // Lets a state change of this panel run UpdatePositions for its index.
                    panels.Item(panels.Count - 1).PanelStateChanged += panel_StateChanged;
                    resizeLevel.Add((ItiCollapsiblePanel)e.Control);
                }
                else
                {
                    panels.Insert(0, (ItiCollapsiblePanel)e.Control);
                    panels.Item(0).PanelStateChanged += panel_StateChanged;
                    resizeLevel.Insert(0, (ItiCollapsiblePanel)e.Control);
                }
                UpdatePositions(panels.Count - 1);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is ItiCollapsiblePanel)
            {
                int index = panels.IndexOf((ItiCollapsiblePanel)e.Control);
                if (-1 != index)
                {
                    panels.Remove(index);
                    resizeLevel.Remove((ItiCollapsiblePanel)e.Control);
                    UpdatePositions(panels.Count - 1);
                }
            }
        }

        private void panel_StateChanged(object sender, PanelEventArgs e)
        {
            // Events from panels no longer in the collection are ignored.
            int index = panels.IndexOf(e.CollapsiblePanel);
            if (-1 != index)
            {
                UpdatePositions(index);
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // A null argument marks the internal call from UpdatePositions: no base event is
            // raised and the pass runs even if the size is unchanged.
            if (e != null)
                base.OnSizeChanged(e);
            if ((e != null) && prevSize == Size)
                return;
            int usedHeight = 0;
            for (int i = 0; i < panels.Count; i++)
            {
                if (resizeLevel[i].Visible)
                    usedHeight += resizeLevel[i].Height + border;
            }
            usedHeight -= prevSize.Height - Height;
            // True when the bar got shorter.
            bool expandAll = (prevSize.Height > Height);
            // Stored before redistributing so a later event with the same size returns early.
            prevSize = Size;
            if (expandAll)
            {
                // Shrinking: in priority order each open visible panel takes the bar height minus
                // the other visible panels and borders, floored at its minimum height.
                for (int i = 0; i < panels.Count; i++)
                {
                    if (resizeLevel[i].Visible && resizeLevel[i].PanelState != PanelState.Collapsed)
                    {
                        int maxHeight = Height;
                        for (int j = panels.Count - 1; j >= 0; j--)
                        {
                            if (j != i && resizeLevel[j].Visible)
                                maxHeight -= resizeLevel[j].Height + border;
                        }
                        resizeLevel[i].Size = new Size(resizeLevel[i].Size.Width, Math.Max(maxHeight, resizeLevel[i].MinimumSize.Height));
                    }
                }
            }
            else
            {
                // Growing or first pass: from lowest priority upward each open visible panel takes
                // the same remainder, capped at its maximum; e.g. Height 300, one other visible
                // panel of 30 and border 8 give 262.
                for (int i = panels.Count - 1; i >= 0; i--)
                {
                    if (resizeLevel[i].Visible && resizeLevel[i].PanelState != PanelState.Collapsed)
                    {
                        int maxHeight = Height;
                        for (int j = 0; j < panels.Count; j++)
                        {
                            if (j != i && resizeLevel[j].Visible)
                                maxHeight -= resizeLevel[j].Height + border;
                        }
                        resizeLevel[i].Size = new Size(resizeLevel[i].Size.Width, Math.Min(maxHeight, resizeLevel[i].MaximumSize.Height));
                    }
                }
            }
            // Positions are recomputed after every height change so Top values follow the new
            // Bottoms.
            ResetPosition();
        }

        #endregion
    }
}
