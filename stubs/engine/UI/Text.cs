// Stand-in for the Unity engine's UI: a text, each change of which is printed.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		private string _text = "";

		public string text
		{
			get { return _text; }
			set
			{
				if (value == _text) return;
				_text = value;
				EngineHost.Print(name + ": " + value);
			}
		}
	}
}
