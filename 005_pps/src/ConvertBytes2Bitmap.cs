/*
 * Turns a byte buffer into a bitmap that fits a given box. Picture first tries
 * ExtractJPEGFromOleContainer, which looks for an image embedded after a header with a size
 * prefix. If that yields null, it decodes the whole buffer with ExtractJPEGFromLongBinary. It then
 * shrinks the result to fit, keeping the aspect ratio.
 */
using System;
using System.IO;
using System.Drawing;


namespace pps {
	using ml = luminaire.MasterLayerLuminaire;
	using mlA = luminaire.MasterLayerArchives;
	using Point = System.Drawing.Point;
	using Image = System.Drawing.Image;
	using Bitmap = System.Drawing.Bitmap;
	using Graphics = System.Drawing.Graphics;

	public static class ConvertBytes2Bitmap {

		#region Picture

		public static Bitmap Picture(byte[] lByteBuffer, int aWidth, int aHeight) {
			Bitmap Picture = null;

			//hier einlesen
			if (lByteBuffer != null)
			{
				// The header parser returns null unless the first two bytes match its signature,
				// so plain image buffers fall through to whole-buffer decoding.
				Bitmap Origin = pps.ConvertBytes2Bitmap.ExtractJPEGFromOleContainer(lByteBuffer);

				if (Origin == null)
					Origin = pps.ConvertBytes2Bitmap.ExtractJPEGFromLongBinary(lByteBuffer);

				if (Origin != null)
				{
					if (Origin.Width > aWidth || Origin.Height > aHeight)
					{
						int NewWidth = aWidth;
						// Fits to width first. An 800x600 image in a 400x400 box becomes 400x300;
						// a 600x800 one gives height 533, so it is refitted to height as 300x400.
						int NewHeight = (int)(((double)Origin.Height / (double)Origin.Width) * NewWidth);

						if (NewHeight > aHeight)
						{
							NewHeight = aHeight;
							NewWidth = (int)(((double)Origin.Width / (double)Origin.Height) * NewHeight);
						}

						Picture = new System.Drawing.Bitmap(Origin, NewWidth, NewHeight);
						// The original is disposed only after the scaled copy exists; an image
						// that already fits is returned as is, and the caller owns it.
						Origin.Dispose();
					}
					else
						Picture = Origin;
				}
				else
				{
					Picture = null;
				}
			}
			else
				Picture = null;

			return Picture;
		}

		public static Bitmap ExtractJPEGFromLongBinary(byte[] aByte) {
			Bitmap Picture = null;
			MemoryStream MS = null;

			MS = new MemoryStream(aByte);
			Picture = new Bitmap(MS);

			return Picture;
		}

		public static Bitmap ExtractJPEGFromOleContainer(byte[] aByte) {
			Bitmap Picture = null;

			MemoryStream MS = null;
			byte[] Dummy = null;

			Dummy = new byte[aByte.Length];
			MS = null;
			Picture = null;

			if (aByte[0] == 21 && aByte[1] == 28) {
				/*
				 * Picture is from TPM-Editor containing header-data
				 * */
				int JPGSize = 0;
				int JPGStart = -1;
				int i = 0;

				// Starting at 4 keeps the four bytes before the marker in range, and the loop
				// stops at the first match with a nonzero size.
				for (i = 4; i < aByte.Length - 4 && JPGSize == 0; i++) {
					// Byte pair 255, 216 is the JPEG start-of-image marker.
					if (aByte[i] == 255 && aByte[i + 1] == 216) {
						// The four bytes before the marker form a little-endian size: 16, 39, 0, 0
						// gives 16 + 39*256 = 10000.
						JPGSize = (aByte[i - 1] * 16777216) + (aByte[i - 2] * 65536) + (aByte[i - 3] * 256) + (aByte[i - 4]);
						JPGStart = i;
					}
				}

				//Wenn der Beginn und das Ende des JPGs gefunden wurden soll das dazwischenliegende Array ausgeschnitten und in einen MS gesetzt werden
				if (JPGSize > 0 && JPGStart != -1) {
					Buffer.BlockCopy(aByte, JPGStart, Dummy, 0, JPGSize);
					MS = new MemoryStream(Dummy);
					Picture = new Bitmap(MS);
				}
			}

			return Picture;
		}

		#endregion Picture
	}
}
