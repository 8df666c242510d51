/*
 * Builds a single fixed-layout picture-and-caption tile: a 380 by 280 panel at (3, 3) holding a
 * 200 by 120 zoomed picture with a caption box under it, with the image loaded from a file path.
 * It matches the narrow layout of SpecificPanel0, except that the picture and text sit further
 * left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using luminaire;

namespace pps{
    class SpecificPanel1{

        private Panel ivPanel;
        private myPictureBox ivPictureBox;
        private TextBox ivTextBox;


        public delegate void MyEventHandler(object sender, EventArgs e);


        public SpecificPanel1(string aText, string aImageFile, string aName, MyEventHandler f1, MyEventHandler f2){
            ivPanel = new Panel();
            ivPictureBox = new myPictureBox();
            ivTextBox = new TextBox();
            // ivPictureBox_
            ivPictureBox.Location =  new Point(032, 100);
        ivPictureBox.Size = new Size(200, 120);
            ivPictureBox.Name = aName;
            ivPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            ivPictureBox.TabIndex = 1;
            ivPictureBox.TabStop = false;
            ivPictureBox.Click += new EventHandler(f1);
            ivPictureBox.Tag = aText;
            // ivTextBox_
            ivTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ivTextBox.Location = new Point(037, 227);
            ivTextBox.Size = new Size(115, 26);
            ivTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, 
                                                     System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            ivTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ivTextBox.Enabled= true;
            ivTextBox.Multiline = true;
            ivTextBox.Name = aName;
            ivTextBox.TabIndex = 0;
            ivTextBox.Click += new EventHandler(f2);
            // Image.FromFile throws on a missing or unreadable file, which ends construction
            // before the caption text is set.
            ivPictureBox.Image = Image.FromFile(aImageFile);
            ivTextBox.Text = aText;
            // ivPanel
            ivPanel.Location = new Point(3, 3);
            ivPanel.Size = new Size(380, 280);
            ivPanel.Controls.Add(ivPictureBox);
            ivPanel.Controls.Add(ivTextBox);
            ivPanel.Name = aName;
            ivPanel.TabIndex = 0;
        }
        public Panel GetPanel(){
            return ivPanel;
        }


    }
}
