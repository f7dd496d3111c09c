// Stand-in for the Unity engine's UI package: a text and a dropdown, holding their values.
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Dropdown : MonoBehaviour {
		public List<OptionData> options = new List<OptionData>();
		public int value;

		public class OptionData {
			public string text;

			public OptionData(string text) {
				this.text = text;
			}
		}
	}
}
