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
        /// Liest die Daten des Commands.
        /// </summary>
        public bool Deserialize(Hashtable CmdDeserializers)
        {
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
