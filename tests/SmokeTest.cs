using System.Windows.Forms;
using Xunit;

namespace TextToolkit.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void MessageBoxIsAnswered()
        {
            DialogResult r;
            using (var boxes = new ModalWindows(DialogResult.No))
            {
                r = MessageBox.Show("Hello there", "Title", MessageBoxButtons.YesNo);
                Assert.Equal(new[] { "Hello there" }, boxes.Texts);
            }
            Assert.Equal(DialogResult.No, r);
        }
    }
}
