/*
 * A picture box that draws an underline along its bottom edge, grey normally and blue while the
 * mouse is over it. Mouse enter and leave set btnState and call Invalidate, and OnPaint then draws
 * over the base image according to that state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace pps
{
    public class myPictureBox : PictureBox
    {
        public enum BtnState
        {
            Normal = 0,
            MouseOver = 1
        }

        BtnState btnState;

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            base.OnPaint(e);
            // DrawRectangle with a height of 1 covers two rows. For a 40-pixel-high control,
            // rectangle2 covers rows 39 and 40, so only row 39 shows. With a full clip, rectangle1
            // covers rows 38 and 39. Because rectangle1 is sized from the clip rectangle, a
            // partial repaint places it elsewhere.
            Rectangle rectangle1 = new Rectangle(0, e.ClipRectangle.Height - 2, e.ClipRectangle.Width - 1, 1);
            Rectangle rectangle2 = new Rectangle(0, this.Size.Height - 1, (this.Size.Width - 1), 1);
            // In the normal state, the hover rows are painted over in the background colour before
            // the grey line is drawn. On hover, only the higher row is cleared and the blue line
            // is drawn.
            if (this.btnState == BtnState.Normal)
            {
                Rectangle rectangle3 = new Rectangle(0, this.Size.Height - 4, this.Size.Width - 1, 1);
                g.DrawRectangle(new Pen(this.BackColor), rectangle3);
                Rectangle rectangle4 = new Rectangle(0, this.Size.Height - 2, this.Size.Width - 1, 1);
                g.DrawRectangle(new Pen(this.BackColor), rectangle4);
                g.DrawRectangle(new Pen(SystemColors.ActiveBorder), rectangle2);
            }
            else
            {
                Rectangle rectangle4 = new Rectangle(0, this.Size.Height - 4, this.Size.Width - 1, 1);
                g.DrawRectangle(new Pen(this.BackColor), rectangle4);
                g.DrawRectangle(new Pen(Color.FromArgb(11, 94, 215)), rectangle1);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            btnState = BtnState.MouseOver;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            btnState = BtnState.Normal;
            this.Invalidate();
        }
    }
}
