// Stand-in for the Unity engine's UI library (UnityEngine.UI): Text, Image and Slider.
namespace UnityEngine {
	/// <summary>
	/// Here a bare position holder; in Unity, RectTransform is a Transform component.
	/// </summary>
	public class RectTransform {
		public Vector2 anchoredPosition;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public RectTransform rectTransform = new RectTransform();

		internal override string Show() {
			return enabled ? "\"" + text.Replace("\n", " ") + "\"" + (rectTransform.anchoredPosition.y != 0 ? " at y " + rectTransform.anchoredPosition.y : "") : null;
		}
	}

	public class Image : Behaviour {
		public Material material;

		internal override string Show() {
			return (enabled ? "image" : "image off") + (material ? " " + material.name : "");
		}
	}

	public class Slider : Behaviour {
		public float value;

		internal override string Show() {
			return "slider " + value;
		}
	}
}
