/*
 * Extends TextBox with three kinds of behaviour. While the box has focus it shows a separate
 * background colour. When the Validation bit mask says so, it drops typed characters that break
 * the number rules. It also reads and writes its extra settings as attributes through the control
 * serializer. Serialize writes only values that differ from a fresh instance. Deserialize sets
 * only the attributes that are present, so any attribute left out keeps the value of the new
 * instance.
 */
using System;
using System.Drawing;
using DRAVOVIK.Serializer;
using System.ComponentModel;
using System.Windows.Forms;

namespace GaltaVan
{
    /// <summary>
    /// Eingabefeld, das seine Einstellungen serialisiert und getippte Zeichen nach Validation prüft.
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class DRAVOVIKTextBox : TextBox, ISerializableCtrl
    {
        /// <summary>
        /// Only stored and returned through EventManager; nothing in this class calls it.
        /// </summary>
        private ISerializableEventManager eventmanager;
        private Color colActiveBackgroundColor = SystemColors.Window;
        /// <summary>
        /// BackColor captured on each OnEnter and restored on OnLeave; default Color until the box
        /// is first entered.
        /// </summary>
        private Color colInaktivBackColor;
        private bool bolAutoMarkieren;
        /// <summary>
        /// These initial values also serve as the reference Serialize compares against.
        /// </summary>
        private DezimalZeichenStates enumDezimalZeichen = DezimalZeichenStates.Komma;
        private ValidationStates enumValidation = ValidationStates.Text;

        #region Eingabe
        /// <summary>
        /// Beim Betreten gilt ActiveBackgroundColor; mit AutoMarkieren wird der ganze Text markiert.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            // Saved before being overwritten, so a BackColor set while the box has focus is
            // replaced by this saved value on leave.
            this.colInaktivBackColor = this.BackColor;
            this.BackColor = this.colActiveBackgroundColor;
            if (this.bolAutoMarkieren)
            {
                this.SelectAll();
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.BackColor = this.colInaktivBackColor;
            base.OnLeave(e);
        }

        /// <summary>
        /// Bits der Validation: 1 Zahl (nur Ziffern), 2 positiv, 4 negativ, 8 mit Dezimalzeichen.
        /// Ein Zeichen, das nicht passt, wird verworfen; Steuerzeichen (Rücktaste) gehen immer durch.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The base call runs first so that a KeyPress handler that already set Handled wins
            // and the check below is skipped.
            base.OnKeyPress(e);
            int v = (int)this.enumValidation;
            char c = e.KeyChar;
            // Passes without checks when bit 1 is clear (any character is allowed), for control
            // keys such as backspace, and for every digit; every other character faces the rules
            // below.
            if (e.Handled || (v & 1) == 0 || Char.IsControl(c) || (c >= '0' && c <= '9'))
            {
                return;
            }
            // '-' nur vorn und nicht, wenn nur positive Zahlen (2 ohne 4) erlaubt sind
            bool minus = c == '-' && this.SelectionStart == 0 && (v & 6) != 2;
            // das eingestellte Dezimalzeichen nur bei Dezimalzahlen und nur einmal
            bool dezimal = c == (char)this.enumDezimalZeichen && (v & 8) != 0 && this.Text.IndexOf(c) < 0;
            // Anything that is neither an allowed minus nor an allowed decimal sign is dropped.
            // Example: Validation 3 (bits 1 and 2) gives v & 6 == 2, so '-' is rejected.
            // Validation 7 gives 6, so '-' is accepted at position 0. With bit 8 set, a second
            // decimal sign is rejected because Text already contains one.
            e.Handled = !(minus || dezimal);
        }
        #endregion Eingabe

        #region Serialisierung
        public virtual bool Deserialize(Deserializer Data)
        {
            bool ok = false;
            // Only a CtrlDeserializer is read; for any other Deserializer nothing is set and false
            // is returned.
            CtrlDeserializer deserializer = Data as CtrlDeserializer;
            if (deserializer != null)
            {
                // The return value reflects only the default attributes; the optional attributes
                // below do not change it.
                ok = deserializer.deserializeDefaultAttribute();
                if (deserializer.existsAttribut("ActiveBackgroundColor"))
                {
                    this.ActiveBackgroundColor = deserializer.getColor("ActiveBackgroundColor");
                }
                if (deserializer.existsAttribut("AutoMarkieren"))
                {
                    this.AutoMarkieren = deserializer.getBool("AutoMarkieren");
                }
                if (deserializer.existsAttribut("DezimalZeichen"))
                {
                    // Read back as the int that Serialize wrote and cast to the enum.
                    this.DezimalZeichen = (DezimalZeichenStates)deserializer.getInt("DezimalZeichen");
                }
                if (deserializer.existsAttribut("Validation"))
                {
                    this.Validation = (ValidationStates)deserializer.getInt("Validation");
                }
                if (deserializer.existsAttribut("MaxLength"))
                {
                    this.MaxLength = deserializer.getInt("MaxLength");
                }
                if (deserializer.existsAttribut("ReadOnly"))
                {
                    this.ReadOnly = deserializer.getBool("ReadOnly");
                }
                if (deserializer.existsAttribut("UseSystemPasswordChar"))
                {
                    this.UseSystemPasswordChar = deserializer.getBool("UseSystemPasswordChar");
                }
            }
            return ok;
        }

