/*
 * Writes a Windows Forms control and, recursively, its serializable child controls into an XML
 * element, mostly recording only properties whose values differ from a reference control of the
 * same kind. serializeDefaultAttribute gets that reference control, either passed in or looked up
 * by class name through CtrlSupport, and hands it down a chain: serializeDefaultAttribute20 calls
 * serializeContainerCtrl, which calls serializeScrollableCtrl, which calls serializeCtrl. Each
 * layer adds its own properties only if the layer below returned true. serializeToolStrip runs the
 * same chain before adding ToolStrip properties. Child controls go into a single "Ctrls" element
 * below CtrlNode, each written through its own nested CtrlSerializer.
 */
using System;
using System.Text;
using System.Xml;

using System.Windows.Forms;
using DRAVOVIK.Serializer.Support;
using System.Drawing;


namespace DRAVOVIK.Serializer
{
    /// <summary>
    /// Der Serializer für ISerializableCtrl
    /// </summary>
    public class CtrlSerializer : ComponentSerializer
    {

        /// <summary>
        /// Lazily created "Ctrls" child element of CtrlNode; it is created at most once per
        /// serializer, so repeated calls to addAttribut with a control collection append to the
        /// same element.
        /// </summary>
        private XmlNode nodCtrls = null;

        /// <param name="Parent"> </param>
        /// <param name="Ctrl"> </param>
        /// <param name="Handler">
        ///            Es können nur ITSTESerializable-Objekte serialisiert werden
        ///            und nur diese - alle anderen werden mit einer
        ///            InvalidCastException quittiert. </param>
        public CtrlSerializer(XmlNode Parent, ISerializableCtrl Ctrl, addIL Handler)
            : base(Parent, Ctrl, Handler)
        {
        }

        /// <summary>
        /// Wird es für eine nicht aus ISerializableComponent ableitende Klasse
        /// benötigt
        /// 
        /// Jedoch ist hierbei das Attribut des Serializer CompName mit einem
        /// Wert belegt
        /// 
        /// </summary>
        /// <param name="Parent"> </param>
        /// <param name="Ctrl"> </param>
        protected internal CtrlSerializer(XmlNode Parent, ISerializableCtrl Ctrl, string NodeName)
            : base(Parent, Ctrl, NodeName)
        {
        }


        /// <summary>
        /// Serializes each control in the collection whose type CtrlSupport reports as
        /// serializable; each gets a new CtrlSerializer rooted at the "Ctrls" element with the base
        /// image list handler and writes itself through Serialize. A null collection returns false
        /// and creates nothing, while an empty one still creates the "Ctrls" element and returns
        /// true.
        /// </summary>
        public bool addAttribut(System.Windows.Forms.Control.ControlCollection Wert)
        {
            bool rc = true;
            
            if (Wert != null)
            {
                if (nodCtrls == null)
                {
                    nodCtrls = doc.CreateElement("Ctrls");
                    CtrlNode.AppendChild(nodCtrls);
                }

                foreach (System.Windows.Forms.Control Ctrl in Wert)
                {
                    if (CtrlSupport.Support.isSerializableCtrl(Ctrl.GetType()))
                    {
                        // rc is overwritten for every child, so the returned value is the result
                        // of the most recently serialized child, or true when no child qualifies.
                        rc = ((ISerializableCtrl)Ctrl).Serialize(new CtrlSerializer(nodCtrls, 
                            (ISerializableCtrl)Ctrl, base.addImageList));
                    }
                }

                return rc;
            }
            return false;
        }

        public bool addAttribut(string Name, System.Windows.Forms.ContextMenu Wert)
        {
            return true;
        }
        
