/*
 * Writes one command as an element under a parent node. The public constructor creates a Cmd
 * element and stamps it with the command's Class and ID attributes; the addAttribut overloads then
 * record typed values through the inherited createAttribut. Each overload returns true exactly
 * when createAttribut returned an attribute. The protected constructor lets subclasses choose
 * another element name and decide for themselves when to call initializeCmdNode.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Drawing;

namespace DRAVOVIK.Serializer
{
	/// <included/>
	/// <summary>
	/// Zusammenfassung für CmdSerializer.
	/// </summary>
	public class CmdSerializer:Serializer
	{
		#region statischer Initialisierer

			/// <summary>
			/// The element is created first, then Class and ID are written, so Command must not be
			/// null and should carry its ClassName and CommandID before this call.
			/// </summary>
			public CmdSerializer(XmlNode Parent, ISerializableCommand Command):this(Parent,"Cmd")
			{
				initializeCmdNode(Command);
			}
			
			protected internal CmdSerializer(XmlNode Parent,string NodeName):base(Parent,NodeName)
			{
			}
		
		#endregion
		
		#region Methoden

            public bool addAttribut(string Name, byte[] Wert)
			{
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name, Point[] Wert)
			{
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,string[] Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

            /// <summary>
            /// A command reference is stored as its CommandID string, not by content; a null
            /// command writes nothing and still reports true.
            /// </summary>
            public bool addAttribut(string Name, ISerializableCommand Wert)
            {
                if(Wert == null) return true;
                else return addAttribut(Name,Wert.CommandID);
            }

            public bool addAttribut(string Name, bool Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,byte Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,char Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}
    
			public bool addAttribut(string Name,StringCollection Wert)
			{
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,decimal Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,Double Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,short Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,int Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,long Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,sbyte Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}
			public bool addAttribut(string Name,float Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,string Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,ushort Wert)
			{	
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,uint Wert)
			{
				return !(null == createAttribut(Name,Wert));
			}

			public bool addAttribut(string Name,ulong Wert)
			{
				return !(null == createAttribut(Name,Wert));
			}

			/// <summary>
			/// Message box enums are stored as their int value, so MessageBoxButtons.YesNo becomes
			/// 4 and must be read back as an int; the MessageBoxIcon overload below does the same.
			/// </summary>
			public bool addAttribut(string Name,MessageBoxButtons Wert)
			{
				return this.addAttribut(Name,(int) Wert);
			}

			public bool addAttribut(string Name,MessageBoxIcon Wert)
			{
				return this.addAttribut(Name,(int) Wert);
			}
        
        #endregion

        #region weitere Methoden
			
			
			/// <summary>
			/// Appends Class and ID to this serializer's own element. A second call replaces the
			/// earlier values, because XmlAttributeCollection.Append removes an existing attribute
			/// with the same name.
			/// </summary>
			protected internal void initializeCmdNode(ISerializableCommand Command)
			{
				XmlAttribute att1 = doc.CreateAttribute("Class");
				att1.Value = Command.ClassName;
				nodElement.Attributes.Append(att1);
            	
				XmlAttribute att2 = doc.CreateAttribute("ID");
				att2.Value = Command.CommandID;
				nodElement.Attributes.Append(att2);
			}			
			
		#endregion
	}
}
