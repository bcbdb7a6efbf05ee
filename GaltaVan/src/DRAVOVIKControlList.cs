/*
 * Arranges a list of controls in a scrollable grid of equal cells inside an inner panel, and
 * stores its layout settings through the control serializer. The displayed items come from a
 * DRAVOVIKListe. Its change event, and every layout property setter, triggers one full relayout in
 * list_Event_Change. That relayout mirrors the list, sizes the cells, parents each control to the
 * panel and centres it in its cell. Orientation chooses whether cells fill row by row or column by
 * column, with Zeilen_Spalten cells per row or column, and getData, setData and KnownDataTypes
 * expose the list itself as the control's data value.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using DRAVOVIK.Serializer;


using DRAVOVIK.Serializer.DataSerializer;


namespace GaltaVan
{
    /// <summary>
    /// Optimiert für die Darstellung vieler kleiner Elemente.
    /// </summary>
    [ToolboxBitmap(typeof(GaltaVan.DRAVOVIKControlList), "DRAVOVIKBildAlbum.bmp")]
    public class DRAVOVIKControlList : System.Windows.Forms.UserControl, ISerializableCtrl, IData /*Deserializer und Serializer sind oben genannten Interfaces gegeben*/
    {
        /// <summary>
        /// X gap in pixels, set through HorizontalerAbstand. It is added to each cell's width and
        /// to every Left position.
        /// </summary>
        private int abstandvertikal = 0;
        /// <summary>
        /// Y gap in pixels, set through VertikalerAbstand. It is added to each cell's height and to
        /// every Top position.
        /// </summary>
        private int abstandhorizontal = 0;
        private Orientation ausrichtung = Orientation.Horizontal;
        private System.ComponentModel.Container components;
        private int elementsizeX = 0;
        private int elementsizeY = 0;
        private ISerializableEventManager eventmanager = null;
        /// <summary>
        /// The source list. list_Event_Change stays subscribed to its Event_Change for as long as
        /// it is the current list.
        /// </summary>
        private DRAVOVIKListe list;
        /// <summary>
        /// Cell width and height computed by the last relayout, gaps included.
        /// </summary>
        private int maxsizex = 0;
        private int maxsizey = 0;
        private Panel panel1 = null;
        /// <summary>
        /// When true, every control is forced to ElementSizeX by ElementSizeY and those sizes
        /// define the cells. Otherwise the largest control defines them.
        /// </summary>
        private bool resize = false;
        /// <summary>
        /// Snapshot of the list's items as last laid out, in list order.
        /// </summary>
        private ArrayList anzeigeliste = new ArrayList();

        public DRAVOVIKControlList()
        {
            // Dieser Aufruf ist für den Windows.Forms-Designer erforderlich.
            InitializeComponent();

            list = new DRAVOVIKListe();
            // Subscribes the relayout handler so any change to the list rebuilds the grid.
            list.Event_Change += new DRAVOVIKListe.Change1(list_Event_Change);
        }


        /// <summary>
        /// Number of cells per row in Vertical orientation or per column in Horizontal. It is the
        /// divisor in the layout's modulo, so its setter keeps it above zero.
        /// </summary>
        private int zeilen_spalten = 1;
        /// <summary>
        /// Deserialisiert die Control
        /// </summary>
        /// <param name="Data">Der Deserialisierer, der für die Deserialisierung verwendet wird.</param>
        public virtual bool Deserialize(Deserializer Data)
        {
            bool Result = true;
            try
            {
                // If Data is not a CtrlDeserializer, Deserial is null, the next call throws, and
                // the catch reports false.
                CtrlDeserializer Deserial = Data as CtrlDeserializer;
                Deserial.deserializeDefaultAttribute();
                // Every attribute is read without an existence check, matching Serialize, which
                // writes all of them. A missing or invalid one throws, the catch returns false,
                // and later attributes are not applied. Each setter whose value changes triggers a
                // relayout.
                this.BorderStyle = Deserial.getBorderStyle("BorderStyle");
                this.Element_resize = Deserial.getBool("Element_resize");
                this.ElementSizeX = Deserial.getInt("ElementSizeX");
                this.ElementSizeY = Deserial.getInt("ElementSizeY");
                this.HorizontalerAbstand = Deserial.getInt("HorizontalerAbstand");
                this.Orientation = Deserial.getOrientation("Orientation");
                this.VertikalerAbstand = Deserial.getInt("VertikalerAbstand");
                this.Zeilen_Spalten = Deserial.getInt("Zeilen_Spalten");
            }
            catch { Result = false; }
            return Result;
        }



        protected override void Dispose(bool disposing)
        {
            // Das Clean-Up UserControl der Ressourcen.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }





        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(192, 208);
            this.panel1.TabIndex = 0;
            // 
            // DRAVOVIKControlList
            // 
            this.AutoScroll = true;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.panel1});
            this.Name = "DRAVOVIKControlList";
            this.Size = new System.Drawing.Size(192, 208);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Liefert die angegebene Daten
        /// </summary>
        /// <param name="typ">Der Datentyp Zeichenfolgen der abgerufen werden soll.</param>
        public object getData(Type typ)
        {
            // Returns the current list for typeof(DRAVOVIKListe), and null for any other type.
            if (typ.Equals(typeof(DRAVOVIKListe)))
            {
                return this.Inhalt;
            }
            else return null;
        }

        /// <summary>
        /// Rebuilds the whole layout from sender's current items. It is called by the list's change
        /// event and directly by every layout setter.
        /// </summary>
        void list_Event_Change(object sender)
        {
            DRAVOVIKListe sen = ((DRAVOVIKListe)sender);

            //Komplettes neuladen in der Liste
            this.SuspendLayout();
            // Controls no longer in the list are detached from the panel. The i-- keeps the index
            // on the element that slid into the removed slot.
            for (int i = 0; i < anzeigeliste.Count; i++)
            {
                if (!sen.Contains(anzeigeliste[i]))
                {
                    // Items whose type has a public Left property are handled as Controls. Other
                    // items stay in the list but are never parented, sized or placed.
                    if ((anzeigeliste[i].GetType()).GetProperty("Left") != (PropertyInfo)null)
                    {
                        ((Control)(anzeigeliste[i])).Parent = null;
                    }
                    anzeigeliste.RemoveAt(i);
                    i--;
                }
            }
            // The snapshot is then rebuilt from the list in full, so its order follows the list.
            anzeigeliste.Clear();
            for (int i = 0; i < sen.Count; i++)
            {
                anzeigeliste.Add(sen[i]);
            }

            if (this.resize)
            {
                for (int i = 0; i < anzeigeliste.Count; i++)
                {
                    if ((anzeigeliste[i].GetType()).GetProperty("Left") != (PropertyInfo)null)
                    {
                        ((Control)(anzeigeliste[i])).Height = elementsizeY;
                        ((Control)(anzeigeliste[i])).Width = elementsizeX;
                        ((Control)(anzeigeliste[i])).Parent = panel1;
                    }
                }
                // With resize on, every cell is the element size plus the gap. For example,
                // ElementSizeX 40 with an X gap of 10 gives 50-pixel-wide cells.
                this.maxsizex = elementsizeX + this.abstandvertikal;
                this.maxsizey = elementsizeY + this.abstandhorizontal;
            }
            else
            {
                // Without resize, the cell fits the widest and the tallest control (measured
                // separately), plus the gaps. An empty list gives cells made of just the gaps.
                this.maxsizex = 0;
                this.maxsizey = 0;
                for (int i = 0; i < anzeigeliste.Count; i++)
                {
                    if ((anzeigeliste[i].GetType()).GetProperty("Left") != (PropertyInfo)null)
                    {
                        this.maxsizey = Math.Max(((Control)(anzeigeliste[i])).Height, this.maxsizey);
                        this.maxsizex = Math.Max(((Control)(anzeigeliste[i])).Width, this.maxsizex);
                        ((Control)(anzeigeliste[i])).Parent = panel1;
                    }
                }
                this.maxsizex += this.abstandvertikal;
                this.maxsizey += this.abstandhorizontal;
            }
            // Vertical: visible controls fill rows left to right, starting a new row every
            // zeilen_spalten items. Hidden controls take no cell.
            if (this.ausrichtung == Orientation.Vertical)
            {
                int curR = -1;
                int curC = 0;
                int curZ = 0;
                // Example with zeilen_spalten 3, cells 50 by 25, gaps 10 and 5, and 40 by 20
                // controls. The fifth visible control (curZ 4) lands in row 1, column 1, giving
                // Left = 50*1+10+(50-40)/2 = 65 and Top = 25*1+5+(25-20)/2 = 32, with the halves
                // rounding down.
                for (int i = 0; i < anzeigeliste.Count; i++)
                {
                    if ((anzeigeliste[i].GetType()).GetProperty("Left") != (PropertyInfo)null && ((Control)(anzeigeliste[i])).Visible)
                    {
                        // Every zeilen_spalten-th visible control starts the next row. curR begins
                        // at -1 so the first control lands in row 0.
                        if (curZ % zeilen_spalten == 0)
                        {
                            curR++;
                            curC = 0;
                        }
                        ((Control)(anzeigeliste[i])).Left = this.maxsizex * curC + this.abstandvertikal + (this.maxsizex - ((Control)(anzeigeliste[i])).Width) / 2;
                        ((Control)(anzeigeliste[i])).Top = this.maxsizey * curR + this.abstandhorizontal + (this.maxsizey - ((Control)(anzeigeliste[i])).Height) / 2;
                        curC++;
                        curZ++;
                    }

                }
            }
            else
            {
                // Horizontal uses the same placement with rows and columns swapped. Controls fill
                // columns top to bottom, zeilen_spalten per column, and curC begins at -1 so the
                // first control lands in column 0.
                int curR = 0;
                int curC = -1;
                int curZ = 0;
                for (int i = 0; i < anzeigeliste.Count; i++)
                {
                    if ((anzeigeliste[i].GetType()).GetProperty("Left") != (PropertyInfo)null && ((Control)(anzeigeliste[i])).Visible)
                    {
                        if (curZ % zeilen_spalten == 0)
                        {
                            curR = 0;
                            curC++;
                        }
                        ((Control)(anzeigeliste[i])).Left = this.maxsizex * curC + this.abstandvertikal + (this.maxsizex - ((Control)(anzeigeliste[i])).Width) / 2;
                        ((Control)(anzeigeliste[i])).Top = this.maxsizey * curR + this.abstandhorizontal + (this.maxsizey - ((Control)(anzeigeliste[i])).Height) / 2;
                        curR++;
                        curZ++;

                    }
                }

            }
            // Resumes the layout that was suspended at the start of the handler.
            this.ResumeLayout();
        }

        /// <summary>
        /// Serialisiert die Control
        /// </summary>
        /// <param name="Data">Der Serialisierer, der für die Serialisierung verwendet wird</param>
        public virtual bool Serialize(Serializer Data)
        {
            // Hard cast: a serializer that is not a CtrlSerializer throws InvalidCastException
            // here. Every attribute is written without comparing against defaults, which
            // Deserialize relies on since it reads them all.
            CtrlSerializer Serial = (CtrlSerializer)Data;
            bool Result = Serial.serializeDefaultAttribute();
            Serial.addAttribut("BorderStyle", this.BorderStyle);
            Serial.addAttribut("Element_resize", this.Element_resize);
            Serial.addAttribut("ElementSizeX", this.ElementSizeX);
            Serial.addAttribut("ElementSizeY", this.ElementSizeY);
            Serial.addAttribut("HorizontalerAbstand", this.HorizontalerAbstand);
            Serial.addAttribut("Orientation", this.Orientation);
            Serial.addAttribut("VertikalerAbstand", this.VertikalerAbstand);
            Serial.addAttribut("Zeilen_Spalten", this.Zeilen_Spalten);

            return Result;
        }
        /// <summary>
        /// Accepts only a DRAVOVIKListe, which replaces Inhalt and triggers a relayout. Anything
        /// else, including null, returns false and leaves the list unchanged.
        /// </summary>
        public bool setData(object Data)
        {
            bool Erg = false;
            DRAVOVIKListe list = Data as DRAVOVIKListe;
            if (list != null)
            {
                this.Inhalt = list;
                Erg = true;
            }
            return Erg;


        }

        [Category("Appearance")]
        public System.Windows.Forms.BorderStyle BorderStyle
        {
            // The border belongs to the inner panel, not to the user control itself.
            get { return this.panel1.BorderStyle; }
            set
            {
                this.panel1.BorderStyle = value;
            }
        }
        /// <summary>
        /// Liefert den Klassenname der Control
        /// </summary>
        public virtual string ClassName
        {
            get
            {
                return "DRAVOVIKControlList";
            }

        }

        /// <summary>
        /// Die angezeichneten Controls werden so verändert, dass alle die gleiche Größe haben (ElementSize)
        /// </summary>
        [Category("Element")]
        public bool Element_resize
        {
            get
            { return resize; }
            set
            {
                // Only a real change triggers the full relayout, here and in the other layout
                // setters.
                if (resize != value)
                {
                    resize = value;
                    list_Event_Change(list);
                }
            }
        }

        /// <summary>
        /// X-Größe der Elemente. Relevant bei horizontaler Ausrichtung!
        /// </summary>
        [Category("Element")]
        public int ElementSizeX
        {
            get { return elementsizeX; }
            set
            {
                // Negative sizes are silently ignored, unlike in the gap setters, which throw.
                if (value >= 0)
                {
                    if (elementsizeX != value)
                    {
                        elementsizeX = value;
                        list_Event_Change(list);
                    }
                }
            }
        }

        /// <summary>
        ///  Y-Größe der Elemente. Relevant bei horizontaler Ausrichtung!
        /// </summary>
        [Category("Element")]
        public int ElementSizeY
        {
            get { return elementsizeY; }
            set
            {
                if (value >= 0)
                {
                    if (elementsizeY != value)
                    {
                        elementsizeY = value;
                        list_Event_Change(list); //bei Änderung neu Posi/Size der anzuzeigenden Elemente setzen
                    }
                }
            }
        }


        //------------------ Die folgenden properties dienen zum serialisieren--------------------------
        /// <summary>
        /// Hier wird das DRAVOVIKSerializable-Objekt für die Klasse übergeben. Über dieses Privilegierte Objekt
        /// können wichtige Event-Methoden der entsprechenden Klasse angestroßen werden.
        /// </summary>
        public virtual ISerializableEventManager EventManager
        {
            get { return eventmanager; }
            set { eventmanager = value; }
        }

        /// <summary>
        /// Horizontaler Abstand der angezeigten Elemente
        /// </summary>
        [Category("Anordnung")]
        public int HorizontalerAbstand
        {
            // Backed by abstandvertikal, the X gap added to cell widths and Left positions.
            get { return this.abstandvertikal; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("VertikalerAbstand", value, "Wert muss größer gleich 0 sein.");
                }
                if (value != this.abstandvertikal)
                {
                    this.abstandvertikal = value;
                    list_Event_Change(list);
                }
            }
        }


        /// <summary>
        /// Die Liste der anzuzeigenden Controls (*.DRAVOVIKListe)
        /// </summary>
        [Category("Element")]
        [Browsable(false)]
        public DRAVOVIKListe Inhalt
        {
            get { return list; }
            set
            {
                // Reference comparison, so assigning the same list again does nothing. Otherwise
                // the handler moves from the old list to the new one before the relayout, so the
                // old list no longer drives this control.
                if ((object)this.list != (object)value)
                {
                    list.Event_Change -= new DRAVOVIKListe.Change1(list_Event_Change);
                    this.list = value;
                    list.Event_Change += new DRAVOVIKListe.Change1(list_Event_Change);
                    list_Event_Change(list);
                }
            }
        }
        public Type[] KnownDataTypes
        {
            get
            {
                Type[] Erg=new Type[1];
                // DRAVOVIKListe is the only type getData and setData accept.
                Erg[0]=typeof(DRAVOVIKListe);
                return Erg;
            }
        }


        [Category("Anordnung")]
        public Orientation Orientation
        {
            get { return ausrichtung; }
            set
            {
                if (ausrichtung != value)
                {
                    ausrichtung = value;
                    list_Event_Change(list);
                }
            }
        }


        /// <summary>
        /// Vertikaler Abstand der angezeigten Elemente
        /// </summary>
        [Category("Anordnung")]
        public int VertikalerAbstand
        {
            // Backed by abstandhorizontal, the Y gap added to cell heights and Top positions.
            get { return this.abstandhorizontal; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("HorizontalerAbstand", value, "Wert muss größer gleich 0 sein.");
                }
                if (value != this.abstandhorizontal)
                {
                    this.abstandhorizontal = value;
                    list_Event_Change(list);
                }
            }
        }


        /// <summary>
        /// Legt die Zeilen_Spalten fest. Only > 0.
        /// </summary>
        [Category("Anordnung")]
        public int Zeilen_Spalten
        {
            get { return this.zeilen_spalten; }
            set
            {
                // Zero is rejected because the layout takes curZ modulo this value.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Zeilen_Spalten", value, "Wert muss größer 0 sein.");
                }
                if (value != this.zeilen_spalten)
                {
                    this.zeilen_spalten = value;
                    list_Event_Change(list);
                }
            }
        }



        // Die Zeile des Namenwechsels nicht ändern!

        string DRAVOVIK.Serializer.ISerializableComponent.Name
        {
            // Inside the class, this.Name binds to the inherited Control.Name, so this explicit
            // interface implementation forwards to it instead of calling itself.
            get { return this.Name; }
            set { this.Name = value; }
        }
    }
}
