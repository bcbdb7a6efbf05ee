/*
 * Rebuilds a script and its commands from a "Script" node. The base class creates the script
 * command itself, and each "Cmd" child gets its own CmdDeserializer, all collected in one table
 * keyed by command ID, with the script's own deserializer included. Every entry is created before
 * any is deserialized, because each one receives the complete table. Commands that cannot be
 * created or deserialized are skipped silently.
 */
using System.Collections;
using DRAVOVIK.Serializer;
using System.Xml;
using DRAVOVIK.Serializer.Support;
using System.Windows.Forms;

namespace DRAVOVIK.Serializer
{
  public class ScriptDeserializer : CmdDeserializer
  {
    private Hashtable htCmdDeserializer;
    private ISerializableScript script;
    
    public ScriptDeserializer(XmlNode nodScript) : this(nodScript, null)
    {
    }
    
    public ScriptDeserializer(XmlNode nodScript, ITSTESerializableCreatedHandler Handler):base(nodScript,Handler)
    {
      // Command is null when the script object could not be created; then only a warning is shown,
      // and Script and htCommandDSs stay null.
      if(Command!=null)
      {
        ((ISerializableScript) Command).ScriptName=nodData.Attributes.GetNamedItem("Name").Value;
        htCmdDeserializer = new System.Collections.Hashtable(50);
        htCmdDeserializer.Add(Command.CommandID, this);
        foreach(XmlNode nod in nodData.SelectNodes("Cmd"))
        {
          try
          {
            CmdDeserializer CmdDS = new CmdDeserializer(nod,Handler);
            // A duplicate command ID makes Add throw, so only the first command with that ID is
            // kept.
            htCmdDeserializer.Add(CmdDS.Command.CommandID, CmdDS);
          }
          catch 
          {}
        }
        foreach(string s in htCmdDeserializer.Keys)
        {
          try
          {
            ((CmdDeserializer) htCmdDeserializer[s]).Deserialize(htCmdDeserializer);
          }
          catch 
          {}
        }
        script = (ISerializableScript) Command;
      }
      else
      {
        string ScriptName="";
        try{ScriptName = nodScript.Attributes.GetNamedItem("Name").Value;}catch{}
        MessageBox.Show("Das Script '"+ScriptName+"' konnte nicht geladen werden."+
          "\n Eventuell fehlt eine DLL, oder eine benötigte Klasse wurde in der Konfiguration nicht deklariert.",
          "Scriptladefehler...",MessageBoxButtons.OK,MessageBoxIcon.Warning);
      }
    }

    public System.Collections.Hashtable htCommandDSs
    {
      get
      {
        return htCmdDeserializer;
      }
    }
    
    public ISerializableScript Script
    {
      get
      {
        return script;
      }
    }
  }
}
