/*
 * Shows a luminaire family's description in a read-only rich text box, in a fixed tool window with
 * no control box, closed only through one button that is both the Accept and the Cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace pps
{
  /// <summary>
  /// Shows the description text of a luminaire family.
  /// </summary>
  public class FormFamilyDescription : Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.RichTextBox ivRtbFamDescr;
    private myButton2 ivBtnClose;

    /// <summary>
    /// Initialise the form
    /// </summary>
    /// <param name="aFamilyText">
    /// Description of the family
    /// </param>
    public FormFamilyDescription(string aFamilyText)
    {
      InitializeComponent();
      // Must follow InitializeComponent, which creates the box and sets its text to empty; setting
      // it earlier would fail or be overwritten.
      ivRtbFamDescr.Text = aFamilyText;
      ivBtnClose.Focus();
    }

    private void ivBtnClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The close button's DialogResult is Cancel, so ShowDialog returns Cancel whether the user
    /// clicks it, presses Enter or presses Escape.
    /// </summary>
    private void InitializeComponent()
    {
      this.ivRtbFamDescr = new System.Windows.Forms.RichTextBox();
      this.ivBtnClose = new myButton2();
      this.SuspendLayout();
      // 
      // ivRtbFamDescr
      // 
      this.ivRtbFamDescr.BackColor = System.Drawing.SystemColors.Info;
      this.ivRtbFamDescr.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.ivRtbFamDescr.Location = new System.Drawing.Point(3, 3);
      this.ivRtbFamDescr.Margin = new System.Windows.Forms.Padding(1);
      this.ivRtbFamDescr.Name = "ivRtbFamDescr";
      this.ivRtbFamDescr.ReadOnly = true;
      this.ivRtbFamDescr.Size = new System.Drawing.Size(345, 286);
      this.ivRtbFamDescr.TabIndex = 1;
      this.ivRtbFamDescr.Text = "";
      // 
      // ivBtnClose
      // 
      this.ivBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ivBtnClose.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.ivBtnClose.FlatAppearance.BorderSize = 0;
      this.ivBtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ivBtnClose.Location = new System.Drawing.Point(-1, 293);
      this.ivBtnClose.Name = "ivBtnClose";
      this.ivBtnClose.Size = new System.Drawing.Size(353, 32);
      this.ivBtnClose.TabIndex = 2;
      this.ivBtnClose.Text = "Close";
      this.ivBtnClose.UseVisualStyleBackColor = true;
      this.ivBtnClose.Click += new System.EventHandler(this.ivBtnClose_Click);
      // 
      // FormFamilyDescription
      // 
      this.AcceptButton = this.ivBtnClose;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Info;
      this.CancelButton = this.ivBtnClose;
      this.ClientSize = new System.Drawing.Size(351, 324);
      this.ControlBox = false;
      this.Controls.Add(this.ivBtnClose);
      this.Controls.Add(this.ivRtbFamDescr);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormFamilyDescription";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout(false);

    }
  }
}
