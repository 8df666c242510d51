/*
 * Builds the same picture-and-caption tile with hard-coded coordinates and picks one of two
 * layouts by the static flag iv125. When the flag is true, the picture and text shift right and
 * the panel widens from 380 to 513 pixels; otherwise the narrow layout is used. The flag is read
 * only in the constructor, so it must be set before a tile is built, and changing it later leaves
 * existing tiles unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using luminaire;

namespace pps{
    class SpecificPanel0{

        private Panel ivPanel;
        private myPictureBox ivPictureBox;
        private TextBox ivTextBox;
        /// <summary>
        /// Shared by all instances; false selects the narrow layout.
        /// </summary>
        public static bool iv125 = false;


        public delegate void MyEventHandler(object sender, EventArgs e);


        public SpecificPanel0(string aText, string aImageFile, string aName, MyEventHandler f1, MyEventHandler f2){
            ivPanel = new Panel();
            ivPictureBox = new myPictureBox();
            ivTextBox = new TextBox();
            // ivPictureBox_
            if (iv125){
                ivPictureBox.Location =  new Point(283, 100);
            }
            else {
                ivPictureBox.Location =  new Point(162, 100);
            }
            // The picture spans y 100 to 220, so the text box at y 227 sits 7 pixels below it in
            // both layouts.
            ivPictureBox.Size = new Size(200, 120);
            ivPictureBox.Name = aName;
            ivPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            ivPictureBox.TabIndex = 1;
            ivPictureBox.TabStop = false;
            ivPictureBox.Click += new EventHandler(f1);
            ivPictureBox.Tag = aText;
            // ivTextBox_
            ivTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            // The text box stays just right of the picture's left edge: x 292 against 283 in the
            // wide layout, and 167 against 162 in the narrow one.
            if (iv125){
                ivTextBox.Location = new Point(292, 227);
            }
            else {
                ivTextBox.Location = new Point(167, 227);
            }
            ivTextBox.Size = new Size(115, 26);
            ivTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, 
                                                     System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            ivTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ivTextBox.Enabled= true;
            ivTextBox.Multiline = true;
            ivTextBox.Name = aName;
            ivTextBox.TabIndex = 0;
            ivTextBox.Click += new EventHandler(f2);
            // If the file is missing or unreadable, Image.FromFile throws and the tile is never
            // finished.
            ivPictureBox.Image = Image.FromFile(aImageFile);
            ivTextBox.Text = aText;
            // ivPanel
            ivPanel.Location = new Point(3, 3);
            if (iv125){
                ivPanel.Size = new Size(513, 280);
            }
            else {
                ivPanel.Size = new Size(380, 280);
            }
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
