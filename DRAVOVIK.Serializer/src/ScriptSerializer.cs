/*
 * Writes a script as a Script element whose own attributes describe its single start command,
 * followed by one Cmd child for each other command. The constructor numbers all commands and looks
 * for the start command, then either initializes the element or removes it again. SerializeScript
 * then writes the commands and reports whether all of them succeeded.
 */
using System.Xml;
using System.Collections;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer
{
	/// <included/>
	/// <summary>
	/// Zusammenfassung für ScriptSerializer.
	/// </summary>
	public class ScriptSerializer:CmdSerializer
	{
		ArrayList alCommands;
		ISerializableScript Startpunkt;

        public ScriptSerializer(string ScriptName, XmlNode Parent, ArrayList CommandList):base(Parent,"Script")
		{
			if(CommandList != null && CommandList.Count > 0)
			{
				this.alCommands = CommandList;
				// With ScriptName S and three commands, the IDs become S1, S2 and S3 in list
				// order; the start command is then removed from the caller's list.
				this.Startpunkt = setIDs(ScriptName);
				if(Startpunkt != null)
				{
					CommandList.Remove(Startpunkt);
					initializeCmdNode(Startpunkt);
					XmlAttribute att1 = doc.CreateAttribute("Name");
					att1.Value = ScriptName;
					nodElement.Attributes.Append(att1);
				}				
				else
				{
					// With no start command, or more than one, the element is removed and the
					// state cleared, so SerializeScript returns false.
					removeScript();
				}
			}
			else
			{
				removeScript();
			}
		}

		private void removeScript()
		{
			nodParent.RemoveChild(nodElement);
			this.doc = null;
			this.nodParent = null;
			this.nodElement = null;
			this.alCommands = null;
			this.Startpunkt = null;
		}
        
		public bool SerializeScript()
		{
			bool ret = true;			
			if(doc != null)
			{
				try
				{
					ret = ret && this.Startpunkt.Serialize(this);
					
					CmdSerializer cms;
					foreach(ISerializableCommand cm in this.alCommands)
					{
						cms = new CmdSerializer(this.nodElement,cm);
						// Because of the &&, once one command has failed, Serialize is no longer
						// called on the commands after it.
						ret = ret && cm.Serialize(cms);
					}
				}
				catch
				{
					ret = false;
				}
				return ret;
			}
			return false;
		}



		#region weitere Methoden
		private ISerializableScript setIDs(string ScriptName)
		{
			ISerializableScript ss = null;
			try
			{
				int i = 1;
				foreach(ISerializableCommand sc in this.alCommands)
				{
					sc.CommandID = ScriptName + i.ToString(DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo);
					i++;
					// Start commands are recognised by implementing ISerializableScript, looked up
					// by its full name. A second one makes the method return null at once, leaving
					// the commands after it without new IDs.
					if(sc.GetType().GetInterface("DRAVOVIK.Serializer.ISerializableScript",false) != null)
					{
						if(ss == null)
						{
							ss = (ISerializableScript) sc;
						}
						else
						{
							//es darf nur einen Startpunkt geben
							return null;
						}
					}
				}
				return ss;
			}
			catch
			{
				ss = null;
			}
			return ss;
		}

		#endregion
    }
}
