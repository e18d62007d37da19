using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ThetaPrime
{
    partial class ThetaPrimeForm
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThetaPrimeForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnPrev = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnIncr = new System.Windows.Forms.ToolStripButton();
            this.btnDecr = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.labelLeftDrag = new System.Windows.Forms.ToolStripStatusLabel();
            this.spring1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelRightDrag = new System.Windows.Forms.ToolStripStatusLabel();
            this.spring2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelShift = new System.Windows.Forms.ToolStripStatusLabel();
            this.spring3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelWheel = new System.Windows.Forms.ToolStripStatusLabel();
            this.spring4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelCtrl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrev,
            this.btnNext,
            this.btnIncr,
            this.btnDecr});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(915, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip";
            // 
            // btnPrev
            // 
            this.btnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrev.Image = global::ThetaPrime.Properties.Resources.navigation_180_button;
            this.btnPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(23, 22);
            this.btnPrev.Text = "Prev";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = global::ThetaPrime.Properties.Resources.navigation_000_button;
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 22);
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnIncr
            // 
            this.btnIncr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIncr.Image = global::ThetaPrime.Properties.Resources.navigation_090_white;
            this.btnIncr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIncr.Name = "btnIncr";
            this.btnIncr.Size = new System.Drawing.Size(23, 22);
            this.btnIncr.Text = "Increase";
            this.btnIncr.Click += new System.EventHandler(this.btnIncr_Click);
            // 
            // btnDecr
            // 
            this.btnDecr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDecr.Image = global::ThetaPrime.Properties.Resources.navigation_270_white;
            this.btnDecr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDecr.Name = "btnDecr";
            this.btnDecr.Size = new System.Drawing.Size(23, 22);
            this.btnDecr.Text = "Decrease";
            this.btnDecr.Click += new System.EventHandler(this.btnDecr_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelLeftDrag,
            this.spring1,
            this.labelRightDrag,
            this.spring2,
            this.labelShift,
            this.spring3,
            this.labelWheel,
            this.spring4,
            this.labelCtrl});
            this.statusStrip.Location = new System.Drawing.Point(0, 396);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(915, 28);
            this.statusStrip.TabIndex = 3;
            // 
            // labelLeftDrag
            // 
            this.labelLeftDrag.Image = global::ThetaPrime.Properties.Resources.mouse_select;
            this.labelLeftDrag.Name = "labelLeftDrag";
            this.labelLeftDrag.Size = new System.Drawing.Size(83, 23);
            this.labelLeftDrag.Text = "Rotate";
            // 
            // spring1
            // 
            this.spring1.Name = "spring1";
            this.spring1.Size = new System.Drawing.Size(28, 23);
            this.spring1.Text = "   ";
            // 
            // labelRightDrag
            // 
            this.labelRightDrag.Image = global::ThetaPrime.Properties.Resources.mouse_select_right;
            this.labelRightDrag.Name = "labelRightDrag";
            this.labelRightDrag.Size = new System.Drawing.Size(101, 23);
            this.labelRightDrag.Text = "Aperture";
            // 
            // spring2
            // 
            this.spring2.Name = "spring2";
            this.spring2.Size = new System.Drawing.Size(28, 23);
            this.spring2.Text = "   ";
            // 
            // labelShift
            // 
            this.labelShift.Image = global::ThetaPrime.Properties.Resources.mouse_select_right;
            this.labelShift.Name = "labelShift";
            this.labelShift.Size = new System.Drawing.Size(133, 23);
            this.labelShift.Text = "[Shift] Warp";
            // 
            // spring3
            // 
            this.spring3.Name = "spring3";
            this.spring3.Size = new System.Drawing.Size(28, 23);
            this.spring3.Text = "   ";
            // 
            // labelWheel
            // 
            this.labelWheel.Image = global::ThetaPrime.Properties.Resources.mouse_select_wheel;
            this.labelWheel.Name = "labelWheel";
            this.labelWheel.Size = new System.Drawing.Size(76, 23);
            this.labelWheel.Text = "Zoom";
            // 
            // spring4
            // 
            this.spring4.Name = "spring4";
            this.spring4.Size = new System.Drawing.Size(28, 23);
            this.spring4.Text = "   ";
            // 
            // labelCtrl
            // 
            this.labelCtrl.Image = global::ThetaPrime.Properties.Resources.keyboard_smiley;
            this.labelCtrl.Name = "labelCtrl";
            this.labelCtrl.Size = new System.Drawing.Size(203, 23);
            this.labelCtrl.Text = "+[Ctrl] Zero Friction";
            // 
            // ThetaPrimeForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(915, 424);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(480, 480);
            this.Name = "ThetaPrimeForm";
            this.Text = "THETA PRIME V1.0";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ThetaPrimeForm_FormClosed);
            this.Load += new System.EventHandler(this.ThetaPrimeForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ThetaPrimeForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ThetaPrimeForm_DragEnter);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip toolStrip;
        private ToolStripButton btnPrev;
        private ToolStripButton btnNext;
        private ToolStripButton btnIncr;
        private ToolStripButton btnDecr;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel labelLeftDrag;
        private ToolStripStatusLabel spring1;
        private ToolStripStatusLabel labelRightDrag;
        private ToolStripStatusLabel spring2;
        private ToolStripStatusLabel labelShift;
        private ToolStripStatusLabel spring3;
        private ToolStripStatusLabel labelWheel;
        private ToolStripStatusLabel spring4;
        private ToolStripStatusLabel labelCtrl;
    }
}
