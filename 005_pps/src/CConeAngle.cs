/*
 * Holds a fixed-size array of double cone angles that is filled and read through the indexer; Copy
 * replaces the array with a new one of the source's length and copies each value, so the two
 * objects no longer share storage.
 */
namespace pps
{
	public class CConeAngle
	{
		private double[] ivListConeAngles;

		public void Copy (CConeAngle aListConeAngles)
		{
			this.ivListConeAngles = new double[aListConeAngles.Length()];
			for (int I = 0; I < aListConeAngles.Length(); I++)
			{
				this.ivListConeAngles[I] = aListConeAngles[I];
			}
		}


		public CConeAngle(int aSize)
		{
			ivListConeAngles = new double [aSize];
		}

		public double[] GetArray()
		{
			return ivListConeAngles;
		}

		public int NrOfConeAngles()
		{
			return ivListConeAngles.Length;
		}

		public int Length()
		{
			return ivListConeAngles.Length;
		}

		/// <summary>
		/// Indexes the array directly, so an index below 0 or at or past Length() throws
		/// IndexOutOfRangeException.
		/// </summary>
		public double this [int aIndex]
		{
			get
			{
				int lvNrOfConeAngles = NrOfConeAngles();
				return ivListConeAngles[aIndex];
			}
			set
			{
				int lvNrOfConeAngles = NrOfConeAngles();
				ivListConeAngles[aIndex] = value;
			}
		}
	}
}
