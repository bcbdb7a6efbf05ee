/*
 * Rebuilds a Windows Forms control tree from XML nodes. createElement obtains the control instance
 * by name, then deserializeDefaultAttribute applies properties in layers: Control,
 * ScrollableControl, ContainerControl and finally the newer layout properties, each layer running
 * only if the one below it returned true. Child "Ctrl" nodes become new CtrlDeserializer instances
 * that share this instance's image-list lookup and creation handler, so every control in a tree
 * resolves image lists from the same source. Most properties are set only when their attribute
 * exists, and errors in the later layers and in child controls become a false result rather than
 * an exception.
 */
using DRAVOVIK.Serializer;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using DRAVOVIK.Serializer.Support;
using System;

namespace DRAVOVIK.Serializer
{
  public class CtrlDeserializer : ComponentDeserializer
  {
    /// <summary>
    /// Builds a "Ctrl" deserializer with no creation handler; the image-list lookup is still stored
    /// by the three-argument overload.
    /// </summary>
    public CtrlDeserializer(XmlNode nodCtrl, Deserializer.getIL Handler) : this(nodCtrl, Handler,null)
    {
    }
    /// <summary>
    /// Lets subclasses pick the element name, as the page deserializer does with "Panel".
    /// </summary>
    protected internal CtrlDeserializer(XmlNode nodCtrl, string NodeName) : this(nodCtrl, NodeName, null)
    {
    }
    /// <summary>
    /// The image-list lookup is assigned only after the base constructor has finished, so
    /// base-class work inside that constructor cannot see it yet.
    /// </summary>
    public CtrlDeserializer(XmlNode nodCtrl, Deserializer.getIL Handler, ITSTESerializableCreatedHandler CreateHandler) : this(nodCtrl, "Ctrl",CreateHandler)
    {
      getImagelist = Handler;
    }
    protected internal CtrlDeserializer(XmlNode nodCtrl, string NodeName, ITSTESerializableCreatedHandler Handler):base(nodCtrl, NodeName,Handler)
    {
    }

    /// <summary>
    /// Tracing the outcomes: if getControl throws, Typ stays none; if it succeeds but
    /// deserializeEvents throws, Typ is already Control and is still returned after the message
    /// box.
    /// </summary>
    protected override ObjektTypen createElement(string Name)
    {
      ObjektTypen Typ=ObjektTypen.none;
      try
      {
        komponente = CtrlSupport.Support.getControl(Name);
        Typ = ObjektTypen.Control;
        // The interface is matched by its full name on the runtime type, so events are read only
        // for controls that implement ISerializableCtrl.
        if(komponente.GetType().GetInterface("DRAVOVIK.Serializer.ISerializableCtrl",false)!=null)
          base.deserializeEvents();
      }
      catch(Exception exc)
      {
        MessageBox.Show(exc.GetType().Name+"\n"+exc.Message+"\n"+exc.StackTrace,"CtrlDeserializer.createElement");
      }
      return Typ;
    }

