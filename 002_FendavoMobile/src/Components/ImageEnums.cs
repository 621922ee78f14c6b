/*
 * Enumerations for image alignment, vertical title position and which corners of a shape a choice
 * covers.
 */
namespace Fendavo.Mobile.Components
{
	public enum ImageAlignment
    {
		Left,Right
    }

	public enum TitleVerticalPositionEnum
	{
		Start,
		End
	}

	/// <summary>
	/// Members take implicit values 0 to 14. Each value plus one equals the sum of TopLeft 1,
	/// TopRight 2, BottomLeft 4 and BottomRight 8 over the corners the name covers; for example,
	/// BothLeftCorners is 4, and 4 + 1 = 1 + 4.
	/// </summary>
	public enum Corner
    {
		TopLeft,
		TopRight,
		BothTopCorners,
		BottomLeft,
		BothLeftCorners,
		TopRightAndBottomLeft,
		AllCornersExceptBottomRight,
		BottomRight,
		TopLeftBottomRight,
		BothRightCorners,
		AllCornersExceptBottomLeft,
		BothBottomCorners,
		AllCornersExceptTopRight,
		AllCornersExceptTopLeft,
		All
    }

}
