/*
 * Rebuilds an event object from an XML node: construction runs Deserialize, keeps the event that
 * createElement obtains from EventSupport by name, and then sets its EventName from the node's
 * "Name" attribute. The get methods convert named attributes through the base class's conversion
 * helpers.
 */
using System;
using System.Xml;

using DRAVOVIK.Serializer.Support;


namespace DRAVOVIK.Serializer
{
    /// <summary>
    /// Diese Klasse deserialisiert ISerializableEvent - Derivate
    /// </summary>
    public class EventDeserializer : Deserializer
    {
        /// <summary>
        /// The deserialized event; both Element and Event return this field.
        /// </summary>
        private ISerializableEvent evnt;

        /// <summary>
        /// Chains to the main constructor with a null handler.
        /// </summary>
        public EventDeserializer(XmlNode nodEvent) : this(nodEvent, null)
        {
        }

        /// <summary>
        /// Erzeugt ISerializableEvent - Derivate
        /// </summary>
        /// <param name="nodEvent"> </param>
        public EventDeserializer(XmlNode nodEvent, ITSTESerializableCreatedHandler Handler)
            : base(nodEvent, Handler)
        {
            //Erzeugt das ISerializableEvent - Derivat
            Deserialize();
            // Runs after Deserialize and expects evnt to be set by then and the node to carry a
            // "Name" attribute, whose value is copied onto the event.
            Event.EventName = nodData.Attributes.GetNamedItem("Name").Value;
        }

        /// <summary>
        /// Erzeugt ISerializableEvent-Derivate
        /// </summary>
        /// <param name="Name">
        ///        </param>
        protected override ObjektTypen createElement(String Name)
        {

            // Any exception from EventSupport is swallowed, leaving ObjektTypen.none as the result
            // and evnt unchanged.
            ObjektTypen rc = ObjektTypen.none;

            try
            {
                evnt = EventSupport.Support.getEvent(Name);
                rc = ObjektTypen.Event;
            }
            catch
            {
                //Falls alle Stricke reisen...
            }

            return rc;
        }

        public override bool existsAttribut(string Name)
        {
            return existsAttrib(Name);
        }

        /* ----------Daten bezogene Methoden------------------------- */

        public bool getBool(String Name)
        {
            return toBool(Name);
        }

        public byte getByte(String Name)
        {
            return toByte(Name);
        }

        public char getChar(String Name)
        {
            return toChar(Name);
        }

        public decimal getDecimal(String Name)
        {
            return toDecimal(Name);
        }

        public double getDouble(String Name)
        {
            return toDouble(Name);
        }

        public float getFloat(String Name)
        {
            return toFloat(Name);
        }

        public int getInt(String Name)
        {
            return toInt(Name);
        }

        public long getLong(String Name)
        {
            return toLong(Name);
        }

        public sbyte getSByte(String Name)
        {
            return toSByte(Name);
        }

        public short getShort(String Name)
        {
            return toShort(Name);
        }

        public String getString(String Name)
        {
            String s = toString(Name);

            // A null from toString is turned into an empty string, so callers never get null here.
            if (s == null)
            {
                return "";
            }
            return s;
        }

        public uint getUInt(String Name)
        {
            return toUInt(Name);
        }

        public ulong getULong(String Name)
        {
            return toULong(Name);
        }

        public ushort getUShort(String Name)
        {
            return toUShort(Name);
        }

        protected override ITSTESerializable Element
        {
            get
            {
                return evnt;
            }
        }


        public ISerializableEvent Event
        {
            get
            {
                return evnt;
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
