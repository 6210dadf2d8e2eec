// Stand-in for the Standard Assets plug-in: the scripts import its image effects namespace and use none of it.
// A namespace is only seen in an assembly through a type, so this one holds an internal one.
namespace UnityStandardAssets.ImageEffects
{
	internal static class ImageEffects
	{
	}
}