        /// <summary>
        /// Encodes the four padding edges as one attribute value in the order
        /// Left;Top;Right;Bottom, formatted with Konstanten.NumberFormatInfo; for example Left 4,
        /// Top 2, Right 6, Bottom 0 gives "4;2;6;0".
        /// </summary>
        public virtual bool addAttribut(System.String Name, System.Windows.Forms.ScrollableControl.DockPaddingEdges Wert)
        {
            StringBuilder S = new StringBuilder(20);

            S.Append(Wert.Left.ToString(Konstanten.NumberFormatInfo));
            S.Append(';');
            S.Append(Wert.Top.ToString(Konstanten.NumberFormatInfo));
            S.Append(';');
            S.Append(Wert.Right.ToString(Konstanten.NumberFormatInfo));
            S.Append(';');
            S.Append(Wert.Bottom.ToString(Konstanten.NumberFormatInfo));

            return base.addAttribut(Name, S.ToString());
        }        
        
        /// <summary>
        /// The enum is stored as its integer value, so a reader has to cast the number back to
        /// ScrollBars.
        /// </summary>
        public virtual bool addAttribut(System.String Name, System.Windows.Forms.ScrollBars Wert)
        {
            return base.addAttribut(Name, (int)Wert);
        }

        /// <summary>
        /// Middle layer of the chain: runs the Control and ScrollableControl layers first and adds
        /// ActiveControl only when they succeeded.
        /// </summary>
        private bool serializeContainerCtrl(System.Windows.Forms.Control DefaultControl)
        {
            bool rc = serializeScrollableCtrl(DefaultControl);
            
            if (rc == true)
            {
                if (Serializable is ContainerControl && DefaultControl is ContainerControl)
                {
                    ContainerControl C = (ContainerControl)Serializable;

                    // ActiveControl is recorded by its Name only, so restoring it needs a child
                    // with that name; nothing is written when no control is active or when the
                    // serialized or the reference control is not a ContainerControl.
                    if (C.ActiveControl != null)       //VC++ - Anpassung
                        this.addAttribut("ActiveControl", C.ActiveControl.Name);
                }
            }
            return rc;
        }

