// Stands in for the Unity player's scenes: the root objects the game's scenes hold, made with AddComponent, and the few children the code finds by name.
using UnityEngine;

namespace Player
{
	public static class Scene
	{
		// The screens NGUIGlobal holds; in the scene they lie under its Anchor.
		static readonly string[] screens =
		{
			"PlaneCurtain", "MyPopList", "PanelAlert", "PanelConfirm", "PanelHotWheel", "PanelLoginServers",
			"PanelRegistStep1", "PanelRegistStep2", "PanelProgress", "PanelWaiting",
		};

		// How many choices each group of the second registration screen holds.
		const int Icons = 4, Sexes = 2, Countries = 12;

		public static void Build()
		{
			new GameObject("Main").AddComponent<Main>();

			NGUIGlobal global = new GameObject("NGUIGlobal").AddComponent<NGUIGlobal>();
			foreach (string name in screens)
			{
				global.transform.FindChild(name).parent = global.Anchor.transform;
			}
			global.pubCamera.gameObject.AddComponent<AudioSource>();
			Choices(global.PanelRegistStep2.Icons, "Icon", Icons);
			Choices(global.PanelRegistStep2.Sexes, "Sex", Sexes);
			Choices(global.PanelRegistStep2.Countries, "Country", Countries);

			new GameObject("EEFNManager").AddComponent<EEFNManager>();
			new GameObject("JPushManager").AddComponent<JPushManager>();
			new GameObject("PushNotificationsIOS").AddComponent<PushNotificationsIOS>();
			new GameObject("NGUIGlobalSplash").AddComponent<NGUIGlobalSplash>();
			new GameObject("NGUIGlobalRun").AddComponent<NGUIGlobalRun>();
			new GameObject("NGUIGlobalOcean").AddComponent<NGUIGlobalOcean>();
			new GameObject("NGUIGlobalFight").AddComponent<NGUIGlobalFight>();
		}

		// A radio group of checkboxes named prefix1, prefix2 ... under group.
		static void Choices(Transform group, string prefix, int count)
		{
			for (int i = 1; i <= count; i++)
			{
				GameObject box = new GameObject(prefix + i);
				box.transform.parent = group;
				box.AddComponent<UICheckbox>().radioButtonRoot = group;
			}
		}
	}
}
