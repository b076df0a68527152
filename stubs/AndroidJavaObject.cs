// Stand-in for Unity's Android Java bridge (UnityEngine.AndroidJavaObject). There is no Java here: the
// object only says which class it would create, with its arguments. It is not Unity's code.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ")");
		}
	}
}
