/*
 * Draws a titled group box holding one radio button per entry of the Options string array, and
 * exposes the checked button's index as Selected. makeButtons brings the number of buttons in line
 * with the array. grpBox_Resize then lays the buttons out vertically with equal gaps and copies
 * text, font and appearance onto them, and the margin, font and appearance setters rerun that
 * layout. The selected index lives in grpBox.Tag; both the Selected setter and rb_CheckedChanged
 * write it, and rb_CheckedChanged also raises SelectionChanged. Serialization writes only values
 * that differ from a fresh instance and reads back only attributes that are present.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.DataSerializer;

namespace GaltaVan
{
	[ToolboxBitmap(typeof(DRAVOVIKOptionGroup),"DRAVOVIKOptionGroup.bmp"),DefaultEvent("SelectionChanged")]
    public class DRAVOVIKOptionGroup : System.Windows.Forms.UserControl, ISerializableCtrl
	{

		#region Attribute
		private System.ComponentModel.Container components = null;

		private ISerializableEventManager eventmanager;
		private System.Windows.Forms.GroupBox grpBox;

		/// <summary>
		/// Margins in pixels between the group box edges and the buttons. grpBox_Resize adds
		/// MarginTop to the title height to find where the buttons start.
		/// </summary>
		private int intMarginBottom=8;
		private int intMarginLeft=8;
		private int intMarginRight=8;
		private int intMarginTop = 0;
		private System.Windows.Forms.Appearance optAppearance;
		private Color optColor;
		private System.Drawing.Font optFont;
		/// <summary>
		/// Height of one radio button, recomputed from optFont on every grpBox_Resize.
		/// </summary>
		private int rbHeight;
		/// <summary>
		/// Initial captions, which give a new control three buttons.
		/// </summary>
		private string[] strOptions={"Option 1","Option 2","Option 3"};
		#endregion

		public DRAVOVIKOptionGroup()
		{
			InitializeComponent();
			optAppearance = Appearance.Normal;
			this.TitleFont = this.Font;
			optFont = this.Font;
			optColor = this.ForeColor;
			
			// Tag must hold an int before makeButtons runs, because makeButtons sets Selected = -1
			// and both the Selected getter and setter cast Tag to int. A value of -1 means nothing
			// is selected.
			grpBox.Tag=-1;
			this.Refresh();
			this.makeButtons();
			// Runs the back-color handler once by hand, so the initial color goes through the same
			// path as later BackColorChanged events.
			this.ehBackColorChanged(this,new EventArgs());
		}

		#region überladene Methoden

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Drop support is forwarded to the inner group box, which is docked to fill the whole
		/// control.
		/// </summary>
		public override bool AllowDrop
		{
			get
			{
				return grpBox.AllowDrop;
			}	
			set
			{
				grpBox.AllowDrop = value;
			}
		}

		#endregion

		#region Component Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// grpBox
			// 
			this.grpBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpBox.Location = new System.Drawing.Point(0, 0);
			this.grpBox.Name = "grpBox";
			this.grpBox.Size = new System.Drawing.Size(288, 200);
			this.grpBox.TabIndex = 0;
			this.grpBox.TabStop = false;
			this.grpBox.Text = "DRAVOVIKOptionGroup";
			this.grpBox.SizeChanged += new System.EventHandler(this.grpBox_Resize);
			// 
			// DRAVOVIKOptionGroup
			// 
			this.Controls.Add(this.grpBox);
			this.Name = "DRAVOVIKOptionGroup";
			this.Size = new System.Drawing.Size(288, 200);
			this.BackColorChanged += new System.EventHandler (ehBackColorChanged);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		[Description("Standardereignis: Zeigt an, dass sich der Zustand der Optionen geändert hat.")]
		public event System.EventHandler SelectionChanged;

		#endregion

		#region Serialisierung

		#region Deserialisieren
		/// <summary>
		/// Attributes are applied in the listed order. Options comes before Selected because
		/// setting Options rebuilds the buttons and resets Selected to -1. The stored index is then
		/// checked against the new button count. Each margin, font and appearance assignment reruns
		/// the layout.
		/// </summary>
		public virtual bool Deserialize(Deserializer Data)
		{
			bool ok = false;
			CtrlDeserializer deserializer = Data as CtrlDeserializer;
			if (deserializer != null)
			{
				ok = deserializer.deserializeDefaultAttribute();
				if (deserializer.existsAttribut("FlatStyle"))
				{
					this.FlatStyle = deserializer.getFlatStyle("FlatStyle");
				}
				if (deserializer.existsAttribut("MarginBottom"))
				{
					this.MarginBottom = deserializer.getInt("MarginBottom");
				}
				if (deserializer.existsAttribut("MarginLeft"))
				{
					this.MarginLeft = deserializer.getInt("MarginLeft");
				}
				if (deserializer.existsAttribut("MarginRight"))
				{
					this.MarginRight = deserializer.getInt("MarginRight");
				}
				if (deserializer.existsAttribut("MarginTop"))
				{
					this.MarginTop = deserializer.getInt("MarginTop");
				}
				if (deserializer.existsAttribut("OptionAppearance"))
				{
					this.OptionAppearance = deserializer.getAppearance("OptionAppearance");
				}
				if (deserializer.existsAttribut("OptionFont"))
				{
					this.OptionFont = deserializer.getFont("OptionFont");
				}
				if (deserializer.existsAttribut("OptionFontColor"))
				{
					this.OptionFontColor = deserializer.getColor("OptionFontColor");
				}
				if (deserializer.existsAttribut("Options"))
				{
					this.Options = deserializer.getStringArray("Options");
				}
				if (deserializer.existsAttribut("Selected"))
				{
					this.Selected = deserializer.getInt("Selected");
				}
				if (deserializer.existsAttribut("Title"))
				{
					this.Title = deserializer.getString("Title");
				}
				if (deserializer.existsAttribut("TitleFont"))
				{
					this.TitleFont = deserializer.getFont("TitleFont");
				}
				if (deserializer.existsAttribut("TitleFontColor"))
				{
					this.TitleFontColor = deserializer.getColor("TitleFontColor");
				}
			}
			return ok;
		}
		#endregion Deserialisieren

		#region serialisieren
		public virtual bool Serialize(Serializer Data)
		{
			bool ok = false;
			CtrlSerializer seriaizer = Data as CtrlSerializer;
			if (seriaizer != null)
			{
				ok = seriaizer.serializeDefaultAttribute();
				// The reference instance builds its own group box and three radio buttons, and its
				// property values serve as the defaults.
				DRAVOVIKOptionGroup daf = new DRAVOVIKOptionGroup();
				if (!this.FlatStyle.Equals(daf.FlatStyle))
				{
					seriaizer.addAttribut("FlatStyle",this.FlatStyle);
				}
				int wertMarginBottom = this.MarginBottom;
				if (!wertMarginBottom.Equals(daf.MarginBottom))
				{
					seriaizer.addAttribut("MarginBottom",this.MarginBottom);
				}
				int wertMarginLeft = this.MarginLeft;
				if (!wertMarginLeft.Equals(daf.MarginLeft))
				{
					seriaizer.addAttribut("MarginLeft",this.MarginLeft);
				}
				int wertMarginRight = this.MarginRight;
				if (!wertMarginRight.Equals(daf.MarginRight))
				{
					seriaizer.addAttribut("MarginRight",this.MarginRight);
				}
				int wertMarginTop = this.MarginTop;
				if (!wertMarginTop.Equals(daf.MarginTop))
				{
					seriaizer.addAttribut("MarginTop",this.MarginTop);
				}
				if (!this.OptionAppearance.Equals(daf.OptionAppearance))
				{
					seriaizer.addAttribut("OptionAppearance",this.OptionAppearance);
				}
				if (!this.OptionFont.Equals(daf.OptionFont))
				{
					seriaizer.addAttribut("OptionFont",this.OptionFont);
				}
				Color wertOptionFontColor = this.OptionFontColor;
				if (!wertOptionFontColor.Equals(daf.OptionFontColor))
				{
					seriaizer.addAttribut("OptionFontColor",this.OptionFontColor);
				}
				if (!this.Options.Equals(daf.Options))
				{
					seriaizer.addAttribut("Options",this.Options);
				}
				if (!this.Selected.Equals(daf.Selected))
				{
					seriaizer.addAttribut("Selected",this.Selected);
				}
				if (!this.Title.Equals(daf.Title))
				{
					seriaizer.addAttribut("Title",this.Title);
				}
				if (!this.TitleFont.Equals(daf.TitleFont))
				{
					seriaizer.addAttribut("TitleFont",this.TitleFont);
				}
				if (!this.TitleFontColor.Equals(daf.TitleFontColor))
				{
					seriaizer.addAttribut("TitleFontColor",this.TitleFontColor);
				}
			}
			return ok;
		}
		#endregion serialisieren

		public virtual string ClassName
		{
			get
			{
				return "DRAVOVIKOptionGroup";
			}
		}

		public virtual ISerializableEventManager EventManager
		{
			get
			{
				return this.eventmanager;
			}
			set
			{
				this.eventmanager = value;
			}
		}
		#endregion Serialisierung

		#region IData-Implementierung

		public Type[] KnownDataTypes
		{
			get
			{
				return new Type[] { typeof(int) };
			}
		}
		public object getData(Type typ)
		{
			if (typ.Equals(typeof(int)))
			{
				return this.Selected;
			} 
			return null;
		}

		/// <summary>
		/// A value that is not a boxed int, or an index out of range, is caught and gives false.
		/// </summary>
		public bool setData(object Data)
		{
			bool ok = false;
			try
			{
				
				// A valid index checks its radio button, which raises SelectionChanged through
				// rb_CheckedChanged.
				Selected=(int) Data;
				ok = true;
			}
			catch
			{
				ok = false;
			}
			return ok;
		}

		#endregion IData-Implementierung

		#region DRAVOVIKOptionGroup-Properties

		/// <summary>
		/// Counts the group box's child controls, which makeButtons keeps equal to the number of
		/// options.
		/// </summary>
		[Category("Value"), Description("Gibt die Anzahl der Optionen zurück")]
		public int count
		{
			get{ return grpBox.Controls.Count; }
		}

		[Category("Appearance")]
		public FlatStyle FlatStyle
		{
			get
			{
				return grpBox.FlatStyle;
			}
			set
			{
				grpBox.FlatStyle = value;
			}
		}

		[Category("Appearance")]
		public int MarginBottom
		{
			get{ return intMarginBottom; }
			// Every margin setter reruns the layout at once, so the new margin shows without
			// waiting for a resize.
			set
			{
				intMarginBottom = value; 
				this.grpBox_Resize(this, new EventArgs());
			}
		}

		[Category("Appearance")]
		public int MarginLeft
		{
			get{ return intMarginLeft; }
			set
			{
				intMarginLeft = value;
				this.grpBox_Resize(this, new EventArgs());
			}
		}

		[Category("Appearance")]
		public int MarginRight
		{
			get{ return intMarginRight; }
			set
			{
				intMarginRight = value;
				this.grpBox_Resize(this, new EventArgs());
			}
		}

		[Category("Appearance")]
		public int MarginTop
		{
			get{ return intMarginTop; }
			set
			{
				intMarginTop = value;
				this.grpBox_Resize(this, new EventArgs());
			}
		}

		[Description("Name des Steuerelementes."),Browsable(true),DefaultValue(typeof(string)),EditorBrowsable(EditorBrowsableState.Always),Category("Behavior")]
		public new string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}
		
		[Category("Appearance"),Description("Beschreibt die Darstellungsweise der Optionen (Normal/Button) oder legt sie fest")]
		public System.Windows.Forms.Appearance OptionAppearance
		{
			get{ return optAppearance; }
			set
			{
				optAppearance = value;
				this.grpBox_Resize(this, new EventArgs());
			}
		}

		[Description("Legt die Schriftart der Optionen fest"), Category("Appearance")]
		public System.Drawing.Font OptionFont
		{
			get{ return optFont; }
			set
			{
				optFont = value;
				this.grpBox_Resize(this, new EventArgs());
			}
		}

		[Category("Appearance"), Description("Legt die Schriftfarbe der Optionen fest.")]
		public Color OptionFontColor
		{
			get{ return optColor; }
			set
			{
				optColor = value;
				// The color is pushed to the existing buttons directly, and makeButtons applies
				// optColor to any buttons it adds later.
				foreach(RadioButton rb in grpBox.Controls)
				{
					rb.ForeColor = value;
				}
			}
		}

		[Description("Beschriftung der Optionselemente"),Category("Value")]
		public string[] Options
		{
			get{ return strOptions; }
			// Assigning a new array clears the selection and rebuilds the buttons. Changing
			// elements of the array in place does neither.
			set 
			{
				strOptions = value;
				this.makeButtons();
			}
		}

		[Description("Gibt den Index der ausgewählten Option zurück oder legt diesen fest"),Category("Value")]
		public int Selected
		{
			// grpBox.Tag holds the index as a boxed int.
			get{ return (int) grpBox.Tag; }
			set
			{
				// The valid range is -1 to count - 1; for example, with three options both 3 and
				// -2 throw.
				if( value >= grpBox.Controls.Count || value < -1 )
				{
					throw new ArgumentOutOfRangeException("Der Wert muss im Bereich von -1 bis count-1 liegen.");
				}
				// -1 unchecks the previously checked button, if there is one, so no option remains
				// selected.
				if( value == -1 )
				{ 
					// alle RadioButtons unselectieren
					if( (int) grpBox.Tag > -1 )
					{
						((RadioButton)grpBox.Controls[((int)grpBox.Tag)]).Checked = false;
					}
					grpBox.Tag = value;
				}
				else
				{
					// Tag is set before the button is checked, and the resulting CheckedChanged
					// stores the same index again and raises SelectionChanged. If that button was
					// already checked, no event fires.
					grpBox.Tag = value;
					((RadioButton)grpBox.Controls[value]).Checked = true;
				}
			}
		}

		[Description("Gibt den Titel der Optionsgruppe zurück oder legt ihn fest."),Category("Appearance")]
		public string Title
		{
			get{ return grpBox.Text; }
			set{ grpBox.Text = value; }
		}

		[Category("Appearance")]
		public Font TitleFont
		{
			get{ return grpBox.Font; }
			set{ grpBox.Font = value; }
		}

		[Category("Appearance")]
		public Color TitleFontColor
		{
			get{ return grpBox.ForeColor; }
			set{ grpBox.ForeColor = value; }
		}
		#endregion

		#region private Methoden

		/// <summary>
		/// Copying is skipped until the group box handle exists. Any exception is shown in a
		/// message box instead of propagating to the caller.
		/// </summary>
		private void ehBackColorChanged (Object sender, System.EventArgs e)
		{
			try
			{
				if (grpBox.Created)
				{
					grpBox.BackColor = this.BackColor;
					foreach(RadioButton rb in grpBox.Controls)
					{
						rb.BackColor = this.BackColor;
					}
				}
				this.PerformLayout();
				this.Refresh();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
		}

		private void ehBackgroundImageChanged (Object sender, System.EventArgs e)
		{
			try
			{
				if (grpBox.Created)
				{
					grpBox.BackgroundImage = this.BackgroundImage;
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
	
		}

		private void grpBox_Resize( object sender, EventArgs e )
		{

			// Button height is the option font height plus 4, with 5 more for button appearance,
			// which also centers the text.
			rbHeight = optFont.Height + 4;
			ContentAlignment Align = ContentAlignment.MiddleLeft;
			if( optAppearance == Appearance.Button )
			{
				rbHeight += 5;
				Align = ContentAlignment.MiddleCenter;
			}
			
			// Layout starts below the title and splits the remaining height into Length + 1 equal
			// gaps, truncated by integer division. For example, with height 200, MarginTop 0,
			// title height 13, MarginBottom 8 and three buttons of 17: gap = (200 - (13 + 8 + 51))
			// / 4 = 32, so the buttons sit at 45, 94 and 143. A control that is too small gives a
			// negative gap and overlapping buttons.
			int pos = this.MarginTop + Convert.ToInt32(grpBox.Font.GetHeight());
			int intMargin = ( this.Height - (pos + this.MarginBottom + rbHeight * strOptions.Length) )
				/ ( strOptions.Length + 1 );
			pos += intMargin;
			// The loop indexes strOptions by control index, so it relies on makeButtons having
			// matched the button count to the array length.
			for( int i=0; i<this.grpBox.Controls.Count; i++ )
			{
				((RadioButton) grpBox.Controls[i]).Appearance = optAppearance;
				grpBox.Controls[i].Width = grpBox.Width - ( MarginLeft + MarginRight );
				grpBox.Controls[i].Height = rbHeight;
				grpBox.Controls[i].Top = pos;
				grpBox.Controls[i].Left = MarginLeft;
				grpBox.Controls[i].Font = optFont;
				grpBox.Controls[i].BackColor = grpBox.BackColor;
				((RadioButton) grpBox.Controls[i]).TextAlign = Align;
				grpBox.Controls[i].Text = strOptions[i];
				grpBox.Controls[i].PerformLayout();
				grpBox.Controls[i].Refresh();
				pos += intMargin + rbHeight;
			}
			this.PerformLayout();
			this.Refresh();

		}

		private void makeButtons()
		{
			this.SuspendLayout();
			// The selection is cleared first, while Tag still points at an existing button, so Tag
			// never refers to a button removed below.
			this.Selected = -1;
			this.BackColor = this.grpBox.BackColor;

			// optionen löschen
			for( int i=grpBox.Controls.Count-1; i>=strOptions.Length; i-- )
			{
				// Surplus buttons are removed from the end and disposed, so each remaining
				// button's Tag still equals its position.
				Control cCTRL = grpBox.Controls[i];
				grpBox.Controls.Remove( cCTRL );
				cCTRL.Dispose();
			}
			// fehlende Optionen hinzufügen
			for( int i=grpBox.Controls.Count; i<strOptions.Length; i++ )
			{
				RadioButton crb = new RadioButton();
				crb.CheckedChanged += new EventHandler( rb_CheckedChanged );
				crb.AutoCheck = true;
				crb.TabIndex = i;
				// Tag holds the button's index, which rb_CheckedChanged copies to grpBox.Tag as
				// the selection.
				crb.Tag = i;
				crb.Appearance = optAppearance;
				crb.ForeColor = this.optColor;
				crb.BackColor = grpBox.BackColor;
				crb.Visible = true;

				grpBox.Controls.Add( crb );
			}
			// Lays out and labels all buttons, including the new ones, which were added without
			// text or size.
			grpBox_Resize( this.grpBox, null );

			this.ResumeLayout();
			this.PerformLayout();
			this.Refresh();
		}
		
		private void rb_CheckedChanged( object sender, EventArgs e )
		{
			// Only the button becoming checked reports. The button being unchecked also raises
			// CheckedChanged but is ignored here, so one change gives one SelectionChanged.
			if( ((RadioButton)sender).Checked )
			{
				grpBox.Tag = ((RadioButton)sender).Tag;
				if( SelectionChanged != null )
					SelectionChanged( this, new EventArgs() );
			}
		}
		#endregion
	}
}