    /// <summary>
    /// Runs after the scrollable layer, so child controls have already been added by
    /// deserializeCtrl when ActiveControl is looked up among them.
    /// </summary>
    private bool deserializeContainerCtrl()
    {
      bool boolean=deserializeScrollableCtrl();
      if(boolean)
      {
        ContainerControl Ctrl = SerializableCtrl as ContainerControl;
        if(Ctrl!=null)
        {
          if(existsAttribut("ActiveControl"))
          {
            // The saved name is compared against the Name of each direct child, and the first
            // match becomes active; grandchildren are never searched, and no match leaves
            // ActiveControl unchanged.
            string AE=getString("ActiveControl");
            if(AE!=null)
              foreach(Control c in Ctrl.Controls)
                if(AE.Equals(c.Name))
                {
                  Ctrl.ActiveControl = c;
                  return boolean;
                }
          }
        }
      }
      return boolean;
    }
    /// <summary>
    /// Returns false only when the deserialized object is not a Control; any exception from a
    /// getter propagates to the caller.
    /// </summary>
    private bool deserializeCtrl()
    {
      bool boolean = false;
      Control Ctrl = SerializableCtrl as Control;
      if(Ctrl!=null)
      {
        boolean=true;
        // Size, ClientSize, Location, Name and TabIndex are read without an existence check, so
        // each control node is expected to carry them.
        Ctrl.Size = getSize("Size");
        if(existsAttribut("Dock"))					Ctrl.Dock									= getDockStyle("Dock");
        if(existsAttribut("AccessibleDefaultActionDescription")) Ctrl.AccessibleDefaultActionDescription = getString("AccessibleDefaultActionDescription");
        if(existsAttribut("AccessibleDescription"))Ctrl.AccessibleDescription	= getString("AccessibleDescription");
        if(existsAttribut("AccessibleName"))			Ctrl.AccessibleName				= getString("AccessibleName");
        if(existsAttribut("AccessibleRole"))			Ctrl.AccessibleRole				= getAccessibleRole("AccessibleRole");
        if(existsAttribut("AllowDrop"))					Ctrl.AllowDrop						= getBool("AllowDrop");
        if(existsAttribut("BackColor"))					Ctrl.BackColor 						= getColor("BackColor");
        if(existsAttribut("BackgroundImage"))		Ctrl.BackgroundImage			= getImage("BackgroundImage");
        // Order matters for geometry: Bounds overrides the Size set above, ClientSize then
        // overrides the size again, and Location later overrides the position from Bounds, so the
        // last writer wins.
        if(existsAttribut("Bounds"))						Ctrl.Bounds								= getRectangle("Bounds");
        if(existsAttribut("Capture"))						Ctrl.Capture							= getBool("Capture");
        if(existsAttribut("CausesValidation"))	Ctrl.CausesValidation			= getBool("CausesValidation");
        Ctrl.ClientSize = getSize("ClientSize");					
        if(existsAttribut("ContextMenu"))				Ctrl.ContextMenu					= getContextMenu("ContextMenu");
        if(existsAttribut("Cursor"))						Ctrl.Cursor								= getCursor("Cursor");
        if(existsAttribut("Enabled"))						Ctrl.Enabled							= getBool("Enabled");
        if(existsAttribut("Font"))							Ctrl.Font									= getFont("Font");
        if(existsAttribut("ForeColor"))					Ctrl.ForeColor 						= getColor("ForeColor");
        if(existsAttribut("ImeMode"))						Ctrl.ImeMode							= getImeMode("ImeMode");
        if(existsAttribut("IsAccessible"))			Ctrl.IsAccessible					= getBool("IsAccessible");
        Ctrl.Location = getPoint("Location");
        Ctrl.Name = getString("Name");
        if(existsAttribut("RightToLeft"))				Ctrl.RightToLeft					= getRightToLeft("RightToLeft");
        Ctrl.TabIndex = getInt("TabIndex");
        if(existsAttribut("TabStop"))						Ctrl.TabStop							= getBool("TabStop");
        if(existsAttribut("Text"))							Ctrl.Text									= getString("Text");
        if(existsAttribut("Visible"))						Ctrl.Visible							= getBool("Visible");
        // Children are added before Anchor is applied, and before the container layer looks for
        // ActiveControl.
        getControls(Ctrl.Controls);				
        if(existsAttribut("Anchor"))						Ctrl.Anchor								= getAnchorStyles("Anchor");
      }
      return boolean;
    }

    /// <summary>
    /// Virtual entry point for subclasses; the base version runs the full layered chain.
    /// </summary>
    public virtual bool deserializeDefaultAttribute()
    {
      return deserializeDefaultAttribute20();
    }
    
