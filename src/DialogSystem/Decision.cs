/*
 * Builds one dialogue choice from an XML node: its identifier, an optional command and continue
 * target, and its speaker-prefixed messages.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace DialogSystem
{
	public class Decision {
		public XmlNode xml;
		public string identifier;
		public string command;
		public string cont;
		public List<string> messages = new List<string> ();

		public Decision(XmlNode choice){
			this.xml = choice;
			this.identifier = xml.Attributes ["identifier"].InnerText;
				
			// Without a command child, SelectSingleNode returns null, so the exception is
			// swallowed and command stays null.
			try
			{
				this.command = xml.SelectSingleNode ("command").InnerText;
			} catch (System.Exception) {

			}
			Debug.Log(command);

			XmlNodeList messageTemps = xml.SelectNodes ("message");
			foreach (XmlNode m in messageTemps) {
				messages.Add(m.Attributes ["name"].Value+": "+m.InnerText);
			}

			try
			{
				// cont likewise stays null when no continue element or id attribute exists.
				this.cont = xml.SelectSingleNode ("continue").Attributes ["id"].Value;
			} catch (System.Exception) {

			}

		}
	}
}
