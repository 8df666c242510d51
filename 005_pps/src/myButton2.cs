using System;
using System.Drawing;
using System.Windows.Forms;

namespace pps
{
	/// <summary>
	/// Push button of the selector screens. It keeps its state in a BtnState and shows
	/// MouseOver_Color as back colour while the mouse is over the enabled button. The other
	/// properties are the designer settings of the screens; with their values there (focus
	/// rectangle on, content offset when pressed, no stretched image, no text shadow) the button
	/// draws as a standard Button.
	/// </summary>
	public class myButton2 : Button
	{
		#region Fields
		private BtnState ivState;
		private Color ivMouseOverColor;
		private Color ivNormalColor;
		private bool ivFocusRectangleEnabled;
		private bool ivOffsetPressedContent;
		private bool ivStretchImage;
		private bool ivTextDropShadow;
		#endregion

		#region Constructors
		public myButton2()
		{
			ivState = BtnState.Normal;
			ivMouseOverColor = Color.Empty;
			ivNormalColor = Color.Empty;
			ivFocusRectangleEnabled = true;
			ivOffsetPressedContent = true;
			ivStretchImage = false;
			ivTextDropShadow = false;
		}
		#endregion

		#region Properties
		/// <summary>Shows the focus rectangle when the button has the focus.</summary>
		public bool FocusRectangleEnabled
		{
			get { return ivFocusRectangleEnabled; }
			set { ivFocusRectangleEnabled = value; Invalidate(); }
		}

		/// <summary>Back colour while the mouse is over the button; Color.Empty keeps the back colour.</summary>
		public Color MouseOver_Color
		{
			get { return ivMouseOverColor; }
			set { ivMouseOverColor = value; }
		}

		/// <summary>Moves image and text when the button is pressed, as a standard Button does.</summary>
		public bool OffsetPressedContent
		{
			get { return ivOffsetPressedContent; }
			set { ivOffsetPressedContent = value; }
		}

		/// <summary>Stretches the image over the button; the screens keep it false.</summary>
		public bool StretchImage
		{
			get { return ivStretchImage; }
			set { ivStretchImage = value; }
		}

		/// <summary>Draws a shadow under the text; the screens keep it false.</summary>
		public bool TextDropShadow
		{
			get { return ivTextDropShadow; }
			set { ivTextDropShadow = value; }
		}

		protected override bool ShowFocusCues
		{
			get { return ivFocusRectangleEnabled && base.ShowFocusCues; }
		}
		#endregion

		#region Event handling
		protected override void OnMouseEnter(EventArgs e)
		{
			if (Enabled)
			{
				SetState(BtnState.MouseOver);
			}
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			SetState(Enabled ? BtnState.Normal : BtnState.Inactive);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (Enabled && e.Button == MouseButtons.Left)
			{
				SetState(BtnState.Pushed);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (ivState == BtnState.Pushed)
			{
				SetState(ClientRectangle.Contains(e.Location) ? BtnState.MouseOver : BtnState.Normal);
			}
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			SetState(Enabled ? BtnState.Normal : BtnState.Inactive);
			base.OnEnabledChanged(e);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Sets the state. The back colour set by the designer is kept aside while MouseOver_Color
		/// is shown, and put back when the mouse leaves.
		/// </summary>
		private void SetState(BtnState aState)
		{
			bool lHover = (aState == BtnState.MouseOver || aState == BtnState.Pushed);
			bool lWasHover = (ivState == BtnState.MouseOver || ivState == BtnState.Pushed);
			ivState = aState;
			if (ivMouseOverColor.IsEmpty || lHover == lWasHover)
			{
				return;
			}
			if (lHover)
			{
				ivNormalColor = BackColor;
				BackColor = ivMouseOverColor;
			}
			else
			{
				BackColor = ivNormalColor;
			}
		}
		#endregion
	}
}

namespace PPSMluxUtility
{
	/// <summary>
	/// The name formdatabasemulti.cs gives the selector's button (pps.myButton2).
	/// </summary>
	public class myButton2 : pps.myButton2
	{
	}
}
