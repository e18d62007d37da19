/*
 * Filters a drop of paths down to existing image files in ordinal path order, then on request
 * composes one tall bitmap of FilmCount stacked 2048×1024 films, each stretched from the file at
 * FileIndex plus its slot. DropFiles only stores the list and resets the index, so LoadFilms must
 * follow before Film changes; with no files it draws one generated placeholder film instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ThetaPrime
{
    // ドロップされた画像ファイルの一覧と、並べて表示するフィルム。
    class PrimeFilm
    {
        public const int MaxFilmCount = 4;

        private const int FilmWidth = 2048;
        private const int FilmHeight = 1024;
        /// <summary>
        /// Matched with OrdinalIgnoreCase, so "b.PNG" counts as an image.
        /// </summary>
        private static readonly string[] Extensions = { ".jpg", ".jpeg", ".png", ".bmp" };

        private string[] files = new string[0];

        /// <summary>
        /// FilmCount films stacked top to bottom, film k showing file FileIndex + k.
        /// </summary>
        public Bitmap Film { get; private set; }
        public int FilmCount { get; private set; }
        public int FileIndex { get; private set; }
        public int FileCount { get { return files.Length; } }

        /// <summary>
        /// Keeps the image files of the drop, in ordinal order. It loads nothing.
        /// </summary>
        public void DropFiles(string[] paths)
        {
            // File.Exists is false for directories, so a folder named like an image is skipped;
            // ordinal order over the full paths keeps a.jpg, b.PNG, c.bmp in that order.
            files = paths
                .Where(path => File.Exists(path) && Extensions.Contains(Path.GetExtension(path), StringComparer.OrdinalIgnoreCase))
                .OrderBy(path => path, StringComparer.Ordinal)
                .ToArray();
            FileIndex = 0;
        }

        /// <summary>
        /// Keeps the count within 1..min(FileCount, MaxFilmCount) and the index so that every
        /// panel shows a file, then draws the films.
        /// </summary>
        public void LoadFilms(int fileIndex, int filmCount)
        {
            // With 3 files and a request for 5 this gives min(5, min(3, 4)) = 3; with no files it
            // gives 1, the placeholder.
            FilmCount = Math.Max(1, Math.Min(filmCount, Math.Min(FileCount, MaxFilmCount)));
            // With 3 files and 2 films an index of 2 becomes min(2, 1) = 1, so the last panel
            // still has a file; with no files min gives -1 and Max lifts it to 0.
            FileIndex = Math.Max(0, Math.Min(fileIndex, FileCount - FilmCount));

            var film = new Bitmap(FilmWidth, FilmHeight * FilmCount);
            using (var g = Graphics.FromImage(film))
            {
                for (int k = 0; k < FilmCount; k++)
                {
                    var slot = new Rectangle(0, FilmHeight * k, FilmWidth, FilmHeight);
                    if (FileCount == 0)
                    {
                        DrawPlaceholder(g, slot);
                        continue;
                    }
                    using (var image = Image.FromFile(files[FileIndex + k]))
                        g.DrawImage(image, slot);
                }
            }

            // Film is swapped only after every slot is drawn, so a throw above keeps the previous
            // Film.
            if (Film != null) Film.Dispose();
            Film = film;
        }

        // ファイルがないときのフィルム。色相が経度とともに一周し、下半分は暗い。
        private static void DrawPlaceholder(Graphics g, Rectangle slot)
        {
            int half = slot.Height / 2;
            using (var brush = new SolidBrush(Color.Empty))
            {
                for (int x = 0; x < slot.Width; x++)
                {
                    // Integer division keeps the hue in 0..359, e.g. x = 1024 of 2048 gives 180.
                    int hue = 360 * x / slot.Width;
                    brush.Color = ColorUtil.FromHSV(hue, 1, 1);
                    g.FillRectangle(brush, x, slot.Top, 1, half);
                    brush.Color = ColorUtil.FromHSV(hue, 1, 0.5);
                    g.FillRectangle(brush, x, slot.Top + half, 1, slot.Height - half);
                }
            }
        }
    }
}
