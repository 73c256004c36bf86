// Stand-in for the Unity engine, written for this project: the UI components that the scripts use
// (there is no rendering), and empty placeholders for the namespaces of Unity Ads and of Unity's
// sprite utilities, which GuiManager imports without using.
using System;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		float fill = 1;

		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp01 (value); }
		}
	}

	public class Button : Component {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			event Action listeners;

			public void AddListener (Action call) {
				listeners += call;
			}

			public void Invoke () {
				listeners?.Invoke ();
			}
		}
	}
}

namespace UnityEngine.Advertisements {

	/// <summary>
	/// Stand-in for Unity Ads: no ad service is rebuilt.
	/// </summary>
	public static class Advertisement {
	}
}

namespace UnityEngine.Sprites {

	/// <summary>
	/// Stand-in for Unity's sprite utilities.
	/// </summary>
	public static class DataUtility {
	}
}
