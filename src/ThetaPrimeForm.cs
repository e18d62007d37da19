/*
 * Hosts the main window: it places an OpenGL control between the tool and status strips and drives
 * loading and drawing from a 10 ms timer. Drag-and-drop and the toolbar buttons only record
 * pending changes in change_film, file_index_change and film_count_change. Each tick applies them
 * through film.LoadFilms and shader.LoadTexture, then zeroes them. Each tick also advances the
 * view by the elapsed time and redraws only when films changed, the render parameters differ from
 * the last ones, or the control was resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using ThetaPrime.Properties;
using ThetaPrime.View;

namespace ThetaPrime
{
    public partial class ThetaPrimeForm : Form
    {
        private FormState form_state;

        public ThetaPrimeForm()
        {
            InitializeComponent();
            form_state = new FormState(this, Properties.Settings.Default);
        }

        private GLControl glCtrl;
        private PrimeFilm film;
        private PrimeShader shader;
        private Size prev_size;
        private SyncTimer timer;
        private ElapsedWatch watch;
        private ViewController view;
        private RendParam prev_param = RendParam.Default;
        private bool change_film;
        /// <summary>
        /// Pending requests collected by the event handlers between ticks; timer_Tick applies them
        /// and then resets them.
        /// </summary>
        private int file_index_change, film_count_change;

        private void ThetaPrimeForm_Load(object sender, EventArgs e)
        {
            // OpenGL コントロールを作って追加。
            glCtrl = new GLControl();
            glCtrl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            glCtrl.Top = toolStrip.Bottom;
            glCtrl.Left = 0;
            glCtrl.Width = toolStrip.Width;
            glCtrl.Height = statusStrip.Top - glCtrl.Top;
            glCtrl.VSync = false; //カクつくので
            Controls.Add(glCtrl);

            // プリズム装置フィルムビューアーを作成。
            shader = new PrimeShader();
            shader.BuildProgram();
            //MakeCurrent() がコールされている必要あり。

            view = new ViewController(glCtrl);
            // prev_param starts as RendParam.Default, so the view begins from the same parameters
            // that the first comparison in timer_Tick uses.
            view.Reset(prev_param);

            film = new PrimeFilm();
            // Starts with an empty file list, and setting change_film makes the first tick load
            // films and texture.
            film.DropFiles(new string[0]);
            change_film = true;

            // タイマーを作動。
            timer = new SyncTimer();
            timer.Interval = 10;
            timer.Tick += timer_Tick;
            watch = new ElapsedWatch();
            timer.Start();
        }

        private void ThetaPrimeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer.Stop();
            shader.Dispose();
        }

        private void ThetaPrimeForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
        }

        private void ThetaPrimeForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var list = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                film.DropFiles(list);

                change_film = true;
                // Requests made before the drop are discarded so that they are not applied to the
                // new file list.
                file_index_change = 0;
                film_count_change = 0;
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Steps back by one page of FilmCount files; with FilmCount 3 and two clicks before
            // the next tick, the pending change is -6.
            file_index_change -= film.FilmCount;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            file_index_change += film.FilmCount;
        }

        private void btnIncr_Click(object sender, EventArgs e)
        {
            film_count_change++;
        }

        private void btnDecr_Click(object sender, EventArgs e)
        {
            film_count_change--;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopped for the length of the tick and restarted at the end, so the 10 ms interval
            // counts from the end of each tick's work, including a slow film load.
            timer.Stop();
            bool draw = false;

            if (change_film || file_index_change != 0 || film_count_change != 0)
            {
                Cursor = Cursors.WaitCursor;
                // Applies all accumulated requests at once; with FileIndex 4, FilmCount 2 and two
                // Next clicks, this calls LoadFilms(8, 2).
                film.LoadFilms(film.FileIndex + file_index_change, film.FilmCount + film_count_change);
                shader.LoadTexture(film.Film, film.FilmCount);
                draw = true;
                change_film = false;
                file_index_change = 0;
                film_count_change = 0;
                btnPrev.Enabled = film.FileIndex > 0;
                // Next stays enabled while files remain past the shown page; FileIndex 8,
                // FilmCount 2 and FileCount 10 disable it.
                btnNext.Enabled = film.FileIndex + film.FilmCount < film.FileCount;
                // Increase is capped by both the file count and PrimeFilm.MaxFilmCount, while
                // Decrease keeps at least one film.
                btnIncr.Enabled = film.FilmCount < Math.Min(film.FileCount, PrimeFilm.MaxFilmCount);
                btnDecr.Enabled = film.FilmCount >= 2;
                Cursor = Cursors.Default;
            }

            // ビューアーをリフレッシュ。
            double delta = 0.001 * watch.Elapsed;
            view.OnTimer(delta);

            // ビューアーのレンダリングパラメーターを保持。
            RendParam param = view.RendParam;

            // ビューアーのレンダリングパラメーターが変わっていたら再描画。
            if (!prev_param.Equals(param))
            {
                prev_param = param;
                draw = true;
            }

            // ウィンドウのサイズが変わったら再描画。
            if (prev_size != glCtrl.Size)
            {
                prev_size = glCtrl.Size;
                draw = true;
            }

            // glRender をコール。
            if (draw) glRender(param);

            // タイマーを再始動。
            timer.Start();
        }

        public void glRender(RendParam param)
        {
            // 現在のウィンドウをアクティブ状態に。
            glCtrl.MakeCurrent();

            // 再描画。
            GL.Enable(EnableCap.CullFace);
            // Only triangles wound clockwise on screen are drawn, and counterclockwise ones are
            // culled as back faces.
            GL.CullFace(CullFaceMode.Back);
            GL.FrontFace(FrontFaceDirection.Cw);
            GL.Clear(ClearBufferMask.ColorBufferBit);
            // The control's current size is passed on every draw, which is why a resize alone
            // triggers a redraw in timer_Tick.
            shader.Render(glCtrl.Size, param);

            // バック バッファをフロント バッファに転送して画面を更新。
            glCtrl.SwapBuffers();
        }
    }
}
