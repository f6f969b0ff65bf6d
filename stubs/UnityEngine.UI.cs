// Stand-in for Unity's UI: a Text holds its text and a Button whether it takes taps; neither draws.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		public override string ToString() { return "Text \"" + text + "\"" + (enabled ? "" : " (disabled)"); }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public override string ToString() { return interactable ? "Button" : "Button (not interactable)"; }
	}
}
