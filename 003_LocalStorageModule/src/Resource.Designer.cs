namespace LocalStorage.Module
{
	[System.CodeDom.Compiler.GeneratedCode ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
		public Resource ()
		{
		}
	}
}
