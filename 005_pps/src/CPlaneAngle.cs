/*
 * Wraps a fixed-size array of double plane angles that the indexer reads and writes directly; Copy
 * replaces the array with a new one of the source's length and copies each value.
 */
namespace pps
{
	public class CPlaneAngle
	{
		private double [] ivPlaneAngle;

		public void Copy (CPlaneAngle aPlaneAngle)
		{
			this.ivPlaneAngle = new double[aPlaneAngle.Length()];
			for (int I = 0; I < aPlaneAngle.Length(); I++)
			{
				this.ivPlaneAngle[I] = aPlaneAngle[I];
			}
		}


		public CPlaneAngle(int aSize)
		{
			ivPlaneAngle = new double [aSize];
		}

		public double[] GetArray()
		{
			return ivPlaneAngle;
		}

		public int Length()
		{
			return ivPlaneAngle.Length;
		}

		public double this [int aIndex]
		{
			get
			{

				return ivPlaneAngle[aIndex];

			}
			set
			{
				ivPlaneAngle[aIndex] = value;
			}
		}
	}
}