        /// <summary>
        /// Base layer: returns false and writes nothing unless the serialized object is a Control
        /// and a reference control is given. Most properties are compared with the reference
        /// control and written only when they differ; for example Enabled false against a reference
        /// with Enabled true writes Enabled, while equal values are left out. ClientSize, Location,
        /// Name, Size and TabIndex are written unconditionally.
        /// </summary>
        private bool serializeCtrl(System.Windows.Forms.Control defCtrl)
        {
            bool rc = false;

            if ((Serializable is System.Windows.Forms.Control) && (defCtrl != null))
            {
                Control ctrl = (Control)Serializable;

                // For reference-typed properties the null check on the serialized control comes
                // first, so a null value is never written, even when the reference control holds a
                // non-null value.
                if (ctrl.AccessibleDefaultActionDescription != null && 
                    !ctrl.AccessibleDefaultActionDescription.Equals(defCtrl.AccessibleDefaultActionDescription))
                {
                    this.addAttribut("AccessibleDefaultActionDescription",
                        ctrl.AccessibleDefaultActionDescription);
                }

                //falls nichts zu serialisieren ist, wird es auch nicht getan!
                if (ctrl.AccessibleDescription != null &&
                    !ctrl.AccessibleDescription.Equals(defCtrl.AccessibleDescription))
                {
                    this.addAttribut("AccessibleDescription", ctrl.AccessibleDescription);
                }

                if (ctrl.AccessibleName != null && 
                    !ctrl.AccessibleName.Equals(defCtrl.AccessibleName)) 
                {
                        this.addAttribut("AccessibleName", ctrl.AccessibleName);
                }

                if (!ctrl.AccessibleRole.Equals( defCtrl.AccessibleRole ))   
                {
                    this.addAttribut("AccessibleRole", ctrl.AccessibleRole);
                }

                bool parent_boolean;    // VC++-Anpassung
                parent_boolean = ctrl.AllowDrop;

                if (!parent_boolean.Equals( defCtrl.AllowDrop))
                {
                    this.addAttribut("AllowDrop", ctrl.AllowDrop);
                }

                if (!ctrl.Anchor.Equals( defCtrl.Anchor))    
                {
                    this.addAttribut("Anchor", ctrl.Anchor);
                }

                Color parent_color;     // VC++-Anpassung
                parent_color = ctrl.BackColor;

                if (!parent_color.Equals( defCtrl.BackColor))    
                {
                    this.addAttribut("BackColor", ctrl.BackColor);
                }

                if (ctrl.BackgroundImage != null && 
                    !ctrl.BackgroundImage.Equals( defCtrl.BackgroundImage)) 
                {
                    this.addAttribut("BackgroundImage", ctrl.BackgroundImage);
                }

                if (!ctrl.Bounds.Equals( defCtrl.Bounds))    
                {
                    this.addAttribut("Bounds", ctrl.Bounds);
                }

                parent_boolean = ctrl.Capture;

                if (!parent_boolean.Equals( defCtrl.Capture)) 
                {
                    this.addAttribut("Capture", ctrl.Capture);
                }

                parent_boolean = ctrl.CausesValidation;

                if (!parent_boolean.Equals( defCtrl.CausesValidation)) 
                {
                    this.addAttribut("CausesValidation", ctrl.CausesValidation);
                }

                this.addAttribut("ClientSize", ctrl.ClientSize);

                if (ctrl.ContextMenu != null && !ctrl.ContextMenu.Equals(defCtrl.ContextMenu))
                    addAttribut("ContextMenu", ctrl.ContextMenu);

                // wasVisible is true when the control is currently hidden; in that case layout is
                // suspended and the control shown while its children are serialized, then hidden
                // again and ResumeLayout(false) resumes layout without forcing an immediate layout
                // pass, so the control ends in its earlier visibility.
                bool wasVisible = !ctrl.Visible;     // VC++-Anpassung
                if (wasVisible)                      // VC++-Anpassung
                {
                    ctrl.SuspendLayout();
                    ctrl.Show();
                }

                // Recurses into the child controls, which end up in the "Ctrls" element; the
                // result of this call does not affect rc.
                addAttribut(ctrl.Controls);

                if (wasVisible)                      // VC++-Anpassung
                {
                    ctrl.Hide();
                    ctrl.ResumeLayout(false);
                }
                if (ctrl.Cursor != null && !ctrl.Cursor.Equals(defCtrl.Cursor))
                    this.addAttribut("Cursor", ctrl.Cursor);

                if (!ctrl.Dock.Equals( defCtrl.Dock))
                {
                    this.addAttribut("Dock", ctrl.Dock);
                }

                parent_boolean = ctrl.Enabled;

                if (!parent_boolean.Equals( defCtrl.Enabled))    
                {
                    this.addAttribut("Enabled", ctrl.Enabled);
                }

                if (!ctrl.Font.Equals( defCtrl.Font))     
                {
                    this.addAttribut("Font", ctrl.Font);
                }

                if (!ctrl.ForeColor.Equals( defCtrl.ForeColor)) 
                {
                    this.addAttribut("ForeColor", ctrl.ForeColor);
                }

                if (!ctrl.ImeMode.Equals( defCtrl.ImeMode))  
                {
                    this.addAttribut("ImeMode", ctrl.ImeMode);
                }

                parent_boolean = ctrl.IsAccessible;

                if (!parent_boolean.Equals( defCtrl.IsAccessible)) 
                {
                    this.addAttribut("IsAccessible", ctrl.IsAccessible);
                }

                this.addAttribut("Location", ctrl.Location);
                // The value this method returns is the result of writing Name; the results of the
                // other attribute writes are not checked.
                rc = this.addAttribut("Name", ctrl.Name);

                if (!ctrl.RightToLeft.Equals( defCtrl.RightToLeft))     
                {
                    this.addAttribut("RightToLeft", ctrl.RightToLeft);
                }

                this.addAttribut("Size", ctrl.Size);
                this.addAttribut("TabIndex", ctrl.TabIndex);
                parent_boolean = ctrl.TabStop;

                if (!parent_boolean.Equals( defCtrl.TabStop)) 
                {
                    this.addAttribut("TabStop", ctrl.TabStop);
                }

                if (ctrl.Text != null && !ctrl.Text.Equals(defCtrl.Text))     
                {
                    this.addAttribut("Text", ctrl.Text);
                }

                if (!ctrl.Visible.Equals( defCtrl.Visible))     
                {
                    this.addAttribut("Visible", ctrl.Visible);
                }
            }

            return rc;
        }

