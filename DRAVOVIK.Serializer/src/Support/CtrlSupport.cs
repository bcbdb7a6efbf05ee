using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Summary description for ControlSupport.
	/// </summary>
	public class CtrlSupport  : ComponentSupport
	{
		/// <summary>
		/// This hides the inherited field of the same name. These names are added to the component
		/// requirements, so a control must satisfy all four.
		/// </summary>
		private static string[] benoetigteTypen = {"DRAVOVIK.Serializer.ISerializableCtrl", "System.Windows.Forms.Control"};
		private static string SchemaFile = "tfc.xsd";
		private static string TextFile = "ctrl.tfc";
		/// <summary>
		/// This is a separate instance with its own tables. It reads the same catalogue file but
		/// checks it against the stricter type list.
		/// </summary>
		private static CtrlSupport ctrlSupport = new CtrlSupport();


		private CtrlSupport() : base(benoetigteTypen, ref TextFile, ref SchemaFile) {
		}
		/// <summary>
		/// Erstellt ein Ctrl anhand des gewünschten Types
		/// </summary>
		/// <param name="item">Der gewünschte Type</param>
		/// <returns>Das instanzierte Ctrl</returns>
		public  Control getControl (ToolboxItem item)
		{
			// A null result from getComponent casts to a null Control. A component that is not a
			// Control would throw InvalidCastException, but the required types rule that out.
			return (Control)getComponent(item);
		}
		/// <summary>
		/// Erstellt ein Ctrl anhand des gewünschten Namens
		/// </summary>
		/// <param name="Name">Der gewünschte Name</param>
		/// <returns>Das instanzierte Ctrl</returns>
		public Control getControl(string Name) 
		{
			return (Control)getComponent(Name);
		}

		/// <summary>
		/// Liefert die Instanz der CtrlSupport
		/// </summary>
		public static CtrlSupport Support
		{
			get { 
				return ctrlSupport;
			}
		}
		/// <summary>
		/// Überprüft diesen Type auf die Implementierung der benötigten Interfaces
		/// </summary>
		/// <param name="type">Type</param>
		/// <returns>Implementiert type die benötigten Interafces?</returns>
		public bool isSerializableCtrl(Type type) {

			// The check uses this instance's list, which includes the control requirements.
			return isSerializableComponent(type);
		}
	}
}
