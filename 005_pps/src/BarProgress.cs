/*
 * Shows a small fixed dialog with one progress bar. The constructor returns that bar through an
 * out parameter, so the creator updates progress directly while the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pps
{
    public class BarProgress : Form
    {
        private myProgressBar ivProgressBar;
        private IContainer components;

        public BarProgress(out myProgressBar aProgressBar)
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the field stays null until that method
            // creates the bar.
            aProgressBar = ivProgressBar;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ivProgressBar = new myProgressBar();
            this.SuspendLayout();
            // 
            // ivProgressBar
            // 
            this.ivProgressBar.Location = new System.Drawing.Point(12, 12);
            this.ivProgressBar.Name = "ivProgressBar";
            this.ivProgressBar.Size = new System.Drawing.Size(165, 23);
            this.ivProgressBar.TabIndex = 0;
            this.ivProgressBar.Value = 0;
            // 
            // BarProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(189, 47);
            this.Controls.Add(this.ivProgressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Progress";
            this.Text = "Progress";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
