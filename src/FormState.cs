using System.Windows.Forms;
using ThetaPrime.Properties;

namespace ThetaPrime
{
    // ウィンドウの大きさ、位置、状態を設定に保存し、次の起動で元に戻す。
    class FormState
    {
        private Form form;
        private Settings settings;

        /// <summary>
        /// Applies the saved size, place and state. A window closed minimized comes back normal.
        /// </summary>
        public FormState(Form form, Settings settings)
        {
            this.form = form;
            this.settings = settings;
            form.StartPosition = FormStartPosition.Manual;
            form.Size = settings.FormSize;
            form.Location = settings.FormLocation;
            form.WindowState = settings.FormState == FormWindowState.Minimized ? FormWindowState.Normal : settings.FormState;
            form.FormClosing += Form_FormClosing;
        }

        /// <summary>
        /// Stores the bounds of the normal window, also while maximized or minimized.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            settings.FormState = form.WindowState;
            settings.FormSize = bounds.Size;
            settings.FormLocation = bounds.Location;
            settings.Save();
        }
    }
}
