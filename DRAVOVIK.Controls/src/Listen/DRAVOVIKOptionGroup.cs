/*
 * Shows a list of text options as radio buttons inside a group box that fills the control, and
 * keeps the index of the checked option in the group box's Tag. Setting Options rebuilds the
 * buttons through makeButtons: it clears the selection, adds or removes buttons to match the
 * array, and lays them out with grpBox_Resize. The margin, font and appearance setters call that
 * layout routine directly. Checking a button stores its index in the Tag and raises
 * SelectionChanged. Serialize and Deserialize handle only properties that differ from a freshly
 * built instance, and the IData members expose the selection as an Int32.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVOVIK.Serializer;

namespace DRAVOVIK.Controls.Listen {
    /// <summary>
    /// Beschreibung für DRAVOVIKOptionGroup.
    /// </summary>
    [ToolboxBitmap(typeof(DRAVOVIKOptionGroup), "DRAVOVIK.Controls.Ressourcen.DRAVOVIKOptionGroup.bmp")]
	[DefaultEvent("SelectionChanged")]
	public class DRAVOVIKOptionGroup : System.Windows.Forms.UserControl,
        ISerializableCtrl, DRAVOVIK.Serializer.DataSerializer.IData
    {
        /// <summary>
        /// Only stored and returned through the EventManager property.
        /// </summary>
        private DRAVOVIK.Serializer.ISerializableEventManager eventmanager;
        private System.ComponentModel.Container components;
        private GroupBox grpBox;
        private Appearance optAppearance;
        private Color optColor;
        private Font optFont;
        /// <summary>
        /// Height of one button, recomputed on every grpBox_Resize call from the option font
        /// height.
        /// </summary>
        private int rbHeight;
        /// <summary>
        /// Has no initializer, so the top margin starts at 0 while the other three start at 8;
        /// grpBox_Resize adds the title height to it.
        /// </summary>
        private int intMarginTop;
        private int intMarginBottom = 8;
        private int intMarginLeft = 8;
        private int intMarginRight = 8;
        /// <summary>
        /// Button i shows strOptions[i]. After makeButtons the number of buttons equals the length
        /// of this array.
        /// </summary>
        private string[] strOptions = new string[]{"Option 1", "Option 2", "Option 3"};

        /// <summary>
        /// Raised only when a button becomes checked, never when the selection is cleared to -1.
        /// </summary>
        [Description("Standardereignis: Zeigt an, dass sich der Zustand der Optionen geändert hat.")]
        public event EventHandler SelectionChanged;
        

        public DRAVOVIKOptionGroup()
        {
            //
            // Erforderlich für die Unterstützung des Windows Form-Designers
            //
            this.InitializeComponent();

            optAppearance = Appearance.Normal;
            TitleFont = this.Font;
            optFont = this.Font;
            optColor = this.ForeColor;
            // The Tag must hold a boxed int before makeButtons runs, because the Selected getter
            // and setter cast it to int; -1 means nothing is selected.
            grpBox.Tag = -1;

            Refresh();
            // Creates the three default buttons for the initial strOptions and lays them out.
            makeButtons();

            // Copies the control's background color onto the group box and buttons at startup, the
            // same way a later BackColor change does.
            ehBackColorChanged(this, new EventArgs());
        }


        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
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
            this.BackColorChanged += new System.EventHandler(this.ehBackColorChanged);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Wired to BackColorChanged in InitializeComponent, and also called once from the
        /// constructor.
        /// </summary>
        private void ehBackColorChanged(object sender, System.EventArgs e)
        {
            try
            {
                // die interne GroupBox erledigt nichts bei änderung der Userontrolls-BackColor
                // daher muss dies hier nachgeholt werden

                if (grpBox.Created)
                {
                    // Only runs once the group box handle exists, so changes made before then are
                    // not copied here.
                    grpBox.BackColor = this.BackColor;

                    // Every child of the group box is a RadioButton, because makeButtons adds
                    // nothing else.
                    foreach (RadioButton rb in grpBox.Controls)
                    {
                        rb.BackColor = this.BackColor;
                    }
                }

                // Forces a layout and repaint so the new color shows right away.
                this.PerformLayout();
                this.Refresh();
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box instead of reaching the code that changed the
                // color.
                MessageBox.Show(ex.Message, ex.Source);
            }
        }

        /// <summary>
        /// Mirrors the control's background image onto the group box, but only after the group box
        /// handle exists.
        /// </summary>
        private void ehBackgroundImageChanged(object sender, System.EventArgs e)
        {
            try
            {
                // die interne GroupBox erledigt nichts bei änderung der Userontrolls-Background
                // daher muss dies hier nachgeholt werden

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

        /// <summary>
        /// Wired to the group box SizeChanged event, and also called by makeButtons and by the
        /// margin, font and appearance setters. The sender and event args are ignored. Buttons are
        /// spread evenly in the space between the title and the bottom margin.
        /// </summary>
        private void grpBox_Resize(object sender, System.EventArgs e)
        {
            // berechne rbHeight
            rbHeight = optFont.Height + 4;
            // Normal appearance puts the text left and middle, next to the radio circle.
            System.Drawing.ContentAlignment rbAlignment = ContentAlignment.MiddleLeft;
            // Button appearance gets 5 extra pixels of height and centred text.
            if (optAppearance == Appearance.Button)
            {
                rbHeight += 5;
                rbAlignment = ContentAlignment.MiddleCenter;
            }

            // berechne Top
            int top;
            // Starts below the title text, whose height comes from the group box font (TitleFont).
            top = MarginTop + Convert.ToInt32(grpBox.Font.GetHeight());

            // berechne Abstände zwischen den RadioButtons
            int d = (this.Height - (top + MarginBottom + rbHeight * strOptions.Length)) / (strOptions.Length + 1);
            // d is the gap before, between and after the buttons, found by integer division.
            // Example: Height 200, title height 13, MarginBottom 8, rbHeight 17 and 3 options give
            // d = (200 - (13 + 8 + 51)) / 4 = 32, so the buttons sit at 45, 94 and 143. If the
            // space is too small, d turns negative and the buttons overlap.
            top += d;

            // passe vorhandene OptionButtons an
            for (int i = 0; i < grpBox.Controls.Count; i++)
            {
                ((RadioButton)grpBox.Controls[i]).Appearance = optAppearance;
                // Each button spans the group box width minus the left and right margins.
                grpBox.Controls[i].Width = grpBox.Width - (MarginLeft + MarginRight);
                grpBox.Controls[i].Height = rbHeight;
                grpBox.Controls[i].Top = top;
                grpBox.Controls[i].Left = MarginLeft;
                grpBox.Controls[i].Font = optFont;
                grpBox.Controls[i].BackColor = grpBox.BackColor;
                ((RadioButton)grpBox.Controls[i]).TextAlign = rbAlignment;
                // Indexing strOptions by button index requires at least as many options as
                // buttons, which makeButtons keeps.
                grpBox.Controls[i].Text = strOptions[i];
                grpBox.Controls[i].PerformLayout();
                grpBox.Controls[i].Refresh();

                // Moves to the next slot: one gap plus one button height.
                top += d + rbHeight;
            }

            this.PerformLayout();
            this.Refresh();
        }

        /// <summary>
        /// CheckedChanged fires for both the button being checked and the one being unchecked; only
        /// the checked one updates the selection.
        /// </summary>
        private void rb_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                // Copies the button's index (set as its Tag in makeButtons) into the group box
                // Tag, which Selected returns.
                grpBox.Tag = ((RadioButton)sender).Tag;

                if (SelectionChanged != null)
                {
                    SelectionChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Erstellt oder entfernt die RadioButtons entsprechend der anzahl Options
        /// </summary>
        private void makeButtons()
        {
            // Clears the selection first, so the stored index cannot point at a button that is
            // about to be removed. Then it trims or adds buttons to match strOptions and runs the
            // layout.
            SuspendLayout();
            
            // die aktuelle Auswahl wird entfernt
            Selected = -1;

            // Backcolor anpassen
            BackColor = grpBox.BackColor;

            // lokal angelegte RadioButtons werden entfernt, falls zu viele vorhanden sind
            for (int i = grpBox.Controls.Count - 1; i >= strOptions.Length; i--)
            {
                // entferne und lösche das Kontrollelement
                Control c = grpBox.Controls[i];
                // Runs from the last index down, so removing a button does not shift the buttons
                // still to be visited; each removed button is disposed.
                grpBox.Controls.Remove(c);
                c.Dispose();
            }

            // lokal angelegte RadioButtons werden ergänzt, falls nicht ausreichend vorhanden sind
            for (int i = grpBox.Controls.Count; i < strOptions.Length; i++)
            {
                // New buttons start at the current count, so existing buttons keep their index,
                // Tag and handler.
                RadioButton r = new System.Windows.Forms.RadioButton();
                // All buttons share one handler, which finds the index through the sender's Tag.
                r.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
                // With AutoCheck, checking one button unchecks its siblings in the group box, so
                // only one stays checked.
                r.AutoCheck = true;
                r.TabIndex = i;
                r.Tag = i;
                r.Appearance = optAppearance;
                r.ForeColor = optColor;
                r.BackColor = grpBox.BackColor;
                r.Visible = true;
                grpBox.Controls.Add(r);
            }

            // layout anpassen
            grpBox_Resize(grpBox, null);

            // Layout was suspended while buttons were added and removed; this resumes it and
            // forces one final layout and repaint.
            ResumeLayout();
            PerformLayout();
            Refresh();
        }
    


        /// <summary>
        /// Gibt den Index der ausgewählten Option zurück oder legt diesen fest
        /// </summary>
        [Category("Value")]
        [Description("Gibt den Index der ausgewählten Option zurück oder legt diesen fest")]
        public int Selected
        {
            get
            {
                // Unboxes the Tag, which the constructor initialises to -1.
                return (int)grpBox.Tag;
            }
            set
            {
                // Accepted range is -1 to count-1. An empty group accepts only -1.
                if ((value >= grpBox.Controls.Count) || (value < -1))
                {
                    throw new ArgumentOutOfRangeException("Der Wert muss im Bereich von -1 bis count-1 liegen.");
                }
                else if (value < 0)
                {
                    // Clearing unchecks the previously checked button. rb_CheckedChanged ignores
                    // unchecking, so SelectionChanged is not raised.
                    if ((int)grpBox.Tag > -1)       // zuvor gab es eien Auswahl
                    {
                        ((RadioButton)grpBox.Controls[(int)grpBox.Tag]).Checked = false;
                    }
                    grpBox.Tag = value;
                }
                else
                {
                    // Setting Checked raises rb_CheckedChanged, which writes the same index and
                    // raises SelectionChanged. If the button is already checked, no event fires.
                    grpBox.Tag = value;
                    ((RadioButton)grpBox.Controls[value]).Checked = true;
                }
            }
        }

        /// <summary>
        /// Gibt die Anzahl der Optionen zurück
        /// </summary>
        [Category("Value")]
        [Description("Gibt die Anzahl der Optionen zurück")]
        public int count
        {
            get
            {
                // Counts the buttons, not the options array, so it matches the valid upper bound
                // of Selected.
                return grpBox.Controls.Count;
            }
        }



        /// <summary>
        /// Beschriftung der Optionselemente
        /// </summary>
        [Category("Value")]
        [Description("Beschriftung der Optionselemente")]
        public string[] Options
        {
            get
            {
                return strOptions;
            }
            set
            {
                strOptions = value;
                // Rebuilding resets Selected to -1, so a selection has to be set again after
                // Options changes.
                makeButtons();
            }
        }

        /// <summary>
        /// Gibt den Titel der Optionsgruppe zurück oder legt ihn fest.
        /// </summary>
        [Category("Appearance")]
        [Description("Gibt den Titel der Optionsgruppe zurück oder legt ihn fest.")]
        public string Title
        {
            get
            {
                return grpBox.Text;
            }
            set
            {
                // The title is the group box caption.
                grpBox.Text = value;
            }
        }

        /// <summary>
        /// Legt die Schriftart der Optionen fest
        /// </summary>
        [Category("Appearance")]
        [Description("Legt die Schriftart der Optionen fest")]
        public Font OptionFont
        {
            get
            {
                return optFont;
            }
            set
            {
                optFont = value;
                // The layout run copies the new font onto every button and recomputes the button
                // height from it.
                grpBox_Resize(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Legt die Schriftfarbe der Optionen fest.
        /// </summary>
        [Category("Appearance")]
        [Description("Legt die Schriftfarbe der Optionen fest.")]
        public Color OptionFontColor
        {
            get
            {
                return optColor;
            }
            set
            {
                optColor = value;

                // vorhandenes RadioButtones anpassen
                foreach (RadioButton rb in grpBox.Controls)
                {
                    // Only the text color changes, so no new layout is needed.
                    rb.ForeColor = value;
                }
            }
        }


        /// <summary>
        /// Beschreibt die Darstellungsweise der Optionen (Normal/Button) oder legt sie fest
        /// </summary>
        [Category("Appearance")]
        [Description("Beschreibt die Darstellungsweise der Optionen (Normal/Button) oder legt sie fest")]
        public Appearance OptionAppearance
        {
            get
            {
                return optAppearance;
            }
            set
            {
                optAppearance = value;
                // The layout run applies the appearance to each button and switches height and
                // text alignment.
                grpBox_Resize(this, new System.EventArgs());
            }
        }


        #region Serializer Members

        /// <summary>
        /// Returns false and writes nothing unless Data is a CtrlSerializer. Otherwise it writes
        /// the default attributes, then each property whose value differs from a new
        /// DRAVOVIKOptionGroup.
        /// </summary>
        public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            bool result = false;

            if (Data as DRAVOVIK.Serializer.CtrlSerializer != null)
            {
                DRAVOVIK.Serializer.CtrlSerializer s = (DRAVOVIK.Serializer.CtrlSerializer)Data;
                result = s.serializeDefaultAttribute();


                // vergleich mit Werten eines neuen Steuerelements, da diese damit zugewiesen werden
                DRAVOVIKOptionGroup standard = new DRAVOVIKOptionGroup();
                // The comparison instance is freshly constructed, so its values are the same ones
                // a deserialized control starts with.
                if (!this.FlatStyle.Equals(standard.FlatStyle)) { s.addAttribut("FlatStyle", this.FlatStyle); }
                if (!this.MarginBottom.Equals(standard.MarginBottom)) { s.addAttribut("MarginBottom", this.MarginBottom); }
                if (!this.MarginLeft.Equals(standard.MarginLeft)) { s.addAttribut("MarginLeft", this.MarginLeft); }
                if (!this.MarginRight.Equals(standard.MarginRight)) { s.addAttribut("MarginRight", this.MarginRight); }
                if (!this.MarginTop.Equals(standard.MarginTop)) { s.addAttribut("MarginTop", this.MarginTop); }
                if (!this.OptionAppearance.Equals(standard.OptionAppearance)) { s.addAttribut("OptionAppearance", this.OptionAppearance); }
                if (!this.OptionFont.Equals(standard.OptionFont)) { s.addAttribut("OptionFont", this.OptionFont); }
                if (!this.OptionFontColor.Equals(standard.OptionFontColor)) { s.addAttribut("OptionFontColor", this.OptionFontColor); }
                if (!this.Options.Equals(standard.Options)) { s.addAttribut("Options", this.Options); }
                // A new control has Selected -1, so Selected is written only when an option is
                // checked.
                if (!this.Selected.Equals(standard.Selected)) { s.addAttribut("Selected", this.Selected); }
                if (!this.Title.Equals(standard.Title)) { s.addAttribut("Title", this.Title); }
                if (!this.TitleFont.Equals(standard.TitleFont)) { s.addAttribut("TitleFont", this.TitleFont); }
                if (!this.TitleFontColor.Equals(standard.TitleFontColor)) { s.addAttribut("TitleFontColor", this.TitleFontColor); }
            }

            return result;
        }

        /// <summary>
        /// Returns false unless Data is a CtrlDeserializer. Only attributes that are present are
        /// applied; the others keep the values from the constructor.
        /// </summary>
        public virtual bool Deserialize(DRAVOVIK.Serializer.Deserializer Data)
        {
            bool result = false;

            if (Data as DRAVOVIK.Serializer.CtrlDeserializer != null)
            {
                DRAVOVIK.Serializer.CtrlDeserializer ctd = (DRAVOVIK.Serializer.CtrlDeserializer)Data;
                result = ctd.deserializeDefaultAttribute();


                if (ctd.existsAttribut("FlatStyle")) { this.FlatStyle = ctd.getFlatStyle("FlatStyle"); }
                if (ctd.existsAttribut("MarginBottom")) { this.MarginBottom = ctd.getInt("MarginBottom"); }
                if (ctd.existsAttribut("MarginLeft")) { this.MarginLeft = ctd.getInt("MarginLeft"); }
                if (ctd.existsAttribut("MarginRight")) { this.MarginRight = ctd.getInt("MarginRight"); }
                if (ctd.existsAttribut("MarginTop")) { this.MarginTop = ctd.getInt("MarginTop"); }
                if (ctd.existsAttribut("OptionAppearance")) { this.OptionAppearance = ctd.getAppearance("OptionAppearance"); }
                if (ctd.existsAttribut("OptionFont")) { this.OptionFont = ctd.getFont("OptionFont"); }
                if (ctd.existsAttribut("OptionFontColor")) { this.OptionFontColor = ctd.getColor("OptionFontColor"); }
                // Options must be applied before Selected, because setting Options rebuilds the
                // buttons and resets the selection, and Selected is range-checked against the new
                // button count.
                if (ctd.existsAttribut("Options")) { this.Options = ctd.getStringArray("Options"); }
                if (ctd.existsAttribut("Selected")) { this.Selected = ctd.getInt("Selected"); }
                if (ctd.existsAttribut("Title")) { this.Title = ctd.getString("Title"); }
                if (ctd.existsAttribut("TitleFont")) { this.TitleFont = ctd.getFont("TitleFont"); }
                if (ctd.existsAttribut("TitleFontColor")) { this.TitleFontColor = ctd.getColor("TitleFontColor"); }
            }

            return result;
        }

        public virtual System.String ClassName
        {
            get
            {
                return "DRAVOVIKOptionGroup";
            }
        }

        public virtual DRAVOVIK.Serializer.ISerializableEventManager EventManager
        {
            set
            {
                eventmanager = value;
            }
            get
            {
                return eventmanager;
            }
        }

        #endregion

        #region IData Members

        /// <summary>
        /// Only Int32 is advertised, matching getData and setData; a new array is built on each
        /// call.
        /// </summary>
        public Type[] KnownDataTypes
        {
            get
            {
                Type[] types = new System.Type[1];
                types[0] = typeof(System.Int32);
                return types;
            }
        }

        /// <summary>
        /// Returns the selected index for Int32 and null for any other type.
        /// </summary>
        public object getData(Type typ)
        {
            object result = null;

            if(typ.Equals(typeof(System.Int32))){

                result = this.Selected;

            }

            return result;
        }

        public bool setData(object Data)
        {
            bool result = false;

            try
            {
                // An unboxing failure or an out-of-range index throws; the catch turns that into a
                // false result.
                this.Selected = (int)Data;
                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        #endregion


        /// <summary>
        /// The group box font; grpBox_Resize uses its height to find the top of the first button.
        /// </summary>
        [Category("Appearance")]
        public System.Drawing.Font TitleFont
        {
            get
            {
                return grpBox.Font;
            }
            set
            {
                grpBox.Font = value;
            }
        }

        
        [Category("Appearance")]
        public System.Drawing.Color TitleFontColor
        {
            get
            {
                return grpBox.ForeColor;
            }
            set
            {
                grpBox.ForeColor = value;
            }
        }

        /// <summary>
        /// Forwarded to the group box, which draws the frame and title.
        /// </summary>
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

        /// <summary>
        /// Each margin setter stores the value and runs the layout again at once.
        /// </summary>
        [Category("Appearance")]
        public int MarginLeft
        {
            get
            {
                return intMarginLeft;
            }
            set
            {
                intMarginLeft = value;
                grpBox_Resize(this, new EventArgs());
            }
        }

        [Category("Appearance")]
        public int MarginRight
        {
            get
            {
                return intMarginRight;
            }
            set
            {
                intMarginRight = value;
                grpBox_Resize(this, new EventArgs());
            }
        }

        [Category("Appearance")]
        public int MarginTop
        {
            get
            {
                return intMarginTop;
            }
            set
            {
                intMarginTop = value;
                grpBox_Resize(this, new EventArgs());
            }
        }

        [Category("Appearance")]
        public int MarginBottom
        {
            get
            {
                return intMarginBottom;
            }
            set
            {
                intMarginBottom = value;
                grpBox_Resize(this, new EventArgs());
            }
        }

        /// <summary>
        /// Forwarded to the group box, which covers the whole control because it is docked to fill
        /// it.
        /// </summary>
        public override bool AllowDrop
        {
            get
            {
                return this.grpBox.AllowDrop;
            }
            set
            {
                this.grpBox.AllowDrop = value;
            }
        }

        /// <summary>
        /// Hides the inherited Name so that it is shown and browsable in the designer under
        /// Behavior.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(typeof(System.String))]
        [Category("Behavior"), Description("Name des Steuerelementes.")]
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
    }
}
