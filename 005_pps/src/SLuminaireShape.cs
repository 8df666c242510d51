/*
 * Holds a luminaire shape kind and its length, width, height and diameter as public fields; Copy
 * copies all five from another instance.
 */
namespace pps
{
	public class SLuminaireShape
	{
		public ELumShape2 ivShape;
		public float ivLength;
		public float ivWidth;
		public float ivHeight;
		public float ivDiameter;



		public void Copy (SLuminaireShape aLuminaireShape)
		{
			ivShape = aLuminaireShape.ivShape;
			ivLength = aLuminaireShape.ivLength;
			ivWidth = aLuminaireShape.ivWidth;
			ivHeight = aLuminaireShape.ivHeight;
			ivDiameter = aLuminaireShape.ivDiameter;
		}


	}

}
