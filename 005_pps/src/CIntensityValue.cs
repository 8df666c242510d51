/*
 * Stores a grid of float intensity values indexed by cone and then by plane, with its two sizes
 * kept beside the array. Copy builds a new grid at the source's size, copies every cell and then
 * takes over the source's sizes, so the two objects no longer share storage.
 */
namespace pps
{
	public class CIntensityValue
	{
		private float[,]ivListIntensityValues;
		private int ivSizeCone;
		private int ivSizePlane;

		public void Copy(CIntensityValue aIntensityValue)
		{
			ivListIntensityValues = new float[aIntensityValue.SizeCone, aIntensityValue.SizePlane];
			for (int cone = 0; cone < aIntensityValue.SizeCone; cone++)
			{
				for (int plane = 0; plane < aIntensityValue.SizePlane; plane++)
				{
					ivListIntensityValues[cone, plane] = aIntensityValue[cone, plane];
				}
			}
			ivSizeCone = aIntensityValue.ivSizeCone;
			ivSizePlane = aIntensityValue.ivSizePlane;
		}

		public CIntensityValue(int aSizeCone, int aSizePlane)
		{
			this.ivListIntensityValues = new float[aSizeCone,aSizePlane];
			this.ivSizeCone = aSizeCone;
			this.ivSizePlane = aSizePlane;
		}

		public int SizeCone
		{
			get{return ivSizeCone;}
		}

		public int SizePlane
		{
			get{return ivSizePlane;}
		}


		public int NrOfConeAngles()
		{
			return ivSizeCone;
		}

		public int NrOfPlaneAngles()
		{
			return ivSizePlane;
		}

		/// <summary>
		/// The first index is the cone and the second the plane; an index outside SizeCone or
		/// SizePlane throws IndexOutOfRangeException.
		/// </summary>
		public float this [int aConeIndex, int aPlaneIndex]
		{
			get
			{
				int lvNrOfCones = this.NrOfConeAngles();
				int lvNrOfPlanes = this.NrOfPlaneAngles();
				return ivListIntensityValues[aConeIndex,aPlaneIndex];
			}
			set
			{
				int lvNrOfCones = this.NrOfConeAngles();
				int lvNrOfPlanes = this.NrOfPlaneAngles();
				ivListIntensityValues[aConeIndex,aPlaneIndex] = value;
			}
		}
	}
}
