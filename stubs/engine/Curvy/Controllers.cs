// Stand-in for the Curvy plug-in: the scripts import its Controllers namespace and use none of it.
// A namespace is only seen in an assembly through a type, so this one holds an internal one.
namespace FluffyUnderware.Curvy.Controllers
{
	internal static class Controllers
	{
	}
}