        /// <summary>
        /// Looks up the reference control for the serialized object's ClassName through CtrlSupport
        /// and serializes against it.
        /// </summary>
        public virtual bool serializeDefaultAttribute()
        {
            return serializeDefaultAttribute20
                (CtrlSupport.Support.getControl(this.Serializable.ClassName));
        }
        /// <summary>
        /// Same as the parameterless overload, but against a reference control supplied by the
        /// caller.
        /// </summary>
        public virtual bool serializeDefaultAttribute(System.Windows.Forms.Control DefaultControl)
        {
            return serializeDefaultAttribute20(DefaultControl);
        }

        /// <summary>
        /// Top layer: runs the Control, ScrollableControl and ContainerControl layers, then adds
        /// newer Control, ScrollableControl and ContainerControl properties. A null reference
        /// control makes serializeCtrl return false, so nothing further is attempted and false is
        /// returned. An exception escaping the chain sets rc to false, while one inside the inner
        /// block is swallowed, leaving rc true and keeping the attributes already written.
        /// </summary>
        private bool serializeDefaultAttribute20(System.Windows.Forms.Control defaultCtrl)
        {
            bool rc = true;     //falls vorher ein Fehler auftrat
            
            
                try {
                    rc = serializeContainerCtrl(defaultCtrl);
                    if (rc == true)
                    {
		                //----------testen auf spezielle Erweiterungs-Interfaces---      
		                if (Serializable is System.Windows.Forms.Control)
		                {
		                    Control Ctrl = (Control)Serializable;
		
		                    //-----------folgende Klassen sollen ebenfalls serialisiert werden
                            try
                            {
		                        if (!defaultCtrl.AutoScrollOffset.Equals(Ctrl.AutoScrollOffset))
		                        {
		                            this.addAttribut("AutoScrollOffset", Ctrl.AutoScrollOffset);
		                        }

                                if (!defaultCtrl.AutoSize.Equals(Ctrl.AutoSize))
		                        {
		                            this.addAttribut("AutoSize", Ctrl.AutoSize);
		                        }

                                if (!defaultCtrl.BackgroundImageLayout.Equals( Ctrl.BackgroundImageLayout))
		                        {
		                            // Enum properties in this block are stored as integers, like
		                            // BackgroundImageLayout here and AutoScaleMode and
		                            // AutoValidate further down.
		                            this.addAttribut("BackgroundImageLayout", (int)Ctrl.BackgroundImageLayout);
		                        }

		                        if (!defaultCtrl.Margin.Equals( Ctrl.Margin))
		                        {
		                            this.addAttribut("Margin", Ctrl.Margin);
		                        }

		                        if (!defaultCtrl.MaximumSize.Equals( Ctrl.MaximumSize))
		                        {
		                            this.addAttribut("MaximumSize", Ctrl.MaximumSize);
		                        }

		                        if (!defaultCtrl.MinimumSize.Equals( Ctrl.MinimumSize))
		                        {
		                            this.addAttribut("MinimumSize", Ctrl.MinimumSize);
		                        }

		                        if (!defaultCtrl.Padding.Equals( Ctrl.Padding))
		                        {
		                            this.addAttribut("Padding", Ctrl.Padding);
		                        }

		                        if (!defaultCtrl.UseWaitCursor.Equals(Ctrl.UseWaitCursor))
		                        {
		                            this.addAttribut("UseWaitCursor", Ctrl.UseWaitCursor);
		                        }
		
		                        // --------ScrollableControl
		                        Object Sobject = this.Serializable;
		
		                        if ((Sobject is System.Windows.Forms.ScrollableControl) && 
                                    (defaultCtrl is System.Windows.Forms.ScrollableControl))
		                        {
                                    System.Windows.Forms.ScrollableControl sC = (System.Windows.Forms.ScrollableControl)Sobject;
                                    System.Windows.Forms.ScrollableControl def = (System.Windows.Forms.ScrollableControl)defaultCtrl;
		
		                            if (!def.AutoScroll.Equals(sC.AutoScroll))
		                            {
		                                this.addAttribut("AutoScroll", sC.AutoScroll);
		                            }

                                    if (!def.AutoScrollMargin.Equals(sC.AutoScrollMargin))
		                            {
		                                this.addAttribut("AutoScrollMargin", sC.AutoScrollMargin);
		                            }

		                            if (!def.AutoScrollMinSize.Equals(sC.AutoScrollMinSize))
		                            {
		                                this.addAttribut("AutoScrollMinSize", sC.AutoScrollMinSize);
		                            }

		                            if (!def.AutoScrollPosition.Equals(sC.AutoScrollPosition))
		                            {
		                                this.addAttribut("AutoScrollPosition", sC.AutoScrollPosition);
		                            }

		                            if (!def.DockPadding.Equals(sC.DockPadding))
		                            {
                                        // DockPadding is packed here into a Rectangle with Left,
                                        // Top, Right and Bottom in the X, Y, Width and Height
                                        // slots; for example edges 4, 2, 6, 0 become Rectangle(4,
                                        // 2, 6, 0), so Width and Height hold edge widths, not a
                                        // size.
                                        Rectangle r = new Rectangle(
                                            sC.DockPadding.Left, sC.DockPadding.Top,
                                            sC.DockPadding.Right, sC.DockPadding.Bottom);

		                                this.addAttribut("DockPadding", r);
		                            }
		
		                            // -------ContainerControl
		                            if (!(Serializable is ContainerControl) 
                                        || !(defaultCtrl is ContainerControl))
		                                return rc;
		
		                            // Reached only when both objects are ContainerControls;
		                            // otherwise the method has already returned rc.
		                            ContainerControl C = (ContainerControl)Serializable;
	                                ContainerControl dC = (ContainerControl)defaultCtrl;
		
		                            if (!dC.AutoScaleDimensions.Equals(C.AutoScaleDimensions))
		                            {
		                                this.addAttribut("AutoScaleDimensions", C.AutoScaleDimensions);
		                            }

		                            if (!dC.AutoScaleMode.Equals(C.AutoScaleMode)) 
		                            {
                                        this.addAttribut("AutoScaleMode", (int)C.AutoScaleMode);
		                            }
		
		                            if (!dC.AutoValidate.Equals( C.AutoValidate)) 
		                            {
		                                this.addAttribut("AutoValidate", (int)C.AutoValidate);
		                            }
		                        }
                            }
                            catch (Exception ignored)
                            {
                            }
		                }
	                }
                }
                catch (Exception e)
                {
                    rc = false;
                }

            return rc;
        }

