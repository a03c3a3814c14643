using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	// The T in the scene, else a new one; looked up again once its object is destroyed.
	public static T Instance {
		get {
			if (!instance) {
				instance = FindObjectOfType<T> ();
				if (!instance)
					instance = new GameObject (typeof (T).Name).AddComponent<T> ();
			}
			return instance;
		}
	}
}
