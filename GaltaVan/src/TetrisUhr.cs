/*
 * Draws a round progress clock as a user control. A pie slice starts at the top and grows
 * clockwise over the fraction Value/maxValue of the circle, moving one step per timer tick. The
 * control is clipped to an ellipse on resize. On every paint a docked inner panel is clipped to
 * the pie, so the panel's color forms the slice and the control's back color fills the rest. When
 * a round completes, OnPaint either stops the timer or starts a new round with swapped colors and
 * a shifted start angle, and then raises Finish. Settings move through the serializer interface
 * and through getData/setData, which exchange the value, maximum and interval.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DRAVOVIK.Serializer;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace GaltaVan
{
    [ToolboxBitmap(typeof(DRAVOVIKProgressUhr), "ProgressUhr.bmp")] 
    [DefaultEvent("Tick")]
    public class DRAVOVIKProgressUhr : UserControl, ISerializableCtrl, DRAVOVIK.Serializer.DataSerializer.IData  
    {
        /// <summary>
        /// Timer interval in milliseconds. A value of 0 means the Intervalle setter stopped the
        /// timer, and the tick handler then leaves the timer's own interval unchanged.
        /// </summary>
        private int m_intIntervall = 100;
        /// <summary>
        /// Current step. The Value setter keeps it within 0..maxValue, but the tick handler
        /// increments it directly and OnPaint resets it at the end of a round.
        /// </summary>
        private int m_intcurValue;
        private int m_intmaxValue;
        private bool m_booCloseafterMax;

        /// <summary>
        /// Start angle of the pie in GDI+ degrees, measured clockwise from the positive x axis, so
        /// -90 is twelve o'clock. OnPaint moves it back by Rundenzaehler after each round.
        /// </summary>
        private int winkel = -90;
        private int m_intWinkelversatz;
        /// <summary>
        /// Colors actually painted. They start as UhrFarbeVordergrund and BackColor but are swapped
        /// at the end of each round, so they can differ from those properties.
        /// </summary>
        private Color vordergrund;
        private Color hintergrund;

        Color m_colUhrFarbeVordergrund;

        IContainer components;

        public DRAVOVIKProgressUhr()
        {
            InitializeComponent();
            // At this point m_colUhrFarbeVordergrund still holds its default Color, so the slice
            // keeps that color until UhrFarbeVordergrund is assigned.
            vordergrund = m_colUhrFarbeVordergrund;
            hintergrund = this.BackColor;
        }

        /// <summary>
        /// Enthält den Name des Steuerelementes.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(typeof(string)), Description("Name des Steuerelementes."), Category("Behavior")]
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
        /// Raised by OnPaint each time the value reaches a nonzero maximum, whether the timer then
        /// stops or a new round starts.
        /// </summary>
        public event EventHandler Finish;

        /// <summary>
        /// Raised after every timer step, once the value has already been incremented.
        /// </summary>
        public event EventHandler Tick;

        [Category("Appearance")]
        public Color UhrFarbeVordergrund
        {
            get
            {
                return m_colUhrFarbeVordergrund;
            }
            set
            {
                m_colUhrFarbeVordergrund = value;
                // This also overwrites the painted color in a round where the colors have been
                // swapped.
                vordergrund = value;
                zeichnen();
            }
        }

        #region ISerializableComponent Member

        ISerializableEventManager eventmanager;
        [Browsable(false)]
        public virtual ISerializableEventManager EventManager
        {
            get
            {
                return eventmanager;
            }
            set
            {
                eventmanager = value;
            }
        }
        /// <summary>
        /// Der Klassenname.
        /// </summary>
        [Browsable(false)]
        public virtual string ClassName
        {
            get
            {
                return "DRAVOVIKProgressUhr";
            }
        }
        #endregion

        #region ISerializable Member


        /// <summary>
        /// Speichert die einstellungen des Steuerelementes.
        /// </summary>
        /// <param name="Data">Serialisierter Inhalt</param>
        /// <returns>true bei erfolg.</returns>
        public virtual bool Serialize(Serializer Data)
        {
            bool booError = false;
            CtrlSerializer CSer = Data as CtrlSerializer;
            if (CSer != null)
            {
                // A fresh instance supplies the default values, so only properties changed from
                // those defaults are written. On loading, missing attributes keep their defaults.
                DRAVOVIKProgressUhr Default = new DRAVOVIKProgressUhr();
                // Grundeinstellung
                booError = CSer.serializeDefaultAttribute();
                #region UserControl Attr.
                if (!(this.CloseafterMax.Equals(Default.CloseafterMax)))
                    CSer.addAttribut("CloseafterMax", CloseafterMax);
                if (!(this.Intervalle.Equals(Default.Intervalle)))
                    CSer.addAttribut("Intervalle", Intervalle);
                if (!(this.maxValue.Equals(Default.maxValue)))
                    CSer.addAttribut("maxValue", maxValue);
                if (!(this.Rundenzaehler.Equals(Default.Rundenzaehler)))
                    CSer.addAttribut("Rundenzaehler", Rundenzaehler);
                if (!(this.UhrFarbeVordergrund.Equals(Default.UhrFarbeVordergrund)))
                    CSer.addAttribut("UhrFarbeVordergrund", UhrFarbeVordergrund);
                if (!(this.Value.Equals(Default.Value)))
                    CSer.addAttribut("Value", Value);
                #endregion
            }
            // This returns only what serializeDefaultAttribute returned, or false when Data is not
            // a CtrlSerializer.
            return booError;
        }

        /// <summary>
        /// Lädt die einstellungen aus einem serialier des Steuerelementes.
        /// </summary>
        /// <param name="Data">Serialisierter Inhalt</param>
        /// <returns>true bei erfolg.</returns>
        public virtual bool Deserialize(Deserializer Data)
        {
            bool booError = false;
            CtrlDeserializer CSer = Data as CtrlDeserializer;
            if ( CSer != null)
            {
                booError = CSer.deserializeDefaultAttribute();
                #region UserControl Attr.
                // Value is restored last so that its range check sees the restored maxValue. With
                // the default maximum of 0, any positive Value restored earlier would throw.
                if (CSer.existsAttribut("CloseafterMax"))
                    this.CloseafterMax = CSer.getBool("CloseafterMax");
                if (CSer.existsAttribut("Intervalle"))
                    this.Intervalle = CSer.getInt("Intervalle");
                if (CSer.existsAttribut("maxValue"))
                    this.maxValue= CSer.getInt("maxValue");
                if (CSer.existsAttribut("Rundenzaehler"))
                    this.Rundenzaehler =CSer.getInt("Rundenzaehler");
                if (CSer.existsAttribut("UhrFarbeVordergrund"))
                    this.UhrFarbeVordergrund =CSer.getColor("UhrFarbeVordergrund");
                if (CSer.existsAttribut("Value"))
                    this.Value = CSer.getInt("Value");
                #endregion
            }
            return booError;
        }


        #endregion

        /// <summary>
        /// Möglichkeit den benutzten Speicher wieder Frei zu geben.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden sollen.</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region DataSerializer.IData Member

        /// <summary>
        /// Liefert die unterstützten Datentypen.
        /// </summary>
        public System.Type[] KnownDataTypes
        {
            get
            {
                // A new array is built on each call, listing int and int[] as the types getData
                // and setData accept.
                Type[] typ = new Type[2];
                typ[0] = typeof(int);
                typ[1] = typeof(int[]);
                return typ;
            }
        }


        /// <summary>
        /// Gibt die Daten der Steuerlemente aus.
        /// </summary>
        /// <param name="typ">Erwarteter Datentyp</param>
        /// <returns>Gibt null zurück wenn der Typ falsch ist</returns>
        public object getData(Type typ)
        {
            if(typ.Equals(typeof(int)))
                return this.Value;
            else if (typ.Equals(typeof(int[])))
            {
                // Layout is [Value, maxValue, Intervalle], the same order setData reads for three
                // elements.
                int[] xy = new int[3];
                xy[0] = Value;
                xy[1] = maxValue;
                xy[2] = Intervalle;
                return xy;
            }
            return null; 
        }

        /// <summary>
        /// Übergibt die Daten an die Steuerlemente aus.
        /// </summary>
        /// <param name="Data">Die Daten werden entsprechend eingetragen.</param>
        /// <returns>true wenn der Typ immer noch verwendet werden darf</returns>
        public bool setData(object Data)
        {
            bool booReturn = true;
            try
            {
                // The unboxing succeeds only for a boxed int. If the Value setter rejects that int
                // as out of range, control also lands in the catch, where the as-cast yields null
                // and false is returned.
                Value = (int) Data;
                return booReturn;
            }
            catch
            {
                int[] intTMP = Data as int[];

                if (intTMP != null)
                {
                    // A single negative element rejects the whole array before anything is
                    // changed.
                    foreach (int intValue in intTMP)
                        if (intValue < 0)
                            booReturn = false;
                    if (booReturn)
                    {
                        switch (intTMP.Length)
                        {
                            case 1:
                                // The comparison is strict, so a value equal to the maximum is
                                // refused here even though the Value setter would accept it.
                                if (intTMP[0] < maxValue)
                                {
                                    Value = intTMP[0];

                                }
                                else
                                {
                                    return false;
                                }
                                break;
                            case 2:
                                    // Resetting to 0 first keeps the current value within the new
                                    // maximum, because the maxValue setter does not check it. The
                                    // larger element becomes the maximum and the smaller the
                                    // value, so [10,3] and [3,10] both give max 10 and value 3.
                                    Value = 0;
                                    if (intTMP[0] >intTMP[1])
                                    {
                                        maxValue = intTMP[0];
                                        Value = intTMP[1];
                                    }
                                    else
                                    {
                                        maxValue = intTMP[1];
                                        Value = intTMP[0];
                                    }
                                break;
                            case 3:
                                // The third element is the interval and must be positive. For
                                // example, [4,12,50] gives max 12, value 4 and a 50 ms interval.
                                if (intTMP[2] > 0)
                                {
                                        Value = 0;
                                        if (intTMP[0] <= intTMP[1])
                                        {
                                            maxValue = intTMP[1];
                                            Value = intTMP[0];
                                        }
                                        else
                                        {
                                            maxValue = intTMP[0];
                                            Value = intTMP[1];
                                        }
                                        Intervalle = intTMP[2];
                                }
                                else
                                { return false; }
                                break;
                            // Arrays of length 0 or longer than 3 are rejected.
                            default: 
                                return false;
                        }
                        return booReturn;
                    }
                }

            }

            return false;

        }

        #endregion

        #region generated code

        /// <summary>
        /// The timer keeps the Windows Forms default interval of 100 ms, which matches
        /// m_intIntervall. The panel fills the whole control and is later clipped in OnPaint.
        /// </summary>
        private void InitializeComponent()
        {
        
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DRAVOVIKProgressUhr));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.MediumAquamarine;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 150);
            this.panel1.TabIndex = 0;
            // 
            // DRAVOVIKProgressUhr
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.panel1);
            this.Name = "DRAVOVIKProgressUhr";
            this.Resize += new System.EventHandler(this.ProgressUhr_Resize);
            this.BackColorChanged += new System.EventHandler(this.ProgressUhr_BackColorChanged);
            this.ResumeLayout(false);
            

        }


        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel1;

      


        /// <summary>
        /// The sweep is 360/maxValue*Value degrees, truncated to int; for example max 8 and value 2
        /// give 90 degrees, a quarter pie starting at winkel. The slice is drawn by clipping panel1
        /// to the pie, not by painting into e.Graphics.
        /// </summary>
        protected override void OnPaint     (PaintEventArgs e) 
        {
            // Winkel in prozent umrechnen
            double winkelBereich = 360d / m_intmaxValue * m_intcurValue;
            
            // Reapplying both colors on every paint makes a color swap at the end of a round take
            // effect. Writing BackColor raises BackColorChanged, which stores the same value back
            // into hintergrund.
            panel1.BackColor = vordergrund;
            this.BackColor = hintergrund;
            // GraphicsPath für ein Tortenstück
            GraphicsPath gp = new GraphicsPath(FillMode.Winding);
            //Pfad hinzufügen
            gp.AddPie(0, 0, this.Width, this.Height, winkel, (int)winkelBereich);

            // den Bereich als Region zuweisen
            Region oldRegion = panel1.Region;
            // The new Region is built from the path before the path is disposed. The old region is
            // disposed only after it has been replaced, because Region wraps a GDI+ handle.
            panel1.Region = new Region(gp);
            gp.Dispose();
            if (oldRegion != null)
                oldRegion.Dispose();

            

            this.PerformLayout();


            // A maximum of 0 never ends a round.
            if (m_intcurValue >= m_intmaxValue && m_intmaxValue != 0)
            {
                if (m_booCloseafterMax == true)
                {
                    // The value stays at the maximum. After a later start(), the next tick pushes
                    // it past the maximum and this branch runs again, stopping the timer and
                    // raising Finish once more.
                    timer1.Stop();
                }
                else
                {
                    // With Rundenzaehler 30 the start angle moves from -90 to -120, then to -150.
                    // C# % keeps the sign of the dividend, so the angle stays between -359 and
                    // 359.
                    winkel = (winkel - m_intWinkelversatz) % 360;
                    // The value is reset directly, without the Value setter, so no extra repaint
                    // is queued; the next tick draws the new round.
                    m_intcurValue = 0;
                    // The full circle just drawn becomes the new background, and the next round
                    // grows in the former background color.
                    Color colTMP = vordergrund;
                    vordergrund = hintergrund;
                    hintergrund = colTMP;
                }
                if (Finish != null && m_intmaxValue != 0)
                    Finish(this, new EventArgs());
            }

        }

        private void ProgressUhr_BackColorChanged(object sender, EventArgs e)
        {
            // The painted background follows BackColor when that property is changed from outside.
            hintergrund = this.BackColor;
        }

        /// <summary>
        /// Clips the control to the ellipse filling its bounds, then queues a repaint so the pie is
        /// rebuilt for the new size.
        /// </summary>
        private void ProgressUhr_Resize(object sender, EventArgs e)
        {
            this.CreateGraphics();
            GraphicsPath gp = new GraphicsPath(FillMode.Winding);
            gp.AddEllipse(0, 0, this.Width, this.Height);
            this.Region = new Region(gp);
            zeichnen();
        }

        [Category("Value")]
        public int maxValue
        {
            get{return m_intmaxValue;}
            set
            {
                // Zero is accepted, and the current value is not checked against the new maximum.
                if (value >= 0)
                {
                    m_intmaxValue = value;
                    zeichnen();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Der Wert muss größer 0 sein.");
                }
            }
        }

        [Category("Value")]
        public int Rundenzaehler
        {
            // Number of degrees the start angle moves back after each completed round; 0 starts
            // every round at the top.
            get{return m_intWinkelversatz;}
            set{m_intWinkelversatz = value;}
        }

        [Category("Value")]
        public int Intervalle
        {
            get{return m_intIntervall;}
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Der Wert Positiv sein.");
                }
                // 0 is never assigned to the timer, because a Windows Forms Timer rejects
                // intervals below 1. The timer is only stopped and keeps its previous Interval,
                // which a later start() reuses.
                if (value == 0)
                {timer1.Stop();}
                else
                {timer1.Interval = value;}
                m_intIntervall = value;
            }
        }

        [Category("Value")]
        public int Value
        {
            get { return m_intcurValue; }
            set
            {
                // Accepted range is 0..maxValue inclusive, so with a maximum of 0 only 0 passes.
                if (value >= 0)
                {
                    if (value <= m_intmaxValue)
                    {
                        m_intcurValue = value;
                        zeichnen();
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Der Wert kleiner als maxValue sein.");
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Der Wert muss größer 0 sein.");
                }
            }
        }

        [Category("Value")]
        public bool CloseafterMax
        {
            get { return m_booCloseafterMax; }
            set { m_booCloseafterMax = value; }
        }

        /// <summary>
        /// Handler für den Timer
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Invalidate only queues the paint. It runs after this handler returns, so OnPaint
            // sees the value already incremented below.
            zeichnen();
            if (m_intIntervall > 0)
                timer1.Interval = m_intIntervall;
            // This bypasses the Value setter, so there is no range check here; reaching the
            // maximum is handled in OnPaint.
            m_intcurValue += 1;
            if (Tick != null)
                Tick(this, new EventArgs());
            
        }

        /// <summary>
        /// Starts or resumes ticking from the current value and angle.
        /// </summary>
        public void start()
        {
            timer1.Start();
        }

        public void stop()
        {
            timer1.Stop();

        }
        /// <summary>
        /// löst repaint() aus
        /// </summary>
        private void zeichnen()
        {
            // Invalidates the whole control, so OnPaint rebuilds the pie region on the next paint.
            this.Invalidate();
        }
    }

    #region Enums
    ////////////////////////////////////////////////////////////////////////////////////////////////////
    //Enums
    #region Border
    public enum BorderStates
    {
        /// <summary>
        /// Underlying values run from 0 to 5 in declaration order.
        /// </summary>
        keinen = 0,
        einfach,
        vertieft,
        erhaben,
        abgesenkt,
        angehoben
    }
    #endregion

    #region DezimalZeichen
    public enum DezimalZeichenStates
    {
        /// <summary>
        /// The underlying values are the character codes, so casting a member to char gives the
        /// separator itself.
        /// </summary>
        Komma = ',',
        Punkt = '.',
    }
    #endregion

    #region Primäre Darstellung

    public enum PrimärElementStates
    {
        Text,
        Image
    }
    #endregion
    #region Übernahme
    /// <summary>
    /// gibt an wie die Übernahme erfolgen soll
    /// 
    /// value    Beschreibung
    ///normal    übernimmt die Daten ohne Prüfung.
    ///hover    Die Daten werden erst nach der maus über dem Steuerelement übernommen.
    ///down    Die Daten werden erst beim nähsten Mausklick übernommen.
    /// </summary>
    public enum NotifacationStates
    {
        /// <summary>
        /// Underlying values are 0, 20 and 40.
        /// </summary>
        normal = 0x00,
        hover = 10 + 10,
        down = 20 + 20,
        
    }
    #endregion

    #region Source+Destination fronten
    /// <summary>
    /// Gibt die Zulässigen Datentypen auf der zielseite ohne die wahl
    /// der quelle vorraus zu setzen an.
    /// 
    /// value    Datentyp
    ///Text     string
    ///Integer  integer
    ///Integer_positiv integer nur Positiv
    ///Integer_negativ integer nur Negativ
    ///Zahl   double
    ///Zahl_positiv double nur Positiv
    ///Zahl_negativ double nur Negativ
    /// </summary>
    public enum ValidationStates
    {
        /// <summary>
        /// Underlying values are 0, 1, 3, 7, 9, 11 and 15. Every member except Text has bit 1 set,
        /// and only the Zahl members have bit 8 set.
        /// </summary>
        Text = 0x00,
        Integer = 0x00 + 1,
        Integer_positiv = 0x02 + 1,
        Integer_negativ = 0x04 + 2 + 1,
        Zahl = 0x08 + 1,
        Zahl_positiv = 0x08 + 2 + 1,
        Zahl_negativ = 0x08 + 4 + 2 + 1,
    }
    #endregion
    #region Bildmode

    /// <summary>
    /// Bestimmt den darstellungsmode von bildern, die an ein steuerelement gebunden sind.
    /// </summary>
    public enum ImageAppearanceStates
    {
        /// <summary>
        /// Each member equals the PictureBoxSizeMode member it is assigned from, so casting it
        /// yields that mode.
        /// </summary>
        einfach = PictureBoxSizeMode.Normal,
        gestreckt = PictureBoxSizeMode.AutoSize,
        gekachelt = PictureBoxSizeMode.StretchImage,
        passend = PictureBoxSizeMode.CenterImage
    } 
#endregion
    #endregion
}
