/*
 * Makes a WinForms panel serializable through the DRAVOVIK serializer, adding BorderStyle to the
 * shared default attributes whenever it differs from a new panel's. All of its members are
 * virtual, so derived containers can extend both directions and supply their own class name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using DRAVOVIK.Serializer;
using DRAVOVIK.Controls.Designers;
namespace DRAVOVIK.Controls.Containers
{
	/// <summary>
	/// Description of Container.
	/// </summary>
	[ Designer(typeof(DRAVOVIKRootDesigner), typeof(IRootDesigner)) ]
	[ToolboxBitmap(typeof(Panel))]
	public class DRAVOVIKPanel : Panel
	, ISerializableCtrl
	{		
		/// <summary>
		/// BorderStyle is applied before the default attributes, and the result of
		/// deserializeDefaultAttribute becomes the return value; a Data that is not a
		/// CtrlDeserializer yields false.
		/// </summary>
		public virtual bool Deserialize(Deserializer Data)
		{
			bool retval = false;
			CtrlDeserializer data = Data as CtrlDeserializer;
			if(data == null){
				return retval;
			}
			
			if(data.existsAttribut("BorderStyle"))
			{
				this.BorderStyle = data.getBorderStyle("BorderStyle");
			}
			
			return data.deserializeDefaultAttribute();
		}

		/// <summary>
		/// BorderStyle is written whenever the cast succeeds, whatever serializeDefaultAttribute
		/// returns; only that result is passed back.
		/// </summary>
		public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
		{
			bool retval = false;
			CtrlSerializer data = Data as CtrlSerializer;
			if(data != null){
				retval = data.serializeDefaultAttribute();
				
				// A new panel supplies the default BorderStyle to compare against.
				DRAVOVIKPanel dummy = new DRAVOVIKPanel();
				
				if(!this.BorderStyle.Equals(dummy.BorderStyle))
				{
					data.addAttribut("BorderStyle",this.BorderStyle);
				}
			}
			return retval;
		}
		#region Standard Attribute
		/// <summary>
		/// Klasse um einen DRAVOVIK Controll zu erstellen
		/// </summary>
		public virtual string ClassName {
			get {
				return "DRAVOVIKPanel";
			}
		}
		
		
		private ISerializableEventManager eventmanager = null;
		public virtual ISerializableEventManager EventManager {
			get {
				return eventmanager;
			}
			set {
				eventmanager = value;
			}
		}
		
		[Description("Name des Steuerelementes.")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Behavior")]
		[DefaultValue(typeof(string))]
		public new  string Name {
			get {
				return base.Name;
			}
			set {
				base.Name = value;
			}
		}
		#endregion
	}
}
