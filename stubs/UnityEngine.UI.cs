// Stand-in for Unity's UI (namespace UnityEngine.UI), not Unity itself: only what src/ and the player call.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
