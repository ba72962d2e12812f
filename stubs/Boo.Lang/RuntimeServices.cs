// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices): the one operator that FPS.cs calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo compiles `string + string` to this call; it joins the two strings.
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}
	}
}
