/*
 * Writes one event as an Event element that carries the event's name, and lets callers attach
 * primitive and string values to it. Each addAttribut overload passes the value to the base
 * createAttribut without an explicit target node and reports success as a non-null result.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace DRAVOVIK.Serializer
{
  public class EventSerializer : Serializer
  {
    /// <summary>
    /// The event object must also implement ITSTESerializable. Otherwise the cast throws
    /// InvalidCastException before the base constructor runs.
    /// </summary>
    public EventSerializer(XmlNode Parent, ISerializableEvent Event)
        : base(Parent, "Event", (ITSTESerializable)Event)
    {
      // The Name attribute takes Event.EventName as its value.
      XmlAttribute aAttr = doc.CreateAttribute("Name");
      aAttr.Value = Event.EventName;

      nodElement.Attributes.Append(aAttr);
    }

    /// <summary>
    /// Returns false only when createAttribut returns null. All overloads below follow the same
    /// rule.
    /// </summary>
    public bool addAttribut(String Name, Boolean Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }

    public bool addAttribut(String Name, Byte Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }

    public bool addAttribut(String Name, Char Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }

    public bool addAttribut(String Name, Decimal Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Double Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Int16 Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Int32 Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Int64 Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, SByte Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Single Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, String Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, UInt16 Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, UInt32 Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, UInt64 Wert)
    {
      return null == createAttribut(Name, Wert) ? false : true;
    }

    /// <summary>
    /// Gives callers inside the assembly the Event element itself, so they can append child nodes
    /// to it directly.
    /// </summary>
    internal XmlNode nodEvent
    {
      get
      {
        return nodElement;
      }
    }
  }
}
