/*
 * Shows message lines in a fixed-height, owner-drawn list with an OK button. The constructor fills
 * the list from the given ArrayList; ivLbLog_DrawItem then paints each row, in red when it starts
 * with "+->".
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace pps
{
    /// <summary>
    /// Modal log of an add or convert run. Each entry of the list is one line; a line starting
    /// with "+->" is an error of the file or luminaire named on the line before and is shown in
    /// red.
    /// </summary>
    public class FormLog : Form
    {
        private ListBox ivLbLog;
        private myButton2 ivPbOk;

        /// <summary>
        /// aMessages holds the lines (strings) to show, aTitle the caption of the window.
        /// </summary>
        public FormLog(ArrayList aMessages, string aTitle)
        {
            InitializeComponent();
            Text = aTitle;
            // Without a translated string the designer text "OK" stays.
            if (CPPS.DlgStrings[CLiterals.STR_6_PB_OK] != null)
            {
                ivPbOk.Text = CPPS.DlgStrings[CLiterals.STR_6_PB_OK];
            }
            // Suspends repainting until all lines are added.
            ivLbLog.BeginUpdate();
            foreach (object lMessage in aMessages)
            {
                // A null entry becomes an empty line, so DrawItem's ToString never meets null.
                ivLbLog.Items.Add(lMessage == null ? "" : lMessage.ToString());
            }
            ivLbLog.EndUpdate();
        }

        /// <summary>
        /// Draws error lines ("+->") red, all other lines in the normal text colour.
        /// </summary>
        private void ivLbLog_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can arrive with index -1 when there is no item to paint.
            if (e.Index < 0)
            {
                return;
            }
            string lLine = ivLbLog.Items[e.Index].ToString();
            e.DrawBackground();
            // For example, "+-> cannot read" is drawn red.
            Brush lBrush = lLine.StartsWith("+->") ? Brushes.Red : SystemBrushes.ControlText;
            e.Graphics.DrawString(lLine, e.Font, lBrush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// ivPbOk is both AcceptButton and CancelButton, so Enter and Escape both close with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.ivLbLog = new System.Windows.Forms.ListBox();
            this.ivPbOk = new pps.myButton2();
            this.SuspendLayout();
            // 
            // ivLbLog
            // 
            this.ivLbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ivLbLog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivLbLog.HorizontalScrollbar = true;
            this.ivLbLog.IntegralHeight = false;
            this.ivLbLog.Location = new System.Drawing.Point(12, 12);
            this.ivLbLog.Name = "ivLbLog";
            this.ivLbLog.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.ivLbLog.Size = new System.Drawing.Size(560, 300);
            this.ivLbLog.TabIndex = 0;
            this.ivLbLog.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ivLbLog_DrawItem);
            // 
            // ivPbOk
            // 
            this.ivPbOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ivPbOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ivPbOk.ForeColor = System.Drawing.Color.White;
            this.ivPbOk.Location = new System.Drawing.Point(481, 322);
            this.ivPbOk.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbOk.Name = "ivPbOk";
            this.ivPbOk.Size = new System.Drawing.Size(91, 23);
            this.ivPbOk.TabIndex = 1;
            this.ivPbOk.Text = "OK";
            this.ivPbOk.UseVisualStyleBackColor = true;
            // 
            // FormLog
            // 
            this.AcceptButton = this.ivPbOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.ivPbOk;
            this.ClientSize = new System.Drawing.Size(584, 357);
            this.Controls.Add(this.ivLbLog);
            this.Controls.Add(this.ivPbOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