    /// <summary>
    /// Any exception in the chain is swallowed and reported as false, leaving whatever properties
    /// were already applied on the control.
    /// </summary>
    private bool deserializeDefaultAttribute20()
    {
      bool boolean=true;
      try
      {
        boolean=deserializeContainerCtrl();
        if(boolean)
        {
          Control Ctrl = SerializableCtrl as Control;
          if(Ctrl!=null)
          {
            if(existsAttribut("AutoScrollOffset")) 		Ctrl.AutoScrollOffset			= getPoint("AutoScrollOffset");
            if(existsAttribut("AutoSize"))						Ctrl.AutoSize							= getBool("AutoSize");
            // The stored number is cast straight to the enum, e.g. 2 gives ImageLayout.Center and
            // 0 gives None.
            if(existsAttribut("BackgroundImageLayout"))	Ctrl.BackgroundImageLayout=(ImageLayout) getInt("BackgroundImageLayout");
            if(existsAttribut("Margin"))							Ctrl.Margin								= getPadding("Margin");
            if(existsAttribut("MaximumSize"))					Ctrl.MaximumSize					= getSize("MaximumSize");
            if(existsAttribut("MinimumSize"))					Ctrl.MinimumSize					= getSize("MinimumSize");
            if(existsAttribut("Padding"))							Ctrl.Padding			 				= getPadding("Padding");
            if(existsAttribut("UseWaitCursor"))				Ctrl.UseWaitCursor				= getBool("UseWaitCursor");

            // These scrollable properties were already applied in deserializeScrollableCtrl and
            // are set again here with the same attributes.
            ScrollableControl SCtrl = Ctrl as ScrollableControl;
            if(SCtrl!=null)
            {
              if(existsAttribut("AutoScroll"))			SCtrl.AutoScroll					= getBool("AutoScroll");
              if(existsAttribut("AutoScrollMargin"))SCtrl.AutoScrollMargin		= getSize("AutoScrollMargin");
              if(existsAttribut("AutoScrollMinSize"))SCtrl.AutoScrollMinSize	= getSize("AutoScrollMinSize");
              if(existsAttribut("AutoScrollPosition"))SCtrl.AutoScrollPosition= getPoint("AutoScrollPosition");
              if(existsAttribut("DockPadding"))
              {
                // The rectangle is reused as four edges: X to Left, Y to Top, Width to Right and
                // Height to Bottom, so a rectangle of 1, 2, 3, 4 gives Left 1, Top 2, Right 3,
                // Bottom 4.
                Rectangle rect = getRectangle("DockPadding");
                SCtrl.DockPadding.Left		= rect.X;
                SCtrl.DockPadding.Top			= rect.Y;
                SCtrl.DockPadding.Right		= rect.Width;
                SCtrl.DockPadding.Bottom	= rect.Height;
              }
              ContainerControl CtrlCC = (ScrollableControl) SCtrl as ContainerControl;
              if(CtrlCC!=null)
              {
								if(existsAttribut("AutoScaleDimensions"))CtrlCC.AutoScaleDimensions = getSizeF("AutoScaleDimensions");
                // Enum values come from plain integers, e.g. 1 gives AutoScaleMode.Font and 2
                // gives Dpi.
                if(existsAttribut("AutoScaleMode"))      CtrlCC.AutoScaleMode      = (AutoScaleMode) getInt("AutoScaleMode");
                if(existsAttribut("AutoValidate"))       CtrlCC.AutoValidate       = (AutoValidate) getInt("AutoValidate");
              }
            }
          }
        }
      }
      catch(Exception exc)
      {
        boolean=false;
				exc.GetType();
      }
      return boolean;
    }

    /// <summary>
    /// Each layer starts by calling the one below it, so deserializeCtrl always runs first and a
    /// false result there skips everything here.
    /// </summary>
    private bool deserializeScrollableCtrl()
    {
      bool boolean=deserializeCtrl();
      if(boolean)
      {
        ScrollableControl Ctrl = SerializableCtrl as ScrollableControl;
        if(Ctrl!=null)
        {
          if(existsAttribut("AutoScroll"))			Ctrl.AutoScroll					= getBool("AutoScroll");
          if(existsAttribut("AutoScrollMargin"))Ctrl.AutoScrollMargin		= getSize("AutoScrollMargin");
          if(existsAttribut("AutoScrollMinSize"))Ctrl.AutoScrollMinSize	= getSize("AutoScrollMinSize");
          if(existsAttribut("AutoScrollPosition"))Ctrl.AutoScrollPosition = getPoint("AutoScrollPosition");
          // The attribute is parsed as four semicolon-separated integers by getDockPaddingEdges.
          if(existsAttribut("DockPadding"))				getDockPaddingEdges("DockPadding", Ctrl.DockPadding);
        }
      }
      return boolean;
    }
    /// <summary>
    /// Toolbar properties are applied only after every default attribute succeeded; an exception
    /// here returns false but keeps the properties and items already set.
    /// </summary>
    public virtual bool deserializeToolStrip()
    {
			bool boolean = deserializeDefaultAttribute();
			if(boolean)
			{
				ToolStrip strip = SerializableCtrl as ToolStrip;

				if(strip!=null)
				{
					try
					{
						if(existsAttribut("AllowItemReorder"))strip.AllowItemReorder = getBool("AllowItemReorder");
						if(existsAttribut("AllowMerge"))			strip.AllowMerge = getBool("AllowMerge");
						if(existsAttribut("GripMargin"))			strip.GripMargin = getPadding("GripMargin");
						if(existsAttribut("GripStyle"))				strip.GripStyle = (ToolStripGripStyle)getInt("GripStyle");
						if(existsAttribut("ImageList"))				strip.ImageList = getImageList("ImageList");
						if(existsAttribut("ImageScalingSize"))strip.ImageScalingSize = getSize("ImageScalingSize");
						// Items are read from a child collection, not from an attribute, so this
						// runs without an existence check.
						getToolStripItems("Items",strip.Items);
						if(existsAttribut("LayoutStyle"))			strip.LayoutStyle = (ToolStripLayoutStyle)getInt("LayoutStyle");
						if(existsAttribut("RenderMode"))			strip.RenderMode = (ToolStripRenderMode)getInt("RenderMode");
						if(existsAttribut("ShowItemToolTips"))strip.ShowItemToolTips = getBool("ShowItemToolTips");
						if(existsAttribut("Stretch"))					strip.Stretch = getBool("Stretch");
						if(existsAttribut("TextDirection"))		strip.TextDirection = (ToolStripTextDirection)getInt("TextDirection");
					}
					catch(Exception exc)
					{
						boolean=false;
					}
				}
			}
			return boolean;
    }
    /// <summary>
    /// Returns null, so a saved ContextMenu attribute clears the control's context menu unless a
    /// subclass overrides this.
    /// </summary>
    public virtual ContextMenu getContextMenu(string Name)
		{
			return null;
		}

