/*
 * Builds one picture-and-caption tile: a Panel holding a zoomed picture box and a borderless
 * multiline text box, with positions and sizes read from thePictureBox, theTextBox and thePanel
 * rather than from fixed numbers. Each constructor sets up both controls and the panel in one
 * pass, and the caller then takes the finished Panel from GetPanel and adds it to its own
 * container. The two constructors differ only in where the image comes from: a file path or an
 * already loaded Bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using luminaire;

namespace pps{
    class SpecificPanel: MasterPanel{

        private Panel ivPanel;
        private myPictureBox ivPictureBox;
        private TextBox ivTextBox;


        /// <summary>
        /// Handlers of this type are wrapped in EventHandler instances so they can be attached to
        /// the controls' Click events.
        /// </summary>
        public delegate void MyEventHandler(object sender, EventArgs e);


        /// <summary>
        /// aName becomes the Name of all three controls, so the sender's Name identifies the tile
        /// whichever control raised the click. f1 handles clicks on the picture and f2 handles
        /// clicks on the text.
        /// </summary>
        public SpecificPanel(string aText, string aImageFile, string aName, MyEventHandler f1, MyEventHandler f2){
            ivPanel = new Panel();
            ivPictureBox = new myPictureBox();
            ivTextBox = new TextBox();
            // ivPictureBox_
            ivPictureBox.Location = thePictureBox.Location();
            ivPictureBox.Size = thePictureBox.Size();
            ivPictureBox.Name = aName;
            ivPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            // The text box has TabIndex 0 and the picture box is taken out of the tab order, so
            // keyboard focus goes to the text.
            ivPictureBox.TabIndex = 1;
            ivPictureBox.TabStop = false;
            ivPictureBox.Click += new EventHandler(f1);
            // The caption is also stored in Tag, so the picture's click handler can read it from
            // the sender without going through the text box.
            ivPictureBox.Tag = aText;
            // ivTextBox_
            ivTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ivTextBox.Location = theTextBox.Location();
            ivTextBox.Size = theTextBox.Size();
            ivTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ivTextBox.Enabled= true;
            ivTextBox.Multiline = true;
            ivTextBox.Name = aName;
            ivTextBox.TabIndex = 0;
            ivTextBox.Click += new EventHandler(f2);
            // Image.FromFile throws if the path is missing or is not a readable image, so
            // construction fails and no tile is produced.
            ivPictureBox.Image = Image.FromFile(aImageFile);
            ivTextBox.Text = aText;
            // ivPanel
            ivPanel.Location = thePanel.Location();
            ivPanel.Size = thePanel.Size();
            ivPanel.Controls.Add(ivPictureBox);
            ivPanel.Controls.Add(ivTextBox);
            ivPanel.Name = aName;
            ivPanel.TabIndex = 0;
        }

        public SpecificPanel(string aText, Bitmap aImage, string aName, MyEventHandler f1, MyEventHandler f2){
            ivPanel = new Panel();
            ivPictureBox = new myPictureBox();
            ivTextBox = new TextBox();
            // ivPictureBox_
            ivPictureBox.Location =  thePictureBox.Location();
            ivPictureBox.Size =  thePictureBox.Size();
            ivPictureBox.Name = aName;
            ivPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            ivPictureBox.TabIndex = 1;
            ivPictureBox.TabStop = false;
            ivPictureBox.Click += new EventHandler(f1);
            ivPictureBox.Tag = aText;
            // ivTextBox_
            ivTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ivTextBox.Location = theTextBox.Location();
            ivTextBox.Size = theTextBox.Size();
            ivTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ivTextBox.Enabled= true;
            ivTextBox.Multiline = true;
            ivTextBox.Name = aName;
            ivTextBox.TabIndex = 0;
            ivTextBox.Click += new EventHandler(f2);
            ivPictureBox.Image = aImage;
            ivTextBox.Text = aText;
            // ivPanel
            ivPanel.Location = thePanel.Location();
            ivPanel.Size = thePanel.Size();
            ivPanel.Controls.Add(ivPictureBox);
            ivPanel.Controls.Add(ivTextBox);
            ivPanel.Name = aName;
            ivPanel.TabIndex = 0;
        }

        /// <summary>
        /// Returns the same panel on every call; the child controls can be reached only through its
        /// Controls collection.
        /// </summary>
        public Panel GetPanel(){
            return ivPanel;
        }
    }
}
