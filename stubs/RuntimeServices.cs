// Stands in for Boo's runtime (Boo.Lang), which no registry serves: its one member that the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's + on a string and any value: the two joined as text.
		public static string op_Addition (object a, object b)
		{
			return string.Concat (a, b);
		}
	}
}
