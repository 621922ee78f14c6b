#pragma warning disable 1591

namespace Fendavo.Mobile
{
	public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant
	{
	}
}
#pragma warning restore 1591
