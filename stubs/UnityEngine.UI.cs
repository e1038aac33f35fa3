// A stand-in for Unity's UI Text: it only holds the text it shows.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
