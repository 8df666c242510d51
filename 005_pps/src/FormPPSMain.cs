using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pps
{
	/// <summary>
	/// Single-panel main window. Without allowed input formats it offers the database only and
	/// hosts FormDatabase or FormDatabaseMulti; with formats it offers files only and hosts
	/// FormFile or FormFileMulti. The selector's MultipleFiles picks single or multiple.
	/// </summary>
	public class FormPPSMain : Form
	{
		#region Fields
		private CLuminaireTypeSelector ivLuminaireTypeSelector;
		private ArrayList ivAllowedInputFormats; // null: database mode
		private FormSplash ivSplashForm;
		private Control ivHostedControl;

		private IContainer components = null;
		private Panel ivPnlHost;
		private Panel ivPnlFooter;
		private myButton2 ivPbAbout;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aLuminaireTypeSelector">The selector that opened the window</param>
		/// <param name="aAllowedInputFormats">File formats to offer; null offers the database</param>
		/// <param name="aSplashForm">The splash, hidden once the window is shown</param>
		public FormPPSMain(CLuminaireTypeSelector aLuminaireTypeSelector, ArrayList aAllowedInputFormats, FormSplash aSplashForm)
		{
			InitializeComponent();
			ivLuminaireTypeSelector = aLuminaireTypeSelector;
			ivAllowedInputFormats = aAllowedInputFormats;
			ivSplashForm = aSplashForm;
			ivHostedControl = null;

			SetMultiLanguageStrings();
			LoadForm(ivLuminaireTypeSelector.MultipleFiles);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Replaces the hosted screen by the single or the multiple selection screen.
		/// </summary>
		/// <param name="aMultiple">True for the multiple selection screen</param>
		public void LoadForm(bool aMultiple)
		{
			ivLuminaireTypeSelector.MultipleFiles = aMultiple;

			// The window is passed as parent: the screens set its caption, and FormDatabase opens
			// the database (CPPS.DescriptionInfoFromDatabaseFile) only when it has a parent.
			Control lControl;
			if (ivAllowedInputFormats == null)
			{
				FormDatabaseCommon lDatabaseControl;
				if (aMultiple)
				{
					lDatabaseControl = new FormDatabaseMulti(ivLuminaireTypeSelector, this);
				}
				else
				{
					lDatabaseControl = new FormDatabase(ivLuminaireTypeSelector, this);
				}
				lDatabaseControl.OnClose += new EventHandler(HostedControl_OnClose);
				lControl = lDatabaseControl;
			}
			else
			{
				if (aMultiple)
				{
					lControl = new FormFileMulti(ivLuminaireTypeSelector, this, ivAllowedInputFormats);
				}
				else
				{
					lControl = new FormFile(ivLuminaireTypeSelector, this, ivAllowedInputFormats);
				}
			}

			// The new screen is built before the old one goes, so a failing build keeps the old one.
			Control lOldControl = ivHostedControl;
			ivHostedControl = lControl;
			ivHostedControl.Dock = DockStyle.Fill;
			ivPnlHost.Controls.Add(ivHostedControl);
			if (lOldControl != null)
			{
				ivPnlHost.Controls.Remove(lOldControl);
				// The old screen may still be inside its own click (the switch link): it goes after that returns.
				if (IsHandleCreated)
				{
					BeginInvoke(new MethodInvoker(lOldControl.Dispose));
				}
				else
				{
					lOldControl.Dispose();
				}
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Set multi language strings
		/// </summary>
		private void SetMultiLanguageStrings()
		{
			// A missing string keeps the designer text.
			if (ivAllowedInputFormats == null)
			{
				if (CPPS.DlgStrings[CLiterals.STR_1_PB_ABOUT] != null)  //LumdbDialog.About
				{
					ivPbAbout.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_ABOUT];
				}
			}
			else
			{
				if (CPPS.DlgStrings[CLiterals.STR_2_PB_ABOUT] != null)  //FileDialog.About
				{
					ivPbAbout.Text = CPPS.DlgStrings[CLiterals.STR_2_PB_ABOUT];
				}
			}
		}
		#endregion

		#region Event handling
		/// <summary>
		/// Hides the splash once the window is on screen.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (ivSplashForm != null)
			{
				ivSplashForm.Hide();
			}
		}

		/// <summary>
		/// The Close button of a database screen closes the window.
		/// </summary>
		private void HostedControl_OnClose(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ivPbAbout_Click(object sender, EventArgs e)
		{
			About lAbout = new About(ivLuminaireTypeSelector);
			lAbout.ShowDialog(this);
			lAbout.Dispose();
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
			this.ivPnlHost = new System.Windows.Forms.Panel();
			this.ivPnlFooter = new System.Windows.Forms.Panel();
			this.ivPbAbout = new pps.myButton2();
			this.ivPnlFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// ivPnlHost
			// 
			this.ivPnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ivPnlHost.Location = new System.Drawing.Point(0, 0);
			this.ivPnlHost.Name = "ivPnlHost";
			this.ivPnlHost.Size = new System.Drawing.Size(880, 549);
			this.ivPnlHost.TabIndex = 0;
			// 
			// ivPnlFooter
			// 
			this.ivPnlFooter.Controls.Add(this.ivPbAbout);
			this.ivPnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ivPnlFooter.Location = new System.Drawing.Point(0, 549);
			this.ivPnlFooter.Name = "ivPnlFooter";
			this.ivPnlFooter.Size = new System.Drawing.Size(880, 31);
			this.ivPnlFooter.TabIndex = 1;
			// 
			// ivPbAbout
			// 
			this.ivPbAbout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbAbout.FocusRectangleEnabled = true;
			this.ivPbAbout.ForeColor = System.Drawing.Color.White;
			this.ivPbAbout.Image = null;
			this.ivPbAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbAbout.Location = new System.Drawing.Point(23, 2);
			this.ivPbAbout.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbAbout.Name = "ivPbAbout";
			this.ivPbAbout.OffsetPressedContent = true;
			this.ivPbAbout.Size = new System.Drawing.Size(91, 23);
			this.ivPbAbout.StretchImage = false;
			this.ivPbAbout.TabIndex = 0;
			this.ivPbAbout.Text = "About";
			this.ivPbAbout.TextDropShadow = false;
			this.ivPbAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbAbout.UseVisualStyleBackColor = false;
			this.ivPbAbout.Click += new System.EventHandler(this.ivPbAbout_Click);
			// 
			// FormPPSMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(880, 580);
			this.Controls.Add(this.ivPnlHost);
			this.Controls.Add(this.ivPnlFooter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormPPSMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Luminaire Selection";
			this.ivPnlFooter.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
