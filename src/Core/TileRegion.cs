/*
 * Axis-aligned tile rectangle. Containment includes the left and top edges and excludes the right
 * and bottom edges, so it covers Left to Left+Width-1.
 */
namespace Core
{
	public class TileRegion
	{
		public readonly int Left;
		public readonly int Top;
		public readonly int Width;
		public readonly int Height;

		public TileRegion(int left, int top, int width, int height)
		{
			Left = left;
			Top = top;
			Width = width;
			Height = height;
		}

		public bool Contains(int x, int y)
		{
			return x >= Left && y >= Top && x < Left + Width && y < Top + Height;
		}
	}
}