        /// <summary>
        /// Schreibt nur, was von einem neuen Eingabefeld abweicht.
        /// </summary>
        public virtual bool Serialize(Serializer Data)
        {
            bool ok = false;
            CtrlSerializer seriaizer = Data as CtrlSerializer;
            if (seriaizer != null)
            {
                // A new instance supplies the defaults to compare against. For example, a TextBox
                // defaults to MaxLength 32767, so 20 is written and 32767 is not.
                DRAVOVIKTextBox def = new DRAVOVIKTextBox();
                // As in Deserialize, only the default-attribute result decides the returned value.
                ok = seriaizer.serializeDefaultAttribute();
                if (!this.colActiveBackgroundColor.Equals(def.colActiveBackgroundColor))
                {
                    seriaizer.addAttribut("ActiveBackgroundColor", this.colActiveBackgroundColor);
                }
                if (!this.bolAutoMarkieren.Equals(def.bolAutoMarkieren))
                {
                    seriaizer.addAttribut("AutoMarkieren", this.bolAutoMarkieren);
                }
                if (!this.enumDezimalZeichen.Equals(def.enumDezimalZeichen))
                {
                    seriaizer.addAttribut("DezimalZeichen", (int)this.enumDezimalZeichen);
                }
                if (!this.enumValidation.Equals(def.enumValidation))
                {
                    seriaizer.addAttribut("Validation", (int)this.enumValidation);
                }
                if (!this.MaxLength.Equals(def.MaxLength))
                {
                    seriaizer.addAttribut("MaxLength", this.MaxLength);
                }
                if (!this.ReadOnly.Equals(def.ReadOnly))
                {
                    seriaizer.addAttribut("ReadOnly", this.ReadOnly);
                }
                if (!this.UseSystemPasswordChar.Equals(def.UseSystemPasswordChar))
                {
                    seriaizer.addAttribut("UseSystemPasswordChar", this.UseSystemPasswordChar);
                }
            }
            return ok;
        }
        #endregion Serialisierung

        #region Eigenschaften
        /// <summary>
        /// Hintergrundfarbe, solange das Feld den Fokus hat.
        /// </summary>
        [Category("Appearance")]
        [Description("Hintergrundfarbe, solange das Feld den Fokus hat.")]
        public Color ActiveBackgroundColor
        {
            get
            {
                return this.colActiveBackgroundColor;
            }
            set
            {
                this.colActiveBackgroundColor = value;
            }
        }

        /// <summary>
        /// Markiert beim Betreten den ganzen Text.
        /// </summary>
        [Category("Behavior")]
        [Description("Markiert beim Betreten den ganzen Text.")]
        public bool AutoMarkieren
        {
            get
            {
                return this.bolAutoMarkieren;
            }
            set
            {
                this.bolAutoMarkieren = value;
            }
        }

        /// <summary>
        /// Das einzige Dezimalzeichen, das angenommen wird.
        /// </summary>
        [Category("Behavior")]
        [Description("Das einzige Dezimalzeichen, das angenommen wird.")]
        public DezimalZeichenStates DezimalZeichen
        {
            get
            {
                return this.enumDezimalZeichen;
            }
            set
            {
                this.enumDezimalZeichen = value;
            }
        }

        /// <summary>
        /// Welche Zeichen getippt werden dürfen.
        /// </summary>
        [Category("Behavior")]
        [Description("Welche Zeichen getippt werden dürfen.")]
        public ValidationStates Validation
        {
            get
            {
                return this.enumValidation;
            }
            set
            {
                this.enumValidation = value;
            }
        }

        /// <summary>
        /// Hides the base Name only to attach designer attributes; get and set pass straight
        /// through to Control.Name.
        /// </summary>
        [Category("Behavior")]
        [Description("Name des Steuerelementes.")]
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

        /// <summary>
        /// A fixed string, not taken from the runtime type, so a subclass that does not override it
        /// reports this name.
        /// </summary>
        public virtual string ClassName
        {
            get
            {
                return "DRAVOVIKTextBox";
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
        #endregion Eigenschaften
    }
}
