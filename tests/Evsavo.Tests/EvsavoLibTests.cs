/*
 * Checks two recursive layout helpers on bare Windows Forms controls built in memory.
 * ResetControlFont is handed a root control and must reach every nested control, giving each one
 * Meiryo UI at that control's own size. ResetControlPosition is handed a parent and moves only
 * value controls that have a sibling named after them with _Suffix and carry one exact background
 * colour. It changes only their X position.
 */
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Xunit;

namespace Evsavo.Tests
{
    public class EvsavoLibTests
    {
        #region ResetControlFont

        /// <summary>
        /// Three levels with three sizes and families show that the call recurses through Controls
        /// rather than copying the root's font down, since each control keeps its own size: 12, 7
        /// and 15.5.
        /// </summary>
        [Fact]
        public void ResetControlFont_AsksForMeiryoUiAtEachControlsOwnSize_AllTheWayDown()
        {
            Panel root = new Panel();
            root.Font = new Font("DejaVu Sans", 12F, FontStyle.Bold);
            Panel inner = new Panel();
            inner.Font = new Font("DejaVu Sans", 7F);
            Label leaf = new Label();
            leaf.Font = new Font("DejaVu Serif", 15.5F);
            inner.Controls.Add(leaf);
            root.Controls.Add(inner);

            EvsavoLib.ResetControlFont(root);

            Assert.Equal("Meiryo UI", root.Font.OriginalFontName);
            Assert.Equal(12F, root.Font.Size);
            // Only name and size are carried over: the style goes back to regular.
            Assert.False(root.Font.Bold);
            Assert.Equal("Meiryo UI", inner.Font.OriginalFontName);
            Assert.Equal(7F, inner.Font.Size);
            Assert.Equal("Meiryo UI", leaf.Font.OriginalFontName);
            Assert.Equal(15.5F, leaf.Font.Size);
        }

        [Fact]
        public void ResetControlFont_KeepsAFontOnlyWhenItsResolvedNameIsMeiryoUi()
        {
            Font meiryo = new Font("Meiryo UI", 9F);
            Label label = new Label();
            label.Font = meiryo;

            EvsavoLib.ResetControlFont(label);

            // The test compares Font.Name, the family the system resolved. Where Meiryo UI is
            // installed the font is left alone. Mono, without it, resolves another family
            // (DejaVu Sans here), so the name never matches and the font is made anew.
            if (meiryo.Name == "Meiryo UI")
                Assert.Same(meiryo, label.Font);
            else
                Assert.NotSame(meiryo, label.Font);
            // Either way the size survives at 9 points.
            Assert.Equal(9F, label.Font.Size);
        }

        #endregion

        #region ResetControlPosition

        /// <summary>
        /// The one background colour ResetControlPosition looks for before it moves a control.
        /// </summary>
        private static readonly Color s_suffixedBack = Color.FromArgb(240, 240, 240);

        /// <summary>
        /// Every label is 50 px wide, so each expected X is the suffix's X minus 50, and minus 4
        /// more for short text.
        /// </summary>
        private static Label NewLabel(string name, string text, Color back, Point location)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.BackColor = back;
            label.Location = location;
            label.Size = new Size(50, 20);
            return label;
        }

        /// <summary>
        /// Traced: the suffix sits at X 200 and the value is 50 wide, so short text lands at 146
        /// and five or more characters at 150. Y stays 30 although the suffix is at Y 10, so only X
        /// follows the suffix.
        /// </summary>
        [Theory]
        [InlineData("mm", 200 - 50 - 4)]      // text shorter than 5 characters: 4 px gap
        [InlineData("1234", 200 - 50 - 4)]
        [InlineData("12345", 200 - 50)]       // 5 or more: flush against the suffix
        public void ResetControlPosition_PutsTheControlLeftOfItsSuffix(string text, int expectedX)
        {
            Panel parent = new Panel();
            Label value = NewLabel("txtWidth", text, s_suffixedBack, new Point(0, 30));
            parent.Controls.Add(value);
            // Value and suffix are paired by name alone: the value's name plus _Suffix, inside the
            // same parent.
            parent.Controls.Add(NewLabel("txtWidth_Suffix", "mm", Color.White, new Point(200, 10)));

            EvsavoLib.ResetControlPosition(parent);

            Assert.Equal(new Point(expectedX, 30), value.Location);
        }

        /// <summary>
        /// Each control fails one condition: a wrong colour, no suffix, or having children. The
        /// nested label passes all of them and moves to 100 - 50 - 4 = 46, beside its suffix inside
        /// the group.
        /// </summary>
        [Fact]
        public void ResetControlPosition_MovesOnlyChildlessControlsOfThatExactColourThatHaveASuffix()
        {
            Panel parent = new Panel();
            // A system colour is not the literal 240,240,240, even where it has those values.
            Label systemBack = NewLabel("a", "x", SystemColors.Control, new Point(0, 0));
            Label noSuffix = NewLabel("b", "x", s_suffixedBack, new Point(0, 40));
            // A container is searched, never moved itself.
            Panel group = new Panel();
            group.Name = "c";
            group.BackColor = s_suffixedBack;
            group.Location = new Point(0, 80);
            Label nested = NewLabel("d", "x", s_suffixedBack, new Point(0, 5));
            group.Controls.Add(nested);
            group.Controls.Add(NewLabel("d_Suffix", "x", Color.White, new Point(100, 5)));
            parent.Controls.AddRange(new Control[] { systemBack, noSuffix, group,
                NewLabel("a_Suffix", "x", Color.White, new Point(300, 0)),
                NewLabel("c_Suffix", "x", Color.White, new Point(300, 80)) });

            EvsavoLib.ResetControlPosition(parent);

            Assert.Equal(new Point(0, 0), systemBack.Location);
            Assert.Equal(new Point(0, 40), noSuffix.Location);
            Assert.Equal(new Point(0, 80), group.Location);
            Assert.Equal(new Point(100 - 50 - 4, 5), nested.Location);
        }

        #endregion
    }
}
