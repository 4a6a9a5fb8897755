/*
 * Checks the state the main window starts in: one tab holding one document that is new and empty,
 * unmodified, and shown by its view, with nothing written to the test log.
 */
using Xunit;

namespace Evsavo.Tests
{
    public class StartJobTests
    {
        [Fact]
        public void TheMainWindowStartsWithOneNewEmptyDocument()
        {
            MainFrame frame = TestApp.Start();
            try
            {
                Assert.True(frame.Visible);
                Assert.True(frame.Enabled);
                Assert.Single(frame.tabControl.TabPages);
                Assert.Equal(1, frame._iti6document.DocumentCount);
                Assert.NotNull(frame.Document);
                Assert.NotNull(frame.View);
                Assert.Same(frame.Document, frame.View.Document);
                Assert.Empty(frame.Document.m_listObjects);
                Assert.False(frame._iti6document.IsModified);
                Assert.Equal("", TestApp.Log());
            }
            finally
            {
                // The close sits in finally, so a failed assertion still closes the window before
                // the next test starts its own.
                TestApp.Close(frame);
            }
        }
    }
}