        /// <summary>
        /// Second layer: runs serializeCtrl and, only if it succeeded and both the serialized and
        /// reference controls are ScrollableControls, adds the scroll properties; when either is
        /// not, rc from serializeCtrl is returned unchanged.
        /// </summary>
        private bool serializeScrollableCtrl(System.Windows.Forms.Control DefaultControl)
        {
            bool rc = serializeCtrl(DefaultControl);

            if (rc == true)
            {
                //----------testen auf spezielle Erweiterungs-Interfaces---      
                if (!(Serializable is System.Windows.Forms.ScrollableControl))
                    return rc;
                ScrollableControl sC = (ScrollableControl)Serializable;
                if (!(DefaultControl is System.Windows.Forms.ScrollableControl))
                    return rc;
                ScrollableControl def = (ScrollableControl)DefaultControl;

                if (!sC.AutoScroll.Equals(def.AutoScroll))
                {
                    this.addAttribut("AutoScroll", sC.AutoScroll);
                }

                if (!sC.AutoScrollMargin.Equals(def.AutoScrollMargin))
                {    
                    this.addAttribut("AutoScrollMargin", sC.AutoScrollMargin);
                }

                if (!sC.AutoScrollMinSize.Equals(def.AutoScrollMinSize))
                {
                    this.addAttribut("AutoScrollMinSize", sC.AutoScrollMinSize);
                }

                if (!sC.AutoScrollPosition.Equals(def.AutoScrollPosition))
                {
                    this.addAttribut("AutoScrollPosition", sC.AutoScrollPosition);
                }

                // DockPadding goes through the DockPaddingEdges overload, producing a
                // "Left;Top;Right;Bottom" string.
                if (sC.DockPadding != null && !sC.DockPadding.Equals(def.DockPadding))
                {
                    addAttribut("DockPadding", sC.DockPadding);
                }
            }

            return rc;
        }

