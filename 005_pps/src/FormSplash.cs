/*
 * Small fixed-size window of three centred labels that tells the user the product selector is
 * loading; the only value set at run time is the manufacturer text, which replaces the designer
 * placeholder in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pps
{
	/// <summary>
	/// Modeless splash shown by CPPS.StartAddLuminaires while the selector starts. The main
	/// window hides it once it is loaded; CPPS disposes it after the dialog returns.
	/// </summary>
	public class FormSplash : Form
	{
		#region Fields
		private IContainer components = null;
		private Label ivLblManufacturer;
		private Label ivLblProductSelector;
		private Label ivLblLoading;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aManufacturer">Manufacturer shown on the splash, CPPS.Manufacturer</param>
		public FormSplash(string aManufacturer)
		{
			// Must run first because it creates the labels; setting the text before it would throw
			// a NullReferenceException.
			InitializeComponent();
			ivLblManufacturer.Text = aManufacturer;
		}
		#endregion

		#region Dispose & Designer Generated Code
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
			this.ivLblManufacturer = new System.Windows.Forms.Label();
			this.ivLblProductSelector = new System.Windows.Forms.Label();
			this.ivLblLoading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ivLblManufacturer
			// 
			this.ivLblManufacturer.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ivLblManufacturer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
			this.ivLblManufacturer.Location = new System.Drawing.Point(12, 30);
			this.ivLblManufacturer.Name = "ivLblManufacturer";
			this.ivLblManufacturer.Size = new System.Drawing.Size(376, 30);
			this.ivLblManufacturer.TabIndex = 0;
			this.ivLblManufacturer.Text = "Zentevik Lighting";
			this.ivLblManufacturer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ivLblProductSelector
			// 
			this.ivLblProductSelector.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ivLblProductSelector.Location = new System.Drawing.Point(12, 66);
			this.ivLblProductSelector.Name = "ivLblProductSelector";
			this.ivLblProductSelector.Size = new System.Drawing.Size(376, 24);
			this.ivLblProductSelector.TabIndex = 1;
			this.ivLblProductSelector.Text = "Product Selector";
			this.ivLblProductSelector.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ivLblLoading
			// 
			this.ivLblLoading.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ivLblLoading.Location = new System.Drawing.Point(12, 112);
			this.ivLblLoading.Name = "ivLblLoading";
			this.ivLblLoading.Size = new System.Drawing.Size(376, 16);
			this.ivLblLoading.TabIndex = 2;
			this.ivLblLoading.Text = "Loading...";
			this.ivLblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(400, 150);
			this.ControlBox = false;
			this.Controls.Add(this.ivLblLoading);
			this.Controls.Add(this.ivLblProductSelector);
			this.Controls.Add(this.ivLblManufacturer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSplash";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
