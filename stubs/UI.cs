// Stand-in for Unity's UI and event system (not Unity itself): placeholders that hold what the
// scripts set and read; nothing is drawn, and only the host's and the scripts' calls click.
using System;

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}

	public class Slider : Component {
		public float maxValue;
		public float value;
	}

	public struct SpriteState {
		public Sprite highlightedSprite;
		public Sprite disabledSprite;
	}

	public class Button : Component {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		public SpriteState spriteState;

		public void Select () {
			EventSystems.EventSystem.current.currentSelectedGameObject = gameObject;
		}

		public class ButtonClickedEvent {
			Action calls;

			public void AddListener (Action call) {
				calls += call;
			}
			public void Invoke () {
				if (calls != null) {
					calls ();
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static readonly EventSystem current = new EventSystem ();
		public GameObject currentSelectedGameObject;
	}
}
