// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject) and for what it
// reaches: Unity's Android player and the Java plugin class that UnityAndroid calls. No Java runs here:
// each static call is logged with its class, method and arguments in order.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string m_name;

		public AndroidJavaObject(string name)
		{
			m_name = name;
		}

		// An object names itself, e.g. the player's current activity.
		public override string ToString()
		{
			return m_name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + m_name + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		// A static field read: an object named after the class and the field.
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(m_name + "." + fieldName);
		}
	}
}
