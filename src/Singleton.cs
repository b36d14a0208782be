using UnityEngine;

/// <summary>
/// Instance finds the scene's T on first use and keeps it while it lives; after the scene is
/// unloaded the next use finds the new one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _Instance;

	public static T Instance
	{
		get
		{
			if (_Instance == null)
				_Instance = FindObjectOfType<T>();
			return _Instance;
		}
	}
}
