/*
 * Extends the WinForms button so its state can be saved to and restored from the DRAVOVIK
 * serializer as named attributes. Serialize compares properties with a newly constructed Button
 * and writes only the ones that differ, after the shared default attributes. Deserialize reads the
 * shared defaults first, then applies each attribute only when it is present, so anything left out
 * keeps its current value. The two methods agree only through attribute keys and value encodings,
 * such as enums stored as int and Padding packed into a Rectangle, so changing one side needs the
 * matching change on the other.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using DRAVOVIK.Serializer;

namespace DRAVOVIK.Controls.Buttons
{
	/// <summary>
	/// Button that pairs its serialization methods with a fixed class name and an event manager
	/// slot; the attributes make Click the designer's default event and Text its default property.
	/// </summary>
	[ DefaultEvent("Click") ]
	[ ToolboxBitmap(typeof( Button) ) ]
	[ DefaultProperty("Text")]
	public class Button20 : System.Windows.Forms.Button
	, ISerializableCtrl
	{
		
		/// <summary>
		/// Returns false when Data is not a CtrlDeserializer, or when the shared default attributes
		/// fail, in which case none of the button-specific attributes below are applied.
		/// </summary>
		public bool Deserialize(Deserializer Data)
		{
			bool retval = false;
			CtrlDeserializer data = Data as CtrlDeserializer;

			if(data != null)
			{
				retval = data.deserializeDefaultAttribute();
				if(retval == false ){
					return retval;
				}
				if(data.existsAttribut("AutoEllipsis"))
				{
					this.AutoEllipsis = data.getBool("AutoEllipsis");
				}
				if(data.existsAttribut("AutoScrollOffset"))
				{
					this.AutoScrollOffset = data.getPoint("AutoScrollOffset");
				}
				if(data.existsAttribut("AutoSize"))
				{
					this.AutoSize = data.getBool("AutoSize");
				}
				if(data.existsAttribut("AutoSizeMode"))
				{
					this.AutoSizeMode = (AutoSizeMode)data.getInt("AutoSizeMode");
				}
				if(data.existsAttribut("BackgroundImageLayout"))
				{
					this.BackgroundImageLayout = (ImageLayout)data.getInt("BackgroundImageLayout");
				}
				// The stored value is a control name, matched by Name against this button's child
				// controls; the first match wins, and the as cast leaves ContextMenuStrip null if
				// that control is not a ContextMenuStrip. With no match the property is left
				// unchanged.
				if(data.existsAttribut("ContextMenuStrip"))
				{
					string ctrlname =  data.getString("ContextMenuStrip");
					foreach(System.Windows.Forms.Control c in this.Controls)
					{
						if(ctrlname.Equals(c.Name))
						{
							this.ContextMenuStrip = c as ContextMenuStrip;
							break;
						}
					}
				}
				
				if(data.existsAttribut("DialogResult"))
				{
					this.DialogResult = (DialogResult)data.getInt("DialogResult");
				}
				if(data.existsAttribut("DoubleBuffered"))
				{
					this.DoubleBuffered = data.getBool("DoubleBuffered");
				}
				if(data.existsAttribut("FlatStyle"))
				{
					this.FlatStyle = data.getFlatStyle("FlatStyle");
				}
				// The image is read under the key Image1, the same key Serialize writes it under.
				if(data.existsAttribut("Image1"))
				{
					this.Image = data.getImage("Image1");
				}
				if(data.existsAttribut("ImageAlign"))
				{
					this.ImageAlign = data.getContentAlignment("ImageAlign");
				}
				if(data.existsAttribut("ImageIndex"))
				{
					this.ImageIndex = data.getInt("ImageIndex");
				}
				if(data.existsAttribut("ImageKey"))
				{
					this.ImageKey = data.getString("ImageKey");
				}
				if(data.existsAttribut("ImageList"))
				{
					
				}
				// Margin arrives packed in a Rectangle whose Width and Height carry the right and
				// bottom values, so Rectangle(2,4,6,8) becomes a Padding with left 2, top 4, right
				// 6, bottom 8.
				if(data.existsAttribut("Margin"))
				{
					Rectangle tmp = data.getRectangle("Margin");
					this.Margin = new Padding(tmp.Left,tmp.Top,tmp.Width,tmp.Height);
				}
				if(data.existsAttribut("MaximumSize"))
				{
					this.MaximumSize = data.getSize("MaximumSize");
				}
				if(data.existsAttribut("MinimumSize"))
				{
					this.MinimumSize= data.getSize("MinimumSize");
				}
				if(data.existsAttribut("Padding"))
				{
					Rectangle tmp = data.getRectangle("Padding");
					this.Padding = new Padding(tmp.Left,tmp.Top,tmp.Width,tmp.Height);
				}
				if(data.existsAttribut("ResizeRedraw"))
				{
					this.ResizeRedraw = data.getBool("ResizeRedraw");
				}
				if(data.existsAttribut("RightToLeft"))
				{
					this.RightToLeft = data.getRightToLeft("RightToLeft");
				}
				if(data.existsAttribut("TextAlign"))
				{
					this.TextAlign = data.getContentAlignment("TextAlign");
				}
				if(data.existsAttribut("TextImageRelation"))
				{
					this.TextImageRelation = (TextImageRelation)data.getInt("TextImageRelation");
				}
				if(data.existsAttribut("UseVisualStyleBackColor"))
				{
					this.UseVisualStyleBackColor = data.getBool("UseVisualStyleBackColor");
				}
				if(data.existsAttribut("UseWaitCursor"))
				{
					this.UseWaitCursor = data.getBool("UseWaitCursor");
				}
				
				
				if(data.existsAttribut("FlatStyle"))
				{
					this.FlatStyle = (FlatStyle)data.getInt("FlatStyle");
				}
				
				
				// FlatAppearance values are set one by one on the button's existing FlatAppearance
				// object.
				if(data.existsAttribut("FlatAppearance.BorderColor"))
				{
					this.FlatAppearance.BorderColor = data.getColor("FlatAppearance.BorderColor");
				}
				if(data.existsAttribut("FlatAppearance.BorderSize"))
				{
					this.FlatAppearance.BorderSize = data.getInt("FlatAppearance.BorderSize");
				}
				if(data.existsAttribut("FlatAppearance.CheckedBackColor"))
				{
					this.FlatAppearance.CheckedBackColor = data.getColor("FlatAppearance.CheckedBackColor");
				}
				if(data.existsAttribut("FlatAppearance.MouseDownBackColor"))
				{
					this.FlatAppearance.MouseDownBackColor = data.getColor("FlatAppearance.MouseDownBackColor");
				}
				if(data.existsAttribut("FlatAppearance.MouseOverBackColor"))
				{
					this.FlatAppearance.MouseOverBackColor = data.getColor("FlatAppearance.MouseOverBackColor");
				}
			}
			
			return retval;
		}
		
		/// <summary>
		/// Returns false when Data is not a CtrlSerializer or when the default attributes fail to
		/// serialize; the new Button used as the comparison baseline is also handed to
		/// serializeDefaultAttribute.
		/// </summary>
		public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
		{
			bool retval = false;
			CtrlSerializer data = Data as CtrlSerializer;
			
			if(data != null){
				Button dummy = new Button();
				
				
				retval = data.serializeDefaultAttribute(dummy);
				
				if(retval == false ){
					return retval;
				}
				
				
				// Each check from here on writes an attribute only when this button's value
				// differs from the new Button's, so unchanged properties produce no output.
				if(dummy.FlatStyle != this.FlatStyle)
				{
					data.addAttribut("FlatStyle",(int)this.FlatStyle);
				}
				
				
				if(dummy.FlatAppearance.BorderColor != this.FlatAppearance.BorderColor)
				{
					data.addAttribut("FlatAppearance.BorderColor",this.FlatAppearance.BorderColor);
				}
				if(dummy.FlatAppearance.CheckedBackColor != this.FlatAppearance.CheckedBackColor)
				{
					data.addAttribut("FlatAppearance.CheckedBackColor",this.FlatAppearance.CheckedBackColor);
				}
				if(dummy.FlatAppearance.MouseDownBackColor != this.FlatAppearance.MouseDownBackColor)
				{
					data.addAttribut("FlatAppearance.MouseDownBackColor",this.FlatAppearance.MouseDownBackColor);
				}
				if(dummy.FlatAppearance.MouseOverBackColor != this.FlatAppearance.MouseOverBackColor)
				{
					data.addAttribut("FlatAppearance.MouseOverBackColor",this.FlatAppearance.MouseOverBackColor);
				}
				if(dummy.FlatAppearance.BorderSize != this.FlatAppearance.BorderSize)
				{
					data.addAttribut("FlatAppearance.BorderSize",this.FlatAppearance.BorderSize);
				}
				
				
				if(dummy.AutoEllipsis != this.AutoEllipsis)
				{
					data.addAttribut("AutoEllipsis",this.AutoEllipsis);
				}
				if(dummy.AutoScrollOffset != this.AutoScrollOffset)
				{
					data.addAttribut("AutoScrollOffset",this.AutoScrollOffset);
				}
				if(dummy.AutoSize != this.AutoSize)
				{
					data.addAttribut("AutoSize",this.AutoSize);
				}
				if(dummy.AutoSizeMode != this.AutoSizeMode)
				{
					data.addAttribut("AutoSizeMode",(int)this.AutoSizeMode);
				}
				if(dummy.BackgroundImageLayout != this.BackgroundImageLayout)
				{
					data.addAttribut("BackgroundImageLayout",(int)this.BackgroundImageLayout);
				}
				// The new Button has no context menu strip, so this branch runs only when one is
				// assigned here; only its Name is stored, which Deserialize resolves back by name.
				if(dummy.ContextMenuStrip != this.ContextMenuStrip)
				{
					data.addAttribut("ContextMenuStrip",this.ContextMenuStrip.Name);
				}
				if(dummy.DialogResult != this.DialogResult)
				{
					data.addAttribut("DialogResult",(int)this.DialogResult);
				}
				if(dummy.FlatStyle != this.FlatStyle)
				{
					data.addAttribut("FlatStyle",this.FlatStyle);
				}
				// The dummy has no image, so this writes whenever an image is assigned, under the
				// key Image1.
				if(dummy.Image != this.Image)
				{
					data.addAttribut("Image1",this.Image);
				}
				if(dummy.ImageAlign != this.ImageAlign)
				{
					data.addAttribut("ImageAlign",this.ImageAlign);
				}
				if(dummy.ImageIndex != this.ImageIndex)
				{
					data.addAttribut("ImageIndex",this.ImageIndex);
				}
				if(dummy.ImageKey != this.ImageKey)
				{
					data.addAttribut("ImageKey",this.ImageKey);
				}
				
				if(this.ImageList != dummy.ImageList)
				{
				}
				
				// Padding is stored as Rectangle(Left, Top, Right, Bottom); a Margin of 3,5,7,9
				// becomes Rectangle(3,5,7,9), which Deserialize turns back into the same Padding.
				if(dummy.Margin != this.Margin)
				{
					Padding tmp = this.Margin;
					Rectangle tmpRect = new Rectangle(tmp.Left,this.Margin.Top,this.Margin.Right,this.Margin.Bottom);
					data.addAttribut("Margin",tmpRect);
				}
				if(dummy.MaximumSize != this.MaximumSize)
				{
					data.addAttribut("MaximumSize",this.MaximumSize);
				}
				if(dummy.MinimumSize != this.MinimumSize)
				{
					data.addAttribut("MinimumSize",this.MinimumSize);
				}
				if(dummy.Padding != this.Padding)
				{
					Padding tmp = this.Padding;
					Rectangle tmpRect = new Rectangle(tmp.Left,this.Padding.Top,this.Padding.Right,this.Padding.Bottom);
					
					data.addAttribut("Padding",tmpRect);
				}
				
				if(dummy.RightToLeft != this.RightToLeft)
				{
					data.addAttribut("RightToLeft",this.RightToLeft);
				}
				if(dummy.TextAlign != this.TextAlign)
				{
					data.addAttribut("TextAlign",this.TextAlign);
				}
				if(dummy.TextImageRelation != this.TextImageRelation)
				{
					data.addAttribut("TextImageRelation",(int)this.TextImageRelation);
				}
				if(dummy.UseVisualStyleBackColor != this.UseVisualStyleBackColor)
				{
					data.addAttribut("UseVisualStyleBackColor",this.UseVisualStyleBackColor);
				}
				if(dummy.UseWaitCursor != this.UseWaitCursor)
				{
					data.addAttribut("UseWaitCursor",this.UseWaitCursor);
				}
				
			}
			return retval;
		}

		#region Standard Attribute
		/// <summary>
		/// Klasse um einen DRAVOVIK Controll zu erstellen
		/// </summary>
		public string ClassName {
			// Fixed identifier for this control type, independent of the instance's Name.
			get {
				return "Button20";
			}
		}
		
		
		/// <summary>
		/// Holds whatever event manager a caller assigns; neither serialization method in this
		/// class reads it.
		/// </summary>
		private ISerializableEventManager eventmanager = null;
		public ISerializableEventManager EventManager {
			get {
				return eventmanager;
			}
			set {
				eventmanager = value;
			}
		}
		
		/// <summary>
		/// Hides the inherited Name only to attach designer attributes; reads and writes pass
		/// straight through to the base property.
		/// </summary>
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
