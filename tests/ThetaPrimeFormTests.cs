/*
 * Runs the whole ThetaPrimeForm through Ui: startup with the placeholder film, how a dropped film
 * maps to screen pixels under each RendParam value, the paging and panel-count buttons over a
 * mixed drop, and restoring the window from Settings. Private fields are read by reflection, drops
 * and clicks are followed by a pump so the form can reload the film, and rendered pixels are read
 * back from the screen.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using OpenTK;
using Xunit;
using ThetaPrime.Properties;

namespace ThetaPrime.Tests
{
    public class ThetaPrimeFormTests
    {
        [Fact]
        public void StartsAndDrawsThePlaceholderFilm()
        {
            using (var form = Ui.Start())
            {
                Assert.NotNull(Ui.Get<GLControl>(form, "glCtrl"));
                var film = Ui.Get<PrimeFilm>(form, "film");
                Assert.Equal(new Size(2048, 1024), film.Film.Size);
                Assert.False(Ui.Get<bool>(form, "change_film"));
                // The placeholder's hue goes round with the longitude, its lower half darker.
                Assert.NotEqual(film.Film.GetPixel(0, 256), film.Film.GetPixel(1024, 256));
                Assert.True(film.Film.GetPixel(0, 768).GetBrightness() < film.Film.GetPixel(0, 256).GetBrightness());
                form.Close();
            }
        }

        [Fact]
        public void ShowsTheFilmsRoundTheViewer()
        {
            // Red counts the film's columns and green its rows, so a pixel tells where it looks.
            var dir = TempDir();
            // Two 256×256 images that differ only in blue, 0 or 255, so blue tells which film a
            // panel shows.
            for (int k = 0; k < 2; k++)
            {
                using (var image = new Bitmap(256, 256))
                {
                    for (int x = 0; x < 256; x++)
                        for (int y = 0; y < 256; y++)
                            image.SetPixel(x, y, Color.FromArgb(x, y, 255 * k));
                    image.Save(Path.Combine(dir, "film" + k + ".png"), ImageFormat.Png);
                }
            }

            using (var form = Ui.Start())
            {
                Drop(form, Path.Combine(dir, "film0.png"), Path.Combine(dir, "film1.png"));
                var size = Ui.Get<GLControl>(form, "glCtrl").Size;
                // half stays one pixel inside the edge so the sample lands in the view.
                int cx = size.Width / 2, cy = size.Height / 2, half = size.Height / 2 - 1;

                // The default looks at longitude 0 on the horizon, 90 degrees from top to bottom.
                var param = RendParam.Default;
                // Each column of the 256-wide image is 360/256 = 1.40625 degrees of longitude and
                // each row 180/256 degrees of latitude, with the horizon at row 128.
                AssertSees(form, param, cx, cy, 128, 128);
                // Half the 90-degree aperture is 45 degrees, 45 / (180/256) = 64 rows: up to row
                // 64, down to row 192.
                AssertSees(form, param, cx, cy - half, 128, 64);
                AssertSees(form, param, cx, cy + half, 128, 192);
                // Sideways the same scale holds: 45 degrees is 32 columns, so 160 to the right and
                // 96 to the left.
                AssertSees(form, param, cx + half, cy, 160, 128);
                AssertSees(form, param, cx - half, cy, 96, 128);

                param.ZRotation = (float)(Math.PI / 2);
                // A quarter turn moves the centre by 64 columns, to 64.
                AssertSees(form, param, cx, cy, 64, 128);
                param = RendParam.Default;
                param.XRotation = (float)(Math.PI / 4);
                AssertSees(form, param, cx, cy, 128, 64);
                param = RendParam.Default;
                param.Aperture = (float)(Math.PI * 2 / 3);
                // A 120-degree aperture puts the top edge 60 degrees up: 128 − 85.3 ≈ 43.
                AssertSees(form, param, cx, cy - half, 128, 43);
                param = RendParam.Default;
                param.Magnify = 2;
                // Magnify 2 at 90 degrees leaves row 93 at the top edge, about 24.6 degrees up, a
                // little more than the 22.5 a linear scale would give.
                AssertSees(form, param, cx, cy - half, 128, 93);
                // At 180 degrees, halfway up lies 53 degrees up when stereographic, 74 at warp 0.3.
                param.Magnify = 1;
                param.Aperture = (float)Math.PI;
                param.Warp = 1;
                // 53 degrees up is 128 − 75.4 ≈ 52, and 74 degrees at warp 0.3 below is 128 −
                // 105.2 ≈ 23.
                AssertSees(form, param, cx, cy - half / 2, 128, 52);
                param.Warp = 0.3f;
                AssertSees(form, param, cx, cy - half / 2, 128, 23);

                // Two panels side by side, each with its own film seen from the same place.
                Click(form, "btnIncr");
                // The left panel, centred at a quarter of the width, shows film0 with blue 0; the
                // right one shows film1 with blue 255, at the same centre point 128,128.
                Assert.Equal(0, See(form, RendParam.Default, size.Width / 4, cy).B);
                Assert.Equal(255, See(form, RendParam.Default, size.Width * 3 / 4, cy).B);
                AssertSees(form, RendParam.Default, size.Width * 3 / 4, cy, 128, 128);
                form.Close();
            }
        }

        [Fact]
        public void PagesThroughTheDroppedImages()
        {
            var dir = TempDir();
            string a = Save(dir, "a.jpg", Color.Red, ImageFormat.Jpeg);
            string b = Save(dir, "b.PNG", Color.Lime, ImageFormat.Png);
            string c = Save(dir, "c.bmp", Color.Blue, ImageFormat.Bmp);
            string text = Path.Combine(dir, "notes.txt");
            File.WriteAllText(text, "not an image");
            // A directory whose name ends in .png, which the drop must skip.
            string folder = Directory.CreateDirectory(Path.Combine(dir, "d.png")).FullName;

            using (var form = Ui.Start())
            {
                var film = Ui.Get<PrimeFilm>(form, "film");
                // Shuffled order with a text file and the folder mixed in; the three images come
                // back sorted a, b, c.
                Drop(form, c, text, a, folder, b);
                Assert.Equal(3, film.FileCount);
                // Flags are Prev, Next, Incr, Decr: one panel at index 0 can only go forward or
                // widen.
                AssertShows(form, film, false, true, true, false, Color.Red);
                Click(form, "btnIncr");
                AssertShows(form, film, false, true, true, true, Color.Red, Color.Lime);
                // Paging by two from the first stops at the last pair, and back at the first.
                Click(form, "btnNext");
                AssertShows(form, film, true, false, true, true, Color.Lime, Color.Blue);
                Click(form, "btnPrev");
                AssertShows(form, film, false, true, true, true, Color.Red, Color.Lime);
                Click(form, "btnIncr", "btnIncr");
                // Three panels is the most three files allow, so Incr is disabled and the second
                // click adds nothing.
                AssertShows(form, film, false, false, false, true, Color.Red, Color.Lime, Color.Blue);
                Click(form, "btnDecr", "btnDecr", "btnDecr");
                // Three Decr clicks from three panels stop at one, with Decr disabled.
                AssertShows(form, film, false, true, true, false, Color.Red);
                form.Close();
            }
        }

        [Fact]
        public void ComesBackAsItWasClosed()
        {
            try
            {
                using (var form = Ui.Start())
                {
                    form.Bounds = new Rectangle(40, 30, 700, 520);
                    // Lets the form handle the move and resize before Close stores them.
                    Ui.Pump(200);
                    form.Close();
                }
                // Reload re-reads the saved settings, so the next form gets what Close saved.
                Settings.Default.Reload();
                using (var form = new ThetaPrimeForm())
                {
                    Assert.Equal(new Rectangle(40, 30, 700, 520), form.Bounds);
                    Assert.Equal(FormWindowState.Normal, form.WindowState);
                }
                // A window closed maximized comes back so, one closed minimized comes back normal.
                Settings.Default.FormState = FormWindowState.Maximized;
                using (var form = new ThetaPrimeForm()) Assert.Equal(FormWindowState.Maximized, form.WindowState);
                Settings.Default.FormState = FormWindowState.Minimized;
                using (var form = new ThetaPrimeForm()) Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
            finally
            {
                // Reset puts the settings back to their defaults so other tests start from them.
                Settings.Default.Reset();
            }
        }

        static string TempDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        static string Save(string dir, string name, Color color, ImageFormat format)
        {
            string path = Path.Combine(dir, name);
            using (var image = new Bitmap(64, 32))
            {
                using (var g = Graphics.FromImage(image)) g.Clear(color);
                image.Save(path, format);
            }
            return path;
        }

        static void Drop(Form form, params string[] paths)
        {
            var data = new DataObject(DataFormats.FileDrop, paths);
            // Raises OnDragDrop directly with a FileDrop data object, then pumps so the form can
            // load the new film.
            Ui.Raise(form, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            Ui.Pump(500);
        }

        static void Click(Form form, params string[] buttons)
        {
            foreach (var button in buttons) Ui.Get<ToolStripButton>(form, button).PerformClick();
            Ui.Pump(500);
        }

        static void AssertShows(Form form, PrimeFilm film, bool prev, bool next, bool incr, bool decr, params Color[] colors)
        {
            Assert.Equal(new[] { prev, next, incr, decr }, new[] {
                Ui.Get<ToolStripButton>(form, "btnPrev").Enabled, Ui.Get<ToolStripButton>(form, "btnNext").Enabled,
                Ui.Get<ToolStripButton>(form, "btnIncr").Enabled, Ui.Get<ToolStripButton>(form, "btnDecr").Enabled });
            // Each panel is one 1024-row slot, so the height tells the panel count.
            Assert.Equal(1024 * colors.Length, film.Film.Height);
            for (int k = 0; k < colors.Length; k++)
            {
                // The middle of slot k; the channel differences may sum to 16 to allow for JPEG
                // loss.
                var pixel = film.Film.GetPixel(1024, 1024 * k + 512);
                Assert.InRange(Math.Abs(pixel.R - colors[k].R) + Math.Abs(pixel.G - colors[k].G) + Math.Abs(pixel.B - colors[k].B), 0, 16);
            }
        }

        // Draws with the form's own glRender and reads the pixel back from the screen.
        static Color See(ThetaPrimeForm form, RendParam param, int x, int y)
        {
            form.glRender(param);
            using (var pixel = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(pixel))
                    g.CopyFromScreen(Ui.Get<GLControl>(form, "glCtrl").PointToScreen(new Point(x, y)), Point.Empty, pixel.Size);
                return pixel.GetPixel(0, 0);
            }
        }

        static void AssertSees(ThetaPrimeForm form, RendParam param, int x, int y, int column, int row)
        {
            var pixel = See(form, param, x, y);
            // ±3 leaves room for linear filtering and the stretch from 256 to 2048 pixels.
            Assert.InRange(pixel.R, column - 3, column + 3);
            Assert.InRange(pixel.G, row - 3, row + 3);
        }
    }
}
