// Stand-in for Unity's Resources: the game's art is not here, so each path loads a blank placeholder object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// The same path gives the same asset: an empty GameObject outside the scene, named after the path's last
		// part as an asset is named after its file; Instantiate puts copies of it in the scene. Null for other asset types.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!systemTypeInstance.IsAssignableFrom(typeof(GameObject))) return null;
			GameObject go;
			if (!loaded.TryGetValue(path, out go) || go.destroyed)
			{
				go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
				loaded[path] = go;
			}
			return go;
		}
	}
}
