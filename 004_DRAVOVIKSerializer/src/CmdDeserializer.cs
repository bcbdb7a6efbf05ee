using System;
using System.Collections;
using System.Xml;

using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer
{
    /// <summary>
    /// Diese Klasse deserialisiert ISerializableCommand - Derivate (Gegenstück zu CmdSerializer)
    /// </summary>
    public class CmdDeserializer : Deserializer
    {
        private ISerializableCommand cmd;
        private Hashtable htCmdDeserializer;

        /// <summary>
        /// Erzeugt das Command und setzt seine CommandID; die Daten werden erst in
        /// Deserialize(Hashtable) gelesen, wenn alle Commands des Scripts bekannt sind.
        /// </summary>
        public CmdDeserializer(XmlNode nodCmd, ITSTESerializableCreatedHandler Handler)
            : base(nodCmd, Handler)
        {
            if (!createElement(ElementName).Equals(ObjektTypen.none))
                cmd.CommandID = nodData.Attributes.GetNamedItem("ID").Value;
        }

        /// <summary>
        /// Liest die Daten des Commands. Die Tabelle (CommandID -> CmdDeserializer) löst die
        /// Verweise auf andere Commands auf (getCommand).
        /// </summary>
        public bool Deserialize(Hashtable CmdDeserializers)
        {
            htCmdDeserializer = CmdDeserializers;
            return Deserialize();
        }

        /// <summary>
        /// Erzeugt ISerializableCommand-Derivate; ein bereits erzeugtes Command bleibt erhalten.
        /// </summary>
        protected override ObjektTypen createElement(String Name)
        {
            try
            {
                if (cmd == null)
                    cmd = CmdSupport.Support.getCommand(Name);
            }
            catch
            {
            }
            return cmd == null ? ObjektTypen.none : ObjektTypen.Command;
        }

        public override bool existsAttribut(string Name)
        {
            return existsAttrib(Name);
        }

        /// <summary>
        /// Liefert das Command, dessen CommandID unter Name gespeichert ist, oder null.
        /// </summary>
        public ISerializableCommand getCommand(String Name)
        {
            String ID = toString(Name);
            if (ID == null || htCmdDeserializer == null || !htCmdDeserializer.ContainsKey(ID))
                return null;
            return ((CmdDeserializer)htCmdDeserializer[ID]).Command;
        }

        protected override ITSTESerializable Element
        {
            get
            {
                return cmd;
            }
        }

        public ISerializableCommand Command
        {
            get
            {
                return cmd;
            }
        }

        public override String[] knownAttributes
        {
            get
            {
                return knowAttribs();
            }
        }
    }
}