    /// <summary>
    /// The result reflects only the last child element: if the first child fails and the second
    /// succeeds, true is returned. Returns false when there is no child-control node, and true when
    /// that node has no Ctrl children.
    /// </summary>
    public virtual bool getControls(Control.ControlCollection Destination)
    {
			bool boolean=false;
			if(Ctrls!=null)
			{
				boolean=true;
				CtrlDeserializer cds;
				foreach(XmlNode nod in Ctrls.SelectNodes("Ctrl"))
				{
					if(nod.NodeType.Equals(XmlNodeType.Element))
					{
						try
						{
							// Passing on the same image-list lookup and creation handler lets
							// nested controls resolve image lists from the same source and report
							// creation to the same listener.
							cds = new CtrlDeserializer(nod, getImagelist, registeredITSTESerializableCreatedHandler);
							boolean = cds.Deserialize();
							// A child is added to the parent collection only if its own
							// deserialization returned true; failed children are left out.
							if(boolean)
								Destination.Add(cds.Ctrl);
						}
						catch(Exception exc)
						{
				      boolean=false;
						}
					}
				}
			}
      return boolean;
    }
    /// <summary>
    /// Expects "Left;Top;Right;Bottom", e.g. "5;0;5;0" sets Left 5, Top 0, Right 5, Bottom 0. With
    /// fewer parts, e.g. "5;6", Left and Top are set before the index error makes the result false.
    /// </summary>
    public virtual bool getDockPaddingEdges(string Name, ScrollableControl.DockPaddingEdges Destination)
    {
      bool boolean = true;
      try
      {
        string[] val = toString(Attribs, Name).Split(';');
        Destination.Left    = int.Parse(val[0], Konstanten.NumberFormatInfo);
        Destination.Top     = int.Parse(val[1], Konstanten.NumberFormatInfo);
        Destination.Right   = int.Parse(val[2], Konstanten.NumberFormatInfo);
        Destination.Bottom  = int.Parse(val[3], Konstanten.NumberFormatInfo);
      }
      catch
      {
        boolean = false;
      }
      return boolean;
    }
    /// <summary>
    /// The stored integer is cast to the enum, e.g. 3 gives ScrollBars.Both and 0 gives None.
    /// </summary>
    public virtual ScrollBars getScrollBars(string Name)
    {
			return (ScrollBars)getInt(Name);
    }

    
    /// <summary>
    /// Null when the created component is not a Control.
    /// </summary>
    public System.Windows.Forms.Control Ctrl
    {
      get
      {
        return komponente as System.Windows.Forms.Control;
      }
    }
    
    /// <summary>
    /// The hard cast throws when the component does not implement the interface, and the catch
    /// turns that into null.
    /// </summary>
    public ISerializableCtrl SerializableCtrl
    {
      get
      {
        try
        {
          return (ISerializableCtrl) SerializableComponent;
        }
        catch {return null;}
      }
    }
  }
}
