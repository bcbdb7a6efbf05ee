/*
 * Implements a WinForms container that slides open from a collapsed size to a set expanded size
 * when the mouse enters it or one of its children gets focus. It slides back after a delay once
 * neither holds. Mouse and focus handlers update shared flags and start either the delay timer or
 * the opening timers. Four timers then move the edges step by step toward rectMaxGroesse or
 * rectMinGroesse and raise progress events. Setting size, location, times or expanded size
 * recomputes both rectangles and the step sizes, as does a resize of the parent. Serialize and
 * Deserialize store the configurable properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.DataSerializer;

namespace GaltaVan
{
    [ToolboxBitmap(typeof(DRAVOVIKSlideIn), "SlideIn.bmp")]
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class DRAVOVIKSlideIn : UserControl, ISerializableCtrl
    {
        /// <summary>
        /// Accessibility object returned by CreateAccessibilityInstance; it changes only the
        /// reported Focusable state.
        /// </summary>
        public class DRAVOVIKSlideInAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
        {
            private DRAVOVIKSlideIn Ctrl;

            public DRAVOVIKSlideInAccessibleObject(DRAVOVIKSlideIn ctrl)
                : base(ctrl)
            {
                Ctrl = ctrl;
            }

            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    // XOR flips the Focusable bit: if the base state includes it, it is removed,
                    // otherwise it is added.
                    return base.State ^ System.Windows.Forms.AccessibleStates.Focusable;
                }
            }
        }
        #region Variablen

        /// <summary>
        /// Owns the five timers, so disposing it in Dispose stops and releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True while a child holds focus; while set, mouse-leave and the delay timer do not close
        /// the control.
        /// </summary>
        private bool elementhatdenFocus;
        private ISerializableEventManager eventmanager;
        /// <summary>
        /// Marks a close as pending; MouseEnter clears it, so a delay-timer tick that finds it
        /// false does nothing.
        /// </summary>
        private bool Flag;
        /// <summary>
        /// True while the mouse is over the control; Slider_Leave closes only when this is false.
        /// </summary>
        private bool mouseonform;
        /// <summary>
        /// Bounds the control last gave itself, so reInitializeGroesse can tell outside moves and
        /// resizes from the animation's own.
        /// </summary>
        private System.Drawing.Rectangle rectCur;
        /// <summary>
        /// Collapsed bounds; the closing timers step toward these.
        /// </summary>
        private Rectangle rectMinGroesse;
        /// <summary>
        /// Edges that move while opening, read as AnchorStyles flags (Top 1, Bottom 2, Left 4,
        /// Right 8).
        /// </summary>
        private AnchorStyles richtung;
        /// <summary>
        /// One-shot delay between mouse-leave and the start of closing; its interval is
        /// Reaktionsverzoegerung.
        /// </summary>
        private System.Windows.Forms.Timer timer_Flag;
        /// <summary>
        /// The four animation timers: "aus" ones open, "ein" ones close, one pair per axis; their
        /// intervals come from initializeIntervalle.
        /// </summary>
        private System.Windows.Forms.Timer timer_horizontal_aus;
        private System.Windows.Forms.Timer timer_horizontal_ein;
        private System.Windows.Forms.Timer timer_vertikal_aus;
        private System.Windows.Forms.Timer timer_vertikal_ein;

        /// <summary>
        /// Raised on every tick of a closing timer, not once per close.
        /// </summary>
        [Category("Action")]
        public event EventHandler Closing;

        [Category("Action")]
        public event EventHandler Closing_Canceled;

        [Category("Action")]
        public event EventHandler Closing_Finished;

        [Category("Action")]
        public event EventHandler Closing_Started;

        /// <summary>
        /// Raised on every tick of an opening timer.
        /// </summary>
        [Category("Action")]
        public event EventHandler Opening;

        [Category("Action")]
        public event EventHandler Opening_Canceled;

        [Category("Action")]
        public event EventHandler Opening_Finished;

        [Category("Action")]
        public event EventHandler Opening_Started;
        #endregion

        #region Parameter
        /// <summary>
        /// Pixels moved per opening tick: index 0 horizontal, index 1 vertical; einschritt holds
        /// the same for closing.
        /// </summary>
        private int[] ausschritt = new int[2];
        /// <summary>
        /// Opening time in milliseconds; einzeit is the closing time.
        /// </summary>
        private int auszeit = 300;
        private int[] einschritt = new int[2];
        private int einzeit = 300;
        /// <summary>
        /// Expanded size requested through AusgefahrendeGroesse; only dimensions larger than the
        /// collapsed size are used.
        /// </summary>
        private Size maxgroesse;
        /// <summary>
        /// Collapsed size, taken from the initial size and from the Size property.
        /// </summary>
        private Size mingroesse;
        private Size parentsize;
        /// <summary>
        /// Expanded bounds, derived from rectMinGroesse, maxgroesse and richtung in
        /// initializeMaxGroesse.
        /// </summary>
        private Rectangle rectMaxGroesse;

        #endregion
        /// <summary>
        /// Collapsed size and both rectangles start from the control's initial bounds; the child
        /// hooks make child focus and mouse-over open the control.
        /// </summary>
        public DRAVOVIKSlideIn()
        {
            InitializeComponent();
            ControlAdded += new ControlEventHandler(this.UserControl1_ControlAdded);
            ControlRemoved += new ControlEventHandler(this.UserControl1_ControlRemove);
            this.rectMinGroesse = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            this.rectCur = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            mingroesse.Width = this.Width;
            mingroesse.Height = this.Height;
            // Set on the base because the TabStop property below ignores assignments.
            base.TabStop = false;
        }

        #region Methoden
        /// <summary>
        /// Opens by focusing the first child: that child's Enter event reaches Slider_Enter, which
        /// starts opening. The flag is set only if Focus succeeds.
        /// </summary>
        public void ausfahren()
        {
            if (Controls.Count > 0)
            {
                if (this.Controls[0].Focus()) { elementhatdenFocus = true; }
            }
        }

        /// <summary>
        /// Returns the timer interval so that intStrecke / intSchrittweite ticks fill intZeit, with
        /// both the tick count and the interval floored at 1. Example: time 300, distance 150, step
        /// 1 gives 150 ticks and an interval of 2; step 5 gives 30 ticks and an interval of 10.
        /// Zero distance gives one tick of the full time.
        /// </summary>
        private int berechneIntervall(int intZeit, int intStrecke, int intSchrittweite)
        {
            int intSchritte = intStrecke / intSchrittweite;
            int intIntervall = 0;
            if (intSchritte < 1)
            {
                intSchritte = 1;
            }
            intIntervall = intZeit / intSchritte;
            if (intIntervall < 1)
            {
                intIntervall = 1;
            }
            return intIntervall;
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new DRAVOVIKSlideInAccessibleObject(this);
        }

        /// <summary>
        /// Reads the properties back in the order Serialize wrote them. Each setter except
        /// Ausdehnungsrichtung recomputes the geometry, so the direction is set first. Any
        /// exception, including the null reference that arises when Data is not a CtrlDeserializer,
        /// makes the result false.
        /// </summary>
        public virtual  bool Deserialize(Deserializer Data)
        {            
            bool success = true;
            try
            {
                CtrlDeserializer constance = Data as CtrlDeserializer;
                success = constance.deserializeDefaultAttribute();
                Ausdehnungsrichtung = constance.getAnchorStyles("Ausdehnungsrichtung");
                Ausfahrzeit = constance.getInt("Ausfahrzeit");
                AusgefahrendeGroesse = constance.getSize("AusgefahrendeGroesse");
                Einfahrzeit = constance.getInt("Einfahrzeit");
                Reaktionsverzoegerung = constance.getInt("Reaktionsverzoegerung");
            }
            catch 
            {
                success = false;
            }
            return success;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes on demand: clears the focus flag, takes focus off any focused child and starts
        /// the delayed close.
        /// </summary>
        public void einfahren()
        {
            elementhatdenFocus = false;

            foreach (Control control in this.Controls)
            {
                if (control.Focused)
                {
                    // Disabling and re-enabling a focused child moves focus away from it without
                    // leaving it disabled.
                    control.Enabled = false;
                    control.Enabled = true;
                }
            }
            this.mouseonform = false;
            // With elementhatdenFocus now false, this sets Flag and starts the delay timer; a null
            // sender leaves mouseonform as set just above.
            UserControl1_MouseLeave(null, null);
        }
        public object getData(Type typ)
        {
            return null;
        }
        private void InitializeComponent()
        {           
            this.components = new System.ComponentModel.Container();
            this.timer_vertikal_aus = new System.Windows.Forms.Timer(this.components);
            this.timer_horizontal_aus = new System.Windows.Forms.Timer(this.components);
            this.timer_vertikal_ein = new System.Windows.Forms.Timer(this.components);
            this.timer_horizontal_ein = new System.Windows.Forms.Timer(this.components);
            this.timer_Flag = new System.Windows.Forms.Timer(this.components);

            this.timer_vertikal_aus.Tick += new System.EventHandler(this.timer_vertikal_Tick_aus);
            this.timer_horizontal_aus.Tick += new System.EventHandler(this.timer_horizontal_Tick_aus);
            this.timer_vertikal_ein.Tick += new System.EventHandler(this.timer_vertikal_Tick_ein);
            this.timer_horizontal_ein.Tick += new System.EventHandler(this.timer_horizontal_Tick_ein);
            this.timer_Flag.Interval = 250;
            this.timer_Flag.Tick += new System.EventHandler(this.timer_Flag_Tick);
            this.AllowDrop = true;
            this.Name = "DRAVOVIKSlideIn";

            this.MouseEnter += new EventHandler(UserControl1_MouseEnter);
            this.ParentChanged += new EventHandler(Slider_ParentChanged);
            this.MouseLeave += new EventHandler(UserControl1_MouseLeave);
        }

        /// <summary>
        /// Places the collapsed rectangle at mingroesse so that its bottom-right corner matches the
        /// control's current bottom-right corner. It then records the current bounds and rebuilds
        /// the expanded rectangle and the intervals, which must follow the collapsed rectangle.
        /// </summary>
        public void initializeGroesse()
        {
            rectMinGroesse.Width = mingroesse.Width;
            rectMinGroesse.Height = mingroesse.Height;
            rectMinGroesse.X = ((this.Left + this.Width) - rectMinGroesse.Width);
            rectMinGroesse.Y = ((this.Top + this.Height) - rectMinGroesse.Height);
            setRectCur();
            initializeMaxGroesse();
        }

        /// <summary>
        /// Chooses a step per axis and direction so that ticks are at least 10 ms apart. The step
        /// starts at 1 and grows until berechneIntervall gives an interval of 10 or more. The loop
        /// always ends, because with one tick the interval equals the time, which is above 10 in
        /// that branch.
        /// </summary>
        private void initializeIntervalle()
        {
            int intMinIntervall = 10;
            int intStrecke = 0;
            int intAusZeit = 0;
            int intEinZeit = 0;

            intStrecke = rectMaxGroesse.Width - rectMinGroesse.Width;
            // When both Left and Right are set, each tick moves both edges, so the width changes
            // by two steps per tick. Doubling the time keeps the whole run close to the configured
            // time.
            if ((this.richtung & (AnchorStyles.Left | AnchorStyles.Right)) == (AnchorStyles.Left | AnchorStyles.Right))
            {
                intAusZeit = this.auszeit * 2;
                intEinZeit = this.einzeit * 2;
            }
            else
            {
                intAusZeit = this.auszeit;
                intEinZeit = this.einzeit;
            }
            // Times of 10 ms or less skip stepping: the whole distance is covered in a single 10
            // ms tick.
            if (intAusZeit > intMinIntervall)
            {
                this.ausschritt[0] = 1;
                this.timer_horizontal_aus.Interval = berechneIntervall(intAusZeit, intStrecke, this.ausschritt[0]);
                while (this.timer_horizontal_aus.Interval < intMinIntervall)
                {
                    this.ausschritt[0]++;
                    this.timer_horizontal_aus.Interval = berechneIntervall(intAusZeit, intStrecke, this.ausschritt[0]);
                }
            }
            else
            {
                this.ausschritt[0] = intStrecke;
                this.timer_horizontal_aus.Interval = intMinIntervall;
            }
            if (intEinZeit > intMinIntervall)
            {
                this.einschritt[0] = 1;
                this.timer_horizontal_ein.Interval = berechneIntervall(intEinZeit, intStrecke, this.einschritt[0]);
                while (this.timer_horizontal_ein.Interval < intMinIntervall)
                {
                    this.einschritt[0]++;
                    this.timer_horizontal_ein.Interval = berechneIntervall(intEinZeit, intStrecke, this.einschritt[0]);
                }
            }
            else
            {
                this.einschritt[0] = intStrecke;
                this.timer_horizontal_ein.Interval = intMinIntervall;
            }

            // The same computation for the vertical axis, with Top and Bottom in place of Left and
            // Right.
            intStrecke = rectMaxGroesse.Height - rectMinGroesse.Height;
            if ((this.richtung & (AnchorStyles.Bottom | AnchorStyles.Top)) == (AnchorStyles.Bottom | AnchorStyles.Top))
            {
                intAusZeit = this.auszeit * 2;
                intEinZeit = this.einzeit * 2;
            }
            else
            {
                intAusZeit = this.auszeit;
                intEinZeit = this.einzeit;
            }
            if (intAusZeit > intMinIntervall)
            {
                this.ausschritt[1] = 1;
                this.timer_vertikal_aus.Interval = berechneIntervall(intAusZeit, intStrecke, this.ausschritt[1]);
                while (this.timer_vertikal_aus.Interval < intMinIntervall)
                {
                    this.ausschritt[1]++;
                    this.timer_vertikal_aus.Interval = berechneIntervall(intAusZeit, intStrecke, this.ausschritt[1]);
                }
            }
            else
            {
                this.ausschritt[1] = intStrecke;
                this.timer_vertikal_aus.Interval = intMinIntervall;
            }
            if (intEinZeit > intMinIntervall)
            {
                this.einschritt[1] = 1;
                this.timer_vertikal_ein.Interval = berechneIntervall(intEinZeit, intStrecke, this.einschritt[1]);
                while (this.timer_vertikal_ein.Interval < intMinIntervall)
                {
                    this.einschritt[1]++;
                    this.timer_vertikal_ein.Interval = berechneIntervall(intEinZeit, intStrecke, this.einschritt[1]);
                }
            }
            else
            {
                this.einschritt[1] = intStrecke;
                this.timer_vertikal_ein.Interval = intMinIntervall;
            }          
        }

        /// <summary>
        /// Starts the expanded rectangle as a copy of the collapsed one, then grows only the
        /// dimensions whose direction flag is set and whose requested size is larger. Distances
        /// used by initializeIntervalle are therefore never negative.
        /// </summary>
        public void initializeMaxGroesse()
        {
            this.rectMaxGroesse.X = this.rectMinGroesse.X;
            this.rectMaxGroesse.Y = this.rectMinGroesse.Y;
            this.rectMaxGroesse.Width = this.rectMinGroesse.Width;
            this.rectMaxGroesse.Height = this.rectMinGroesse.Height;
            if (((this.richtung & AnchorStyles.Right) == AnchorStyles.Right) && (this.maxgroesse.Width > this.rectMinGroesse.Width))
            {
                this.rectMaxGroesse.Width = this.maxgroesse.Width;
            }
            if (((this.richtung & AnchorStyles.Bottom) == AnchorStyles.Bottom) && (this.maxgroesse.Height > this.rectMinGroesse.Height))
            {
                this.rectMaxGroesse.Height = this.maxgroesse.Height;
            }
            if (((this.richtung & AnchorStyles.Left) == AnchorStyles.Left) && (this.maxgroesse.Width > this.rectMinGroesse.Width))
            {
                // The width was already grown by Right, so both edges move. Example: X 100, width
                // 50, expanded width 150 gives X = 100 + (50 - 150) / 2 = 50, which spreads the
                // growth evenly on both sides.
                if (this.rectMaxGroesse.Width > this.rectMinGroesse.Width)
                {
                    this.rectMaxGroesse.X = this.rectMinGroesse.X + ((this.rectMinGroesse.Width - this.maxgroesse.Width) / 2);
                }
                else
                {
                    // Left only: the right edge stays fixed. With the same numbers, X = 100 + 50 -
                    // 150 = 0.
                    this.rectMaxGroesse.X = (this.rectMinGroesse.X + this.rectMinGroesse.Width) - this.maxgroesse.Width;
                }
                this.rectMaxGroesse.Width = this.maxgroesse.Width;
            }
            // The same rule for Top, on the Y axis and the height.
            if (((this.richtung & AnchorStyles.Top) == AnchorStyles.Top) && (this.maxgroesse.Height > this.rectMinGroesse.Height))
            {
                if (this.rectMaxGroesse.Height > this.rectMinGroesse.Height)
                {
                    this.rectMaxGroesse.Y = this.rectMinGroesse.Y + ((this.rectMinGroesse.Height - this.maxgroesse.Height) / 2);
                }
                else
                {
                    this.rectMaxGroesse.Y = ((this.rectMinGroesse.Y + this.rectMinGroesse.Height) - this.maxgroesse.Height);
                }
                this.rectMaxGroesse.Height = this.maxgroesse.Height;
            }
            initializeIntervalle();
        }

        /// <summary>
        /// Handler for the parent's SizeChanged. It moves the collapsed rectangle by however far
        /// layout moved or resized the control since rectCur was recorded. It then rebuilds the
        /// expanded rectangle and restarts opening or closing to match the focus state.
        /// </summary>
        public void reInitializeGroesse(object sender, EventArgs e)
        {
            int diffx = this.Left - rectCur.X ;
            int diffy = this.Top - rectCur.Y;

            int diffWidth = this.Width - rectCur.Width ;
            int diffHeight = this.Height - rectCur.Height;

            this.rectMinGroesse.X += diffx;
            this.rectMinGroesse.Y += diffy;
            this.rectMinGroesse.Width += diffWidth;
            this.rectMinGroesse.Height += diffHeight;

            initializeMaxGroesse();
            setRectCur();

            // Passing this as sender makes MouseEnter set mouseonform and MouseLeave clear it.
            if (elementhatdenFocus)
            {
                UserControl1_MouseEnter(this, new EventArgs());
            }
            else
            {
                UserControl1_MouseLeave(this, new EventArgs());
            }

        }

        /// <summary>
        /// The result combines the default attributes, direction and expanded size; the results of
        /// the other three addAttribut calls are not included.
        /// </summary>
        public virtual bool Serialize(Serializer Data)
        {
            CtrlSerializer constance = (CtrlSerializer)Data;
            bool success = constance.serializeDefaultAttribute() && constance.addAttribut("Ausdehnungsrichtung", Ausdehnungsrichtung);
            constance.addAttribut("Ausfahrzeit", Ausfahrzeit);
            success = success && constance.addAttribut("AusgefahrendeGroesse", AusgefahrendeGroesse);
            constance.addAttribut("Einfahrzeit", Einfahrzeit);
            constance.addAttribut("Reaktionsverzoegerung", Reaktionsverzoegerung);
            return success;

        }
        public bool setData(object Data)
        {
            return false;
        }

        /// <summary>
        /// Called after every animation step and every recalculation, so rectCur always holds the
        /// control's own latest bounds.
        /// </summary>
        private void setRectCur()
        {
            rectCur.X = Left;
            rectCur.Y = Top;
            rectCur.Width = Width;
            rectCur.Height = Height;
        }
        /// <summary>
        /// Attached to each child's Enter event; focus keeps the control open. The null sender
        /// leaves mouseonform unchanged.
        /// </summary>
        private void Slider_Enter(object sender, EventArgs e)
        {
            this.elementhatdenFocus = true;
            UserControl1_MouseEnter(null, null);
        }

        /// <summary>
        /// A child lost focus; closing starts only if the mouse is not also over the control.
        /// </summary>
        private void Slider_Leave(object sender, EventArgs e)
        {
            elementhatdenFocus = false;
            if (!mouseonform)
            {
                UserControl1_MouseLeave(null, null);                
            }
        }
        /// <summary>
        /// Subscribes to the new parent's SizeChanged so that reInitializeGroesse runs on parent
        /// resizes.
        /// </summary>
        private void Slider_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.Parent.SizeChanged += reInitializeGroesse;
            }
        }

        /// <summary>
        /// Runs once per mouse-leave because it stops itself. It closes only if no child gained
        /// focus and no MouseEnter has cleared Flag during the delay.
        /// </summary>
        private void timer_Flag_Tick(object sender, EventArgs e)
        {
            timer_Flag.Stop();
            bool flag = false;

            if ((!elementhatdenFocus) && (Flag))
            {
                // 12 is Left | Right, so this branch handles the horizontal axis.
                if (((int)richtung & (int)(12)) > 0)
                {
                    flag = timer_horizontal_aus.Enabled;
                    timer_horizontal_aus.Stop();
                    // Opening_Canceled fires here only if the vertical opening is not still
                    // running; otherwise the vertical branch reports it.
                    if (flag && (!timer_vertikal_aus.Enabled) && (Opening_Canceled != null))
                    {
                        Opening_Canceled(this, null);
                    }
                    // Closing_Started fires only when no closing timer is running yet, so it is
                    // not raised twice by the two branches or repeated closes.
                    if (((!timer_horizontal_ein.Enabled) && (!timer_vertikal_ein.Enabled) && (Closing_Started != null)))
                    {
                        Closing_Started(this, null);
                    }
                    timer_horizontal_ein.Start();
                }
                
                // 3 is Top | Bottom, so this branch handles the vertical axis; the horizontal
                // opening timer is already stopped by now.
                if (((int)richtung & (int)(3)) > 0)
                {
                    flag = timer_vertikal_aus.Enabled;
                    timer_vertikal_aus.Stop();
                    if (flag && (Opening_Canceled != null))
                    {
                        Opening_Canceled(this, null);
                    }
                    if (((!timer_horizontal_ein.Enabled) && (!timer_vertikal_ein.Enabled) && (Closing_Started != null)))
                    {
                        Closing_Started(this, null);
                    }
                    timer_vertikal_ein.Start();
                }

            }
        }

        /// <summary>
        /// Moves the enabled horizontal edges one step toward rectMaxGroesse. Each move is capped
        /// at the remaining distance, so it never overshoots.
        /// </summary>
        private void timer_horizontal_Tick_aus(object sender, EventArgs e)
        {

            if ((Opening != null))
            {
                Opening(this,null);
            }
            bool flag = true;

            if (((this.richtung & AnchorStyles.Left) == AnchorStyles.Left) && (this.Left > this.rectMaxGroesse.X))
            {
                flag = false;
                // Moving the left edge out and widening by the same amount keeps the right edge in
                // place.
                this.Left -= (this.Left - this.rectMaxGroesse.X < this.ausschritt[0] ? this.Left - this.rectMaxGroesse.X : this.ausschritt[0]);
                this.Width += (this.rectMaxGroesse.Width - this.Width < this.ausschritt[0] ? this.rectMaxGroesse.Width - this.Width : this.ausschritt[0]);

            }
            if (((this.richtung & AnchorStyles.Right) == AnchorStyles.Right) && (this.Width < this.rectMaxGroesse.Width))
            {
                flag = false;
                this.Width += (this.rectMaxGroesse.Width - this.Width < this.ausschritt[0] ? this.rectMaxGroesse.Width - this.Width : this.ausschritt[0]);

            }
            // No edge had to move, so this axis is done: the timer stops and the bounds snap
            // exactly to the target.
            if (flag)
            {
                ((Timer)sender).Stop();
                this.Left = this.rectMaxGroesse.X;
                this.Width = this.rectMaxGroesse.Width;
                // Opening_Finished is raised by whichever axis finishes last.
                if (!timer_vertikal_aus.Enabled && Opening_Finished != null)
                {
                    Opening_Finished(this, null);
                }
            }
            // Records the new bounds so that reInitializeGroesse does not count this step as an
            // outside change.
            setRectCur();
        }

        /// <summary>
        /// Mirror of the horizontal opening tick: steps toward rectMinGroesse by einschritt[0] and
        /// raises Closing_Finished when both closing timers are stopped.
        /// </summary>
        private void timer_horizontal_Tick_ein(object sender, EventArgs e)
        {

            if (Closing != null)
            {
                Closing(this, null);
            }
            bool flag = true;
            if ((((int)(this.richtung & AnchorStyles.Left) == (int)AnchorStyles.Left) && (this.Left < this.rectMinGroesse.X)))
            {
                flag = false;
                this.Left += ((this.rectMinGroesse.X - this.Left < this.einschritt[0]) ? (this.rectMinGroesse.X - this.Left): (this.einschritt[0]));
                this.Width -= ((this.Width - this.rectMinGroesse.Width) < this.einschritt[0] ? this.Width - this.rectMinGroesse.Width : this.einschritt[0]);
            }
            if (((this.richtung & AnchorStyles.Right) == AnchorStyles.Right) && (this.Width > this.rectMinGroesse.Width))
            {
                flag = false;
                this.Width -= ((this.Width - this.rectMinGroesse.Width) < this.einschritt[0] ? this.Width - this.rectMinGroesse.Width : this.einschritt[0]);
            }
            if (flag)
            {
                ((Timer)sender).Stop();
                this.Left = this.rectMinGroesse.X;
                this.Width = this.rectMinGroesse.Width;
                if ((!this.timer_vertikal_ein.Enabled && (Closing_Finished != null)))
                {
                    Closing_Finished(this, null);
                }
            }
            setRectCur();
        }

        /// <summary>
        /// Vertical counterpart of timer_horizontal_Tick_aus, using Top and Bottom with
        /// ausschritt[1].
        /// </summary>
        private void timer_vertikal_Tick_aus(object sender, EventArgs e)
        {

            if (Opening != null)
            {
                Opening(this,null);
            }
            bool flag = true;

            if (((this.richtung & AnchorStyles.Top) == AnchorStyles.Top) && (this.Top > this.rectMaxGroesse.Y))
            {
                flag = false;
                this.Top -= (this.Top - this.rectMaxGroesse.Y < this.ausschritt[1] ? this.Top - this.rectMaxGroesse.Y : this.ausschritt[1]);
                this.Height += (this.rectMaxGroesse.Height - this.Height < this.ausschritt[1] ? this.rectMaxGroesse.Height - this.Height : this.ausschritt[1]);
            }
            if (((this.richtung & AnchorStyles.Bottom) == AnchorStyles.Bottom) && (this.Height < this.rectMaxGroesse.Height))
            {
                flag = false;
                this.Height += (this.rectMaxGroesse.Height - this.Height < this.ausschritt[1] ? this.rectMaxGroesse.Height - this.Height : this.ausschritt[1]);
            }
            if (flag)
            {
                ((Timer)sender).Stop();
                this.Top = this.rectMaxGroesse.Y;
                this.Height = this.rectMaxGroesse.Height;
                if (!timer_horizontal_aus.Enabled && Opening_Finished != null)
                {
                    Opening_Finished(this, null);
                }
            }
            setRectCur();
        }

        /// <summary>
        /// Vertical counterpart of timer_horizontal_Tick_ein, using Top and Bottom with
        /// einschritt[1].
        /// </summary>
        private void timer_vertikal_Tick_ein(object sender, EventArgs e)
        {
            if (Closing != null)
            {
                Closing(this, null);
            }
            bool flag = true;

            if (((this.richtung & AnchorStyles.Top) == AnchorStyles.Top) && (this.Top < this.rectMinGroesse.Y))
            {
                flag = false;
                this.Top += (this.rectMinGroesse.Y - this.Top < this.einschritt[1] ? this.rectMinGroesse.Y - this.Top : this.einschritt[1]);
                this.Height -= (this.Height - this.rectMinGroesse.Height < this.einschritt[1] ? this.Height - this.rectMinGroesse.Height : this.einschritt[1]);
            }
            if (((this.richtung & AnchorStyles.Bottom) == AnchorStyles.Bottom) && (this.Height > this.rectMinGroesse.Height))
            {
                flag = false;
                this.Height -= (this.Height - this.rectMinGroesse.Height < this.einschritt[1] ? this.Height - this.rectMinGroesse.Height : this.einschritt[1]);
            }
            if (flag)
            {
                ((Timer)sender).Stop();
                this.Top = this.rectMinGroesse.Y;
                this.Height = this.rectMinGroesse.Height;
                if (!timer_horizontal_ein.Enabled && Closing_Finished != null)
                {
                    Closing_Finished(this, null);
                }
            }
            setRectCur();
        }

        /// <summary>
        /// Hooks every added child so that hovering over it or entering it opens the control.
        /// </summary>
        private void UserControl1_ControlAdded(Object sender, ControlEventArgs e)
        {
            e.Control.MouseEnter += new EventHandler(this.UserControl1_MouseEnter);
            e.Control.Enter += new EventHandler(this.Slider_Enter);
            e.Control.Leave += new EventHandler(this.Slider_Leave);
        }

        private void UserControl1_ControlRemove(Object sender, ControlEventArgs e)
        {
            // New delegates for the same method and target compare equal, so these lines remove
            // the handlers added in UserControl1_ControlAdded.
            e.Control.MouseEnter -= new EventHandler(this.UserControl1_MouseEnter);
            e.Control.Enter -= new EventHandler(this.Slider_Enter);
            e.Control.Leave -= new EventHandler(this.Slider_Leave);
        }

        /// <summary>
        /// Starts opening on both axes set in richtung. Calls with a null sender come from focus
        /// handling, not from the mouse.
        /// </summary>
        private void UserControl1_MouseEnter(object sender, EventArgs e)
        {
            // Clearing Flag cancels a close still waiting on the delay timer.
            Flag = false;
            // Does nothing once the control is fully open.
            if ((this.Width != this.rectMaxGroesse.Width) || (this.Height != this.rectMaxGroesse.Height))
            {
                bool flag = false;

                if (sender != null) { this.mouseonform = true; }

                if (((int)richtung & (int)(12)) >0)
                {
                    flag = this.timer_horizontal_ein.Enabled;
                    this.timer_horizontal_ein.Stop();

                    // As in timer_Flag_Tick, the cancel and start events are raised once even when
                    // both axes change state.
                    if (flag && !this.timer_vertikal_ein.Enabled && Closing_Canceled != null)
                    {
                        Closing_Canceled(this, null);
                    }
                    if (!this.timer_horizontal_aus.Enabled && !this.timer_vertikal_aus.Enabled && Opening_Started != null )
                    {
                        Opening_Started(this, null);
                    }
                    this.timer_horizontal_aus.Start();
                }

                
                if (((int)richtung & (int)(3)) > 0)
                {
                    flag = this.timer_vertikal_ein.Enabled;
                    this.timer_vertikal_ein.Stop();

                    if (flag && Closing_Canceled != null)
                    {
                        Closing_Canceled(this, null);
                    }
                    if (!this.timer_horizontal_aus.Enabled && !this.timer_vertikal_aus.Enabled && Opening_Started != null)
                    {
                            Opening_Started(this, null);
                    }
                    this.timer_vertikal_aus.Start();
                }
            }
        }

        /// <summary>
        /// A null sender means a focus-driven call, which leaves mouseonform as it is. While a
        /// child has focus, nothing is scheduled.
        /// </summary>
        private void UserControl1_MouseLeave(object sender, EventArgs e)
        {
            if (sender != null) { this.mouseonform = false; }
            if (!elementhatdenFocus)
            {
                this.Flag = true; 
                // Closing starts only after Reaktionsverzoegerung, in timer_Flag_Tick.
                this.timer_Flag.Start();
            }
        }
        #endregion

        #region Parameterdefinitionen

        [Category("Appearance")]
        public AnchorStyles Ausdehnungsrichtung
        {
            get
            {
                return richtung;
            }
            // Does not recompute the geometry; a new direction takes effect at the next
            // initializeGroesse or reInitializeGroesse.
            set
            {
                richtung = value;

            }
        }

        [Category("Appearance")]
        public int Ausfahrzeit
        {
            get
            {
                return auszeit;
            }
            // Negative times are rejected; every accepted value rebuilds the rectangles and steps.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Der Wert darf nicht negativ sein.");
                }
                auszeit = value;
                initializeGroesse();
            }
        }

        [Category("Appearance")]
        public Size AusgefahrendeGroesse
        {
            get
            {
               
                return maxgroesse;
            }
            // Recomputes the geometry; only dimensions larger than the collapsed size and enabled
            // by richtung are used.
            set
            {

                maxgroesse = value;
                initializeGroesse();
            }
        }

        public virtual string ClassName
        {
            get
            {
                return "DRAVOVIKSlideIn";
            }
        }

        [Category("Appearance")]
        public int Einfahrzeit
        {
            get
            {
                return einzeit;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Der Wert darf nicht negativ sein.");
                }
                einzeit = value;
                initializeGroesse();

            }
        }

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

        public Type[] KnownDataTypes
        {
            get { return new Type[0]; }
        }

        /// <summary>
        /// Hides Control.Location, so only assignments made through this type recompute the
        /// geometry.
        /// </summary>
        [Category("Appearance")]
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                base.Location = value;
                initializeGroesse();
            }
        }

        [Category("Behavior"), DefaultValue(typeof(string)), Browsable(true), Description("Name des Steuerelementes."), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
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

        [Category("Appearance")]
        public int Reaktionsverzoegerung
        {
            get
            {
                return timer_Flag.Interval;
            }
            // The delay in milliseconds between mouse-leave and closing; it defaults to 250.
            set
            {
                timer_Flag.Interval = value;
            }
        }

        [Category("Appearance")]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            // Hides Control.Size. An assignment made through this type also becomes the collapsed
            // size, then the geometry is recomputed.
            set
            {
                base.Size = value;
                mingroesse = new Size(value.Width, value.Height);
                initializeGroesse();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            // Assignments are ignored, so TabStop stays false as set in the constructor.
            set
            {
            }
        }

        #endregion




    }
}
