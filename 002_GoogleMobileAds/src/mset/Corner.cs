/*
 * Six screen anchor positions, three along the top edge and three along the bottom.
 */
namespace mset
{
	public enum Corner
	{
		TopLeft,
		TopRight,
		TopCenter,
		BottomLeft,
		BottomRight,
		BottomCenter,
	}
}
