/*
 * Parses one named dialogue node into messages plus a lookup of Decision choices keyed by
 * identifier.
 */
using System.Collections.Generic;
using System.Xml;

namespace DialogSystem 
{
	public class Dialogue
	{
		public string name;
		public List<string> messages;
		public Dictionary<string, Decision> responses;
		public bool hasChoice = true;

		public Dialogue(XmlNode xmlNode)
		{
			name = xmlNode.Attributes["name"].Value;
			// hasChoice must be present, and only the exact text false clears the flag.
			if (xmlNode.Attributes["hasChoice"].Value.Equals("false")) {
				hasChoice = false;
			}

			messages = new List<string> ();
			responses = new Dictionary<string, Decision> ();

			XmlNodeList conversation = xmlNode.SelectNodes ("message");
			foreach (XmlNode con in conversation) {
				// Literal backslash-n turns into a newline and tabs are dropped, so Guard with
				// text a\nb prints on two lines.
				messages.Add(con.Attributes ["name"].Value+": "+con.InnerText.Replace ("\\n", "\n").Replace ("\t", ""));
			}

			XmlNodeList choices = xmlNode.SelectNodes ("choice");
			foreach (XmlNode c in choices) {
				// Dictionary.Add throws on a repeated choice identifier.
				responses.Add (c.Attributes ["identifier"].Value, new Decision (c));
			}
		}
	}
}
