// Stands in for the Boo.Lang namespace, which some scripts name in a using directive: a holder, nothing more.
namespace Boo.Lang
{
	public static class Holder { }
}
