// Stand-in for NGUI's NGUITools: activating object trees, destroying objects and playing interface sounds.
using System;
using System.Reflection;
using UnityEngine;

public static class NGUITools
{
	// Activates or deactivates the object and all its children.
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActiveRecursively(state);
	}

	// Takes a GameObject out of its parent at once (so layouts no longer see it), then destroys it at the end of the frame.
	public static void Destroy(UnityEngine.Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject go = obj as GameObject;
		if (go != null)
		{
			go.transform.parent = null;
		}
		UnityEngine.Object.Destroy(obj);
	}

	// There is no audio output, so no sound is heard.
	public static void PlaySound(AudioClip clip, float volume)
	{
	}

	// Sends a widget's notification: to the receiver when one is set, else to the nearest object, from the
	// widget's own up through its parents, that has a component with the method (the scene's wiring).
	internal static void Notify(Component from, GameObject receiver, string method, object arg)
	{
		if (receiver == null)
		{
			for (Transform t = from.transform; t != null && receiver == null; t = t.parent)
			{
				foreach (Component c in t.gameObject.GetComponents<Component>())
				{
					if (c != null && HasMethod(c.GetType(), method))
					{
						receiver = t.gameObject;
						break;
					}
				}
			}
			if (receiver == null)
			{
				return;
			}
		}
		if (arg == null)
		{
			receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			receiver.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
		}
	}

	static bool HasMethod(Type type, string method)
	{
		for (; type != null; type = type.BaseType)
		{
			if (type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
			{
				return true;
			}
		}
		return false;
	}
}
