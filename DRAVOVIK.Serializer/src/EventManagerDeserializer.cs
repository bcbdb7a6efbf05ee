/*
 * Reads an event manager and its events from an XML node. The constructor hands the node and the
 * handler to the base class and then calls Deserialize, which in turn uses createElement to look
 * up the manager by name through EventManagerSupport. Event child nodes are indexed by name on the
 * first getEvent call. Each lookup then builds a fresh EventDeserializer that gets the registered
 * created-handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer
{
    public class EventManagerDeserializer : Deserializer
    {

        #region Fields and Eigenschaften
        private ISerializableEventManager eventmanager;
        private Hashtable htEvents;

        protected override ITSTESerializable Element
        {
            get { return eventmanager; }
        }

        public ISerializableEventManager EventManager
        {
            get { return eventmanager; }
        }

        public override string[] knownAttributes
        {
            get { return knowAttribs(); }
        }

        #endregion

        #region Konstruktor
        public EventManagerDeserializer(XmlNode nodEventManager)
            : this(nodEventManager, null)
        { }

        public EventManagerDeserializer(XmlNode nodEventManager, ITSTESerializableCreatedHandler Handler)
            : base(nodEventManager, Handler)
        {
            Deserialize();
        }
        #endregion

        /// <summary>
        /// Any exception from the lookup is swallowed and reported as ObjektTypen.none, and in that
        /// case eventmanager keeps its previous value.
        /// </summary>
        protected override ObjektTypen createElement(string Name)
        {
            ObjektTypen typ;

            typ = ObjektTypen.none;
            try
            {
                eventmanager = EventManagerSupport.Support.getEventManager(Name);
                typ = ObjektTypen.EventManager;
            }
            catch
            { }

            return typ;
        }

        /// <summary>
        /// Always false, so no attribute is reported as present for an event manager.
        /// </summary>
        public override bool existsAttribut(string Name)
        {
            return false;
        }

        /// <summary>
        /// Returns null for a null name, for an unknown name, or when any exception is thrown while
        /// the event is deserialized.
        /// </summary>
        public ISerializableEvent getEvent(string Name)
        {
            ISerializableEvent evt;
            EventDeserializer evtd;
            //Elemente holen, sofern sie noch nicht gesetzt sind;
            if (htEvents == null)
            {
                // The table is filled only once. Only Event elements that have both a Class and a
                // Name attribute are indexed, keyed by Name. Hashtable.Add throws on a repeated
                // Name, and that exception leaves this method uncaught.
                htEvents = new Hashtable(40);
                foreach (XmlNode nod in nodData.SelectNodes("Event"))
                    if (nod.NodeType.Equals(XmlNodeType.Element) && (nod.Attributes.GetNamedItem("Class") != null && nod.Attributes.GetNamedItem("Name") != null))
                        htEvents.Add(nod.Attributes.GetNamedItem("Name").Value, nod);
            }

            if (Name == null)
                return null;

            try
            {
                // For an unknown name the Hashtable indexer gives a null node here, and any
                // exception that follows is caught below.
                evtd = new EventDeserializer((XmlNode)htEvents[Name], registeredITSTESerializableCreatedHandler);
                evt = evtd.Event;
            }
            catch
            {
                evt = null;
            }

            return evt;
        }

        public string[] getEventNamen()
        {
            string[] Result = null;
            // Passing null fills the cache and returns before any event is built. The key order
            // follows the Hashtable, not the document order.
            getEvent(null);
            if (htEvents != null)
            {
                Result = new string[htEvents.Count];
                htEvents.Keys.CopyTo(Result, 0);
            }
            return Result;
        }
    }
}
