// Stand-in for Unity's UI (UnityEngine.UI): the Button, Image, Slider and SpriteState that the scripts use.
namespace UnityEngine.UI;

public struct SpriteState { public Sprite highlightedSprite, pressedSprite; }
public class Image : Component { public Sprite sprite; public bool enabled = true; }
/// <summary>
/// Unlike Unity's Slider, value is never clamped.
/// </summary>
public class Slider : Component { public float value; }

public class Button : Component {
	public SpriteState spriteState;
	public ButtonClickedEvent onClick = new ();
	public Image image => GetComponent<Image> ();
	public class ButtonClickedEvent {
		Action listeners;
		public void AddListener (Action call) => listeners += call;
		public void Invoke () => listeners?.Invoke ();
	}
}
