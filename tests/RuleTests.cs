/*
 * Checks ColorUtil.FromHSV, the HasAllFlags and HasAnyFlags extensions on Keys, and
 * ElapsedWatch.Elapsed.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ThetaPrime.Tests
{
    public class RuleTests
    {
        [Fact]
        public void FromHsvFindsEachSectorAndWrapsTheHue()
        {
            // One hue in the middle of each 60-degree sector; at 15 the rising channel is 15/60 ×
            // 255 = 63.75, rounded to 64, and -45 must give the same colour as 315.
            var hues = new[] { 15, 75, 135, 195, 255, 315, -45 };
            var expected = new[] {
                Color.FromArgb(255, 64, 0), Color.FromArgb(191, 255, 0), Color.FromArgb(0, 255, 64),
                Color.FromArgb(0, 191, 255), Color.FromArgb(64, 0, 255), Color.FromArgb(255, 0, 191),
                Color.FromArgb(255, 0, 191) };
            for (int i = 0; i < hues.Length; i++)
                Assert.Equal(expected[i], ColorUtil.FromHSV(hues[i], 1, 1));
            // With zero saturation the hue has no effect and value 0.4 gives grey 0.4 × 255 = 102.
            Assert.Equal(Color.FromArgb(102, 102, 102), ColorUtil.FromHSV(200, 0, 0.4));
        }

        [Fact]
        public void FlagsAreFoundAllOrAny()
        {
            var keys = Keys.Control | Keys.Shift;
            Assert.True(keys.HasAllFlags(Keys.Control | Keys.Shift));
            Assert.False(keys.HasAllFlags(Keys.Control | Keys.Alt));
            Assert.True(keys.HasAnyFlags(Keys.Alt | Keys.Shift));
            Assert.False(keys.HasAnyFlags(Keys.Alt));
        }

        [Fact]
        public void ElapsedIsNeverLessThanOne()
        {
            var watch = new ElapsedWatch();
            watch.Reset();
            // Checked right after Reset and again at once, when almost no time has passed.
            Assert.True(watch.Elapsed >= 1);
            Assert.True(watch.Elapsed >= 1);
        }
    }
}
