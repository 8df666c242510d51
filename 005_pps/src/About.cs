/*
 * Shows an About dialog with the caller's client name and version, plus a product version read
 * from the local machine registry. The constructor overwrites the designer's placeholder label
 * texts after InitializeComponent builds the controls. A localized close-button caption replaces
 * "OK" when one is defined.
 */
namespace pps
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using luminaire;
    using Microsoft.Win32;

    public class About : Form
    {
        private IContainer components;
        private Label ivLbClient;
        private Label ivLbClientValue;
        private Label ivLbClientVersion;
        private Label ivLbClientVersionValue;
        private myButton2 ivPbClose;
        private PictureBox ivPctAbout;
        private Label ivLbSelector;
        private Label ivLbSelectorVersion;
        private Label ivLbSelectorVersionValue;


        public About(CLuminaireTypeSelector aLuminaireSelectorType)
        {
            this.InitializeComponent();

            // Replaces the "unknown" placeholders set by InitializeComponent. Caller must be
            // non-null or this throws.
            this.ivLbClientValue.Text = aLuminaireSelectorType.Caller.Client;
            this.ivLbClientVersionValue.Text = aLuminaireSelectorType.Caller.ClientVersion;

            // Keeps the designer caption "OK" when the string table has no entry for this button.
            if(CPPS.DlgStrings[DlgStringIndex.AboutCloseButton] != null)
            {
                this.ivPbClose.Text = CPPS.DlgStrings[DlgStringIndex.AboutCloseButton];
            }

            string lKeyName = String.Empty;
            string lSelectorVersion = String.Empty;
            // Used only when the key exists but has no "Version" value; the trailing " *" marks a
            // version taken from the assembly rather than the registry.
            string lDefaultVersion = Assembly.GetExecutingAssembly().GetName().Version + " *";

            lKeyName = @"Software\Zentevik\PPS";
            try
            {
                RegistryKey lRegKeyVersion = Registry.LocalMachine.OpenSubKey(lKeyName);
                if (lRegKeyVersion != null)
                {
                    lSelectorVersion = (string)Registry.GetValue(lRegKeyVersion.Name, "Version", lDefaultVersion);
                }
            }
            catch (Exception)
            {
            }
            // If the key is missing or reading it throws, the label shows an empty string instead
            // of the designer's "3.0.0".
            this.ivLbSelectorVersionValue.Text = lSelectorVersion.ToString();

        }

     

        private void ivPbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ivPctAbout_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Hidden gesture: the full assembly name appears only for a right-button double-click
            // while Shift is held.
            if(e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.Shift)
            {
                MessageBox.Show("Version: \r\n" + Assembly.GetExecutingAssembly().GetName().ToString()); 
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(About));
            this.ivPctAbout = new PictureBox();
            this.ivLbClient = new Label();
            this.ivLbSelector = new Label();
            this.ivLbClientValue = new Label();
            this.ivLbClientVersion = new Label();
            this.ivLbSelectorVersion = new Label();
            this.ivLbClientVersionValue = new Label();
            this.ivLbSelectorVersionValue = new Label();
            this.ivPbClose = new myButton2();
            ((ISupportInitialize)this.ivPctAbout).BeginInit();
            base.SuspendLayout();
            this.ivPctAbout.Image = global::pps.Properties.Resources.about;
            this.ivPctAbout.InitialImage = global::pps.Properties.Resources.about;
            this.ivPctAbout.Location = new Point(-2, 0);
            this.ivPctAbout.Name = "ivPctAbout";
            this.ivPctAbout.Size = new Size(0x379, 0x27f);
            this.ivPctAbout.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ivPctAbout.TabIndex = 0;
            this.ivPctAbout.TabStop = false;
            this.ivPctAbout.MouseDoubleClick += new MouseEventHandler(this.ivPctAbout_MouseDoubleClick);
            this.ivLbClient.AutoSize = true;
            this.ivLbClient.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivLbClient.Location = new Point(0xfc, 0x243);
            this.ivLbClient.Name = "ivLbClient";
            this.ivLbClient.Size = new Size(0x37, 0x10);
            this.ivLbClient.TabIndex = 8;
            this.ivLbClient.Text = "Client :";
            this.ivLbSelector.AutoSize = true;
            this.ivLbSelector.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivLbSelector.Location = new Point(0xfc, 0x25a);
            this.ivLbSelector.Name = "ivLbSelector";
            this.ivLbSelector.Size = new Size(0x7b, 0x10);
            this.ivLbSelector.TabIndex = 9;
            this.ivLbSelector.Text = "Product Selector";
            this.ivLbClientValue.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivLbClientValue.Location = new Point(0x131, 0x243);
            this.ivLbClientValue.Name = "ivLbClientValue";
            this.ivLbClientValue.Size = new Size(0x8b, 20);
            this.ivLbClientValue.TabIndex = 10;
            this.ivLbClientValue.Text = "unknown";
            this.ivLbClientVersion.AutoSize = true;
            this.ivLbClientVersion.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivLbClientVersion.Location = new Point(0x206, 0x243);
            this.ivLbClientVersion.Name = "ivLbClientVersion";
            this.ivLbClientVersion.Size = new Size(0x45, 0x10);
            this.ivLbClientVersion.TabIndex = 12;
            this.ivLbClientVersion.Text = "Version :";
            this.ivLbSelectorVersion.AutoSize = true;
            this.ivLbSelectorVersion.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivLbSelectorVersion.Location = new Point(0x206, 0x25a);
            this.ivLbSelectorVersion.Name = "ivLbSelectorVersion";
            this.ivLbSelectorVersion.Size = new Size(0x45, 0x10);
            this.ivLbSelectorVersion.TabIndex = 13;
            this.ivLbSelectorVersion.Text = "Version :";
            this.ivLbClientVersionValue.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivLbClientVersionValue.Location = new Point(0x249, 0x243);
            this.ivLbClientVersionValue.Name = "ivLbClientVersionValue";
            this.ivLbClientVersionValue.Size = new Size(0x57, 20);
            this.ivLbClientVersionValue.TabIndex = 14;
            this.ivLbClientVersionValue.Text = "unknown";
            this.ivLbSelectorVersionValue.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivLbSelectorVersionValue.Location = new Point(0x249, 0x25a);
            this.ivLbSelectorVersionValue.Name = "ivLbSelectorVersionValue";
            this.ivLbSelectorVersionValue.Size = new Size(0x57, 20);
            this.ivLbSelectorVersionValue.TabIndex = 15;
            this.ivLbSelectorVersionValue.Text = "3.0.0";
            this.ivPbClose.DialogResult = DialogResult.OK;
            this.ivPbClose.FocusRectangleEnabled = true;
            this.ivPbClose.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ivPbClose.Image = null;
            this.ivPbClose.ImageAlign = ContentAlignment.MiddleRight;
            this.ivPbClose.Location = new Point(0x192, 0x283);
            this.ivPbClose.Name = "ivPbClose";
            this.ivPbClose.OffsetPressedContent = true;
            this.ivPbClose.Size = new Size(0x5b, 0x17);
            this.ivPbClose.StretchImage = false;
            this.ivPbClose.TabIndex = 7;
            this.ivPbClose.Text = "OK";
            this.ivPbClose.TextAlign = ContentAlignment.MiddleCenter;
            this.ivPbClose.TextDropShadow = false;
            this.ivPbClose.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.ivPbClose.Click += new EventHandler(this.ivPbClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            base.ClientSize = new Size(0x37e, 0x2a6);
            base.Controls.Add(this.ivLbSelectorVersionValue);
            base.Controls.Add(this.ivLbClientVersionValue);
            base.Controls.Add(this.ivLbSelectorVersion);
            base.Controls.Add(this.ivLbClientVersion);
            base.Controls.Add(this.ivLbClientValue);
            base.Controls.Add(this.ivLbSelector);
            base.Controls.Add(this.ivLbClient);
            base.Controls.Add(this.ivPbClose);
            base.Controls.Add(this.ivPctAbout);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "About";
            this.Text = "About";
            ((ISupportInitialize)this.ivPctAbout).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
