// Engine stand-in: Java objects on an Android player; this player is not Android, so every call fails as it does off Android.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { throw new Exception("AndroidJavaObject: Java is only available on an Android player."); }

		public T Call<T>(string methodName, params object[] args) { throw new Exception("AndroidJavaObject: Java is only available on an Android player."); }
		public T GetStatic<T>(string fieldName) { throw new Exception("AndroidJavaObject: Java is only available on an Android player."); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
