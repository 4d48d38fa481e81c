// Small builders the scenes and prefabs use to put objects and components together.
using UnityEngine;

public static class B
{
	public static GameObject GO(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
	public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return GO(name, parent, x, y, z).AddComponent<T>();
	}
}
