/*
 * Provides one shared instance that lists event-manager classes grouped for a toolbox and creates
 * event managers by name, using the class-name and group tables inherited from BaseSupport. Group
 * names come from the group table. Toolbox items are built only for classes whose type passes the
 * check against ISerializableEventManager, and the rest are reported through a type-not-found
 * event.
 */
using System;
using System.Drawing.Design;
using DRAVOVIK.Serializer;
using System.Collections.Specialized;
using System.Collections;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Support-Klasse um auf die Eventmanager zugreifen zu können
	/// Singleton
	/// </summary>
	public class EventManagerSupport : BaseSupport
	{
		#region ATTRIBUTES
		public static EventManagerSupport Support
		{
			get { return eventmanagerSupport; }
		}
		public StringCollection ToolboxGruppen
		{
			get 
			{ 
				StringCollection ret = new StringCollection();

				IEnumerator enu = htClassGruppe.Values.GetEnumerator();

				while(enu.MoveNext())
				{
					// Keeps each group name once, in the order the enumeration first yields it;
					// for example, values "A", "B", "A" give "A", "B".
					if(!ret.Contains((string) enu.Current))
						ret.Add((string) enu.Current);
				}
			
				return ret;
			}
		}
		#endregion ATTRIBUTES

		#region CONSTRUCTORS
		private EventManagerSupport() : base(ref TextFile, ref SchemaFile)
		{
			
		}
		#endregion CONSTRUCTORS

		#region METHODS
		public ISerializableEventManager getEventManager(ToolboxItem item)
		{
			return (ISerializableEventManager) getObject(item.TypeName, benoetigteTypen);
		}
		public ISerializableEventManager getEventManager(string Name)
		{
			return (ISerializableEventManager)getObject(Name, benoetigteTypen);
		}
		public ToolboxItem[]  getToolboxItems(string Gruppe)
		{
			ToolboxItem[] ret = null;

			ArrayList arrayret = new ArrayList();

			IEnumerator enu = htclassname.Keys.GetEnumerator();

			while(enu.MoveNext())
			{
				if( ((string)htClassGruppe[enu.Current.ToString()]).Equals(Gruppe) ) //gehört der Eventmanager zu der gesuchten Gruppe
				{
					Type type = getTypeOf(enu.Current.ToString());

					if(isTypeOf(type , benoetigteTypen))
					{
						arrayret.Add(new ToolboxItem(type));
					}
					else
					{
						// The class is left out of the result and reported with the
						// missing-interfaces reason.
						fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces,(string)enu.Current);
					}
				}
			}

			// Copies the list into a typed array, so a group with no matching classes yields an
			// empty array rather than null.
			ret = new ToolboxItem[arrayret.Count];

			for(int i= 0 ; i < arrayret.Count ; i++)
			{
				ret[i] = (ToolboxItem) arrayret[i];
			}
			
			return ret; 
		}
		public bool isSerializableEventManager(Type type)
		{
			return isTypeOf(type , benoetigteTypen);
		}
		#endregion METHODS

		
		#region attributes
		private static string[] benoetigteTypen = { "DRAVOVIK.Serializer.ISerializableEventManager" }; 
		private static string SchemaFile = "tfc.xsd";
		private static string TextFile = "evnt.tfc";
		/// <summary>
		/// Declared after the file names because static initializers run in textual order, so the
		/// constructor receives those names already set.
		/// </summary>
		private static EventManagerSupport eventmanagerSupport = new EventManagerSupport();
		#endregion attributes

	}
}