        /// <summary>
        /// Runs the full general chain against the reference ToolStrip first and adds ToolStrip
        /// properties only when that succeeded and the serialized object is a ToolStrip. Any
        /// exception while writing ToolStrip properties makes the method return false, though
        /// attributes already added remain.
        /// </summary>
        public virtual bool serializeToolStrip(System.Windows.Forms.ToolStrip DefaultToolStrip)
        {
            bool rc = serializeDefaultAttribute(DefaultToolStrip);
            
            if (rc == true)
            {
                if (!(Serializable is System.Windows.Forms.ToolStrip))
                    return rc;
                ToolStrip t = (ToolStrip)Serializable;

                if (DefaultToolStrip == null)     //falls noch nichts vorhanden ist!
                    return rc;

                try
                {
	                if (!DefaultToolStrip.AllowItemReorder.Equals(t.AllowItemReorder))
	                {
	                    this.addAttribut("AllowItemReorder", t.AllowItemReorder);
	                }

                    if (!DefaultToolStrip.AllowMerge.Equals(t.AllowMerge))
	                {
	                    this.addAttribut("AllowMerge", t.AllowMerge);
	                }

	                if (!DefaultToolStrip.GripMargin.Equals( t.GripMargin))
	                {
	                    this.addAttribut("GripMargin", t.GripMargin);
	                }

                    if (!DefaultToolStrip.GripStyle.Equals(t.GripStyle))
	                {
                        // GripStyle, LayoutStyle, RenderMode and TextDirection are stored as
                        // integer enum values.
                        this.addAttribut("GripStyle", (int)t.GripStyle);
	                }

	                if (t.ImageList != null && !t.ImageList.Equals( DefaultToolStrip.ImageList))
	                {
	                    this.addAttribut("ImageList", t.ImageList);
	                }

	                if (!DefaultToolStrip.ImageScalingSize.Equals( t.ImageScalingSize))
	                {
	                    this.addAttribut("ImageScalingSize", t.ImageScalingSize);
	                }

	                // Items is written whenever the collection does not Equal the reference
	                // ToolStrip's collection.
	                if (!DefaultToolStrip.Items.Equals(t.Items))
	                {
	                    this.addAttribut("Items", t.Items);
	                }

                    if (!DefaultToolStrip.LayoutStyle.Equals(t.LayoutStyle))
                    {
                        this.addAttribut("LayoutStyle", (int)t.LayoutStyle);
                    }

                    if (!DefaultToolStrip.RenderMode.Equals(t.RenderMode))
	                {
                        this.addAttribut("RenderMode", (int)t.RenderMode);
	                }

	                if (!DefaultToolStrip.ShowItemToolTips.Equals( t.ShowItemToolTips))
	                {
	                    this.addAttribut("ShowItemToolTips", t.ShowItemToolTips);
	                }

	                if (!DefaultToolStrip.Stretch.Equals( t.Stretch))
	                {
	                    this.addAttribut("Stretch", t.Stretch);
	                }

                    if (!DefaultToolStrip.TextDirection.Equals(t.TextDirection))
	                {
                        this.addAttribut("TextDirection", (int)t.TextDirection);
	                }
                }
                catch (Exception e)
                {
                    rc = false;
                }
            }

            return rc;
        }
        
        /// <summary>
        /// Element created by the base serializer for this control; attributes are written to it
        /// and the "Ctrls" child element is appended to it.
        /// </summary>
        public XmlNode CtrlNode
        {
            get
            {
                return nodElement;
            }
        }
    }
}
