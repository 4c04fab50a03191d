// Stand-in for Standard Assets' CrossPlatformInputManager: on a desktop it hands on the engine's input axes.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis (string name) => UnityEngine.Input.GetAxis (name);
	}
}
