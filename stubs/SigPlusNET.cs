// Stand-in for the Topaz signature pad's control; no pad is attached here, so pen points come through Pen.
using System.Collections.Generic;
using System.Drawing;

namespace Topaz
{
	public class SigPlusNET
	{
		private static SigPlusNET capturing;
		private List<Point> points = new List<Point>();
		private int xSize;
		private int ySize;
		private int penWidth;

		public static void Pen(int x, int y)
		{
			if (capturing != null)
			{
				capturing.points.Add(new Point(x, y));
			}
		}

		public void SetTabletState(int state)
		{
			capturing = state == 1 ? this : null;
		}

		public int NumberOfTabletPoints()
		{
			return points.Count;
		}

		public void ClearTablet()
		{
			points.Clear();
		}

		public void SetImageXSize(int size)
		{
			xSize = size;
		}

		public void SetImageYSize(int size)
		{
			ySize = size;
		}

		public void SetImagePenWidth(int width)
		{
			penWidth = width;
		}

		/// <summary>
		/// Both setters below do nothing here, whereas in the Topaz control they set how the
		/// signature is fitted into the image and the image's file format.
		/// </summary>
		public void SetJustifyMode(int mode)
		{
		}

		public void SetImageFileFormat(int format)
		{
		}

		public Image GetSigImage()
		{
			Bitmap image = new Bitmap(xSize, ySize);
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(Color.White);
				if (points.Count > 1)
				{
					graphics.DrawLines(new System.Drawing.Pen(Color.Black, penWidth), points.ToArray());
				}
			}
			return image;
		}
	}
}
