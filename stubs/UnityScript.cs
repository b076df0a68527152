// Stand-in for the piece of Unity's UnityScript runtime that the scripts name:
// UnityScript.Lang.UnityBuiltins.parseInt. It is not Unity's code.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// Reads a whole number, as the scripts read maze numbers from scene names and saved settings.
		public static int parseInt(string value)
		{
			return int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
