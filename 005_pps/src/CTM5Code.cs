/*
 * Holds nine float codes that start at -1, where a negative value marks a code as not set.
 * TM5CodesDefined is true only when all of them are zero or above. Copy resizes the array to the
 * source's length before copying.
 */
namespace pps
{
	public class CTM5Code
	{
		private float[]ivTM5Code;

		public void Copy(CTM5Code aTM5Code)
		{
			this.ivTM5Code = new float[aTM5Code.Length()];
			for (int I = 0; I < aTM5Code.Length(); I++)
			{
				this.ivTM5Code[I] = aTM5Code[I];
			}
		}

		public CTM5Code()
		{
			ivTM5Code = new float [9];

			for (int I= 0; I < ivTM5Code.Length;I++)
			{
				ivTM5Code[I] = -1.0f;
			}
		}

		public bool TM5CodesDefined ()
		{
 			bool lvNoError = true;
			// Stops at the first negative value; for example, codes 3, 2, -1, ... end the loop at
			// index 2 and return false.
			for (int I = 0; I < ivTM5Code.Length && lvNoError != false; I++)
			{
				if (ivTM5Code[I] < 0)
				{
					// No valid value
					lvNoError = false;
				}
			}
			return lvNoError;
		}

		public float this [int aIndex]
		{
			get
			{
				if ( aIndex >= 0 )
				{
					int lvLength = ivTM5Code.Length;
				}
				if (this.TM5CodesDefined() == false)
				{
					return ivTM5Code [aIndex];
				}
				return ivTM5Code [aIndex];
			}
			set
			{
				ivTM5Code[aIndex] = value;
			}
		}

		public int Length()
		{
			return ivTM5Code.Length;
		}
	}
}
