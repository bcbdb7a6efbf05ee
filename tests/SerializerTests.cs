/*
 * Checks that pages and attribute documents survive a write-and-read round trip through the
 * serializer library. Seite builds a panel whose controls carry non-default properties.
 * PageSerializer.createPage and Save turn it into XML text, PageDeserializer.openPage reads that
 * text back, and Gleich compares the two trees control by control. Other tests push single values
 * through AttributSerializer and AttributDeserializer: an int, an embedded child document and path
 * gradient brushes. The remaining tests cover schema rejection, TFC export and the base class of
 * message objects. Type lookup failures reported by BaseSupport are gathered in one static buffer
 * for assertion messages.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Schema;
using DRAVOVIK.Controls.Buttons;
using DRAVOVIK.Controls.Containers;
using DRAVOVIK.Controls.Texte;
using DRAVOVIK.Controls.ToolStrips;
using DRAVOVIK.NOD;
using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.ObjektLoader;
using DRAVOVIK.Serializer.Support;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Eine Seite aus Controls von DRAVOVIK.Controls und GaltaVan über PageSerializer und
    /// PageDeserializer hin und zurück.
    /// </summary>
    public class SerializerTests
    {
        /// <summary>
        /// Shared by every test in the class and never cleared. It is only shown as the message
        /// when createPage returns null, listing the types that were not found.
        /// </summary>
        private static readonly StringBuilder Meldungen = new StringBuilder();

        /// <summary>
        /// Der erste Zugriff auf BaseSupport kommt von hier: es merkt sich die Assemblies, die die
        /// aufrufende Assembly referenziert, und findet so DRAVOVIK.Controls.dll und GaltaVan.dll
        /// des Katalogs (der Test-Host ist nicht deren Programmordner).
        /// </summary>
        static SerializerTests()
        {
            // Each TypeNotFoundEvent adds one line of the form "id: text".
            BaseSupport.TypeNotFoundEvent += ( o, id, text ) => Meldungen.AppendLine( id + ": " + text );
        }

        /// <summary>
        /// Every control gets at least one property away from its default (alignment, MaxLength,
        /// ReadOnly, Enabled and Visible false, Checked, progress value), so a property lost on the
        /// way back changes the comparison. The checkbox sits inside the group box to cover
        /// nesting.
        /// </summary>
        private static DRAVOVIKPanel Seite()
        {
            DRAVOVIKPanel seite = new DRAVOVIKPanel();
            seite.Name = "Seite"; seite.Size = new Size( 320, 240 );
            DRAVOVIKLabel label = new DRAVOVIKLabel();
            label.Name = "lbl"; label.Text = "Name:"; label.Location = new Point( 10, 12 ); label.TextAlign = ContentAlignment.MiddleRight;
            GaltaVan.DRAVOVIKTextBox text = new GaltaVan.DRAVOVIKTextBox();
            text.Name = "txt"; text.Text = "Muster"; text.Location = new Point( 80, 10 ); text.MaxLength = 12; text.ReadOnly = true;
            Button20 knopf = new Button20();
            knopf.Name = "btn"; knopf.Text = "OK"; knopf.Location = new Point( 220, 200 ); knopf.Enabled = false; knopf.Visible = false;
            DRAVOVIKGroupBox gruppe = new DRAVOVIKGroupBox();
            gruppe.Name = "grp"; gruppe.Text = "Optionen"; gruppe.Location = new Point( 10, 50 ); gruppe.Size = new Size( 200, 80 );
            GaltaVan.DRAVOVIKCheckBox check = new GaltaVan.DRAVOVIKCheckBox();
            check.Name = "chk"; check.Text = "aktiv"; check.Checked = true; check.Location = new Point( 10, 25 );
            gruppe.Controls.Add( check );
            DRAVOVIKToolStrip leiste = new DRAVOVIKToolStrip();
            leiste.Name = "ts";
            DRAVOVIKToolStripComboBox combo = new DRAVOVIKToolStripComboBox();
            combo.Name = "tsCombo"; combo.Text = "eins";
            DRAVOVIKToolStripDropDownButton drop = new DRAVOVIKToolStripDropDownButton();
            drop.Name = "tsDrop"; drop.Text = "Mehr";
            DRAVOVIKToolStripTextBox tsText = new DRAVOVIKToolStripTextBox();
            tsText.Name = "tsText"; tsText.Text = "Suche";
            leiste.Items.AddRange( new ToolStripItem[] { combo, drop, tsText } );
            GaltaVan.DRAVOVIKProgressUhr uhr = new GaltaVan.DRAVOVIKProgressUhr();
            uhr.Name = "uhr"; uhr.Location = new Point( 250, 50 ); uhr.Size = new Size( 40, 40 ); uhr.maxValue = 10; uhr.Value = 3;
            GaltaVan.DRAVOVIKComboBox auswahl = new GaltaVan.DRAVOVIKComboBox();
            auswahl.Name = "cb"; auswahl.Location = new Point( 100, 150 ); auswahl.Width = 120;
            // Order matters: Gleich pairs children by index, so the read page must list them in
            // this same order, tool strip first.
            seite.Controls.AddRange( new Control[] { leiste, label, text, knopf, gruppe, uhr, auswahl } );
            return seite;
        }

        /// <summary>
        /// Save reports success with true. ToArray returns every byte written regardless of the
        /// stream position, and the bytes are decoded as UTF-8.
        /// </summary>
        private static string Xml( PageSerializer ps )
        {
            MemoryStream ms = new MemoryStream();
            Assert.True( ps.Save( ms ) );
            return Encoding.UTF8.GetString( ms.ToArray() );
        }

        private static PageDeserializer Oeffne( string xml )
        {
            // Encodes the text back to UTF-8 bytes, so openPage reads exactly what Xml produced.
            return PageDeserializer.openPage( new MemoryStream( Encoding.UTF8.GetBytes( xml ) ) );
        }

        /// <summary>
        /// Recurses depth first and pairs children by index; for the page from Seite that means 7
        /// children at the top and 1 inside grp.
        /// </summary>
        private static void Gleich( Control a, Control b )
        {
            Assert.Equal( a.Name, b.Name );
            Assert.Equal( a.Text, b.Text );
            Assert.Equal( a.Location, b.Location );
            Assert.Equal( a.Size, b.Size );
            Assert.Equal( a.Enabled, b.Enabled );
            Assert.Equal( a.Visible, b.Visible );
            // Die Controls einer ToolStrip gehören zu ihren Items, nicht zur Seite.
            if( a is ToolStrip ) return;
            // A differing child count fails before any pairing is tried.
            Assert.Equal( a.Controls.Count, b.Controls.Count );
            for( int i = 0; i < a.Controls.Count; i++ )
                Gleich( a.Controls[i], b.Controls[i] );
        }

        [Fact]
        public void Seite_KommtMitAllenEinstellungenZurueck()
        {
            DRAVOVIKPanel seite = Seite();
            // createPage can return null, which the next line turns into a failure that shows the
            // collected type messages.
            PageSerializer ps = PageSerializer.createPage( seite );
            Assert.True( ps != null, Meldungen.ToString() );
            // Ein verschachteltes Objekt: ein Label als Seitenattribut des Panels.
            DRAVOVIKLabel extra = new DRAVOVIKLabel();
            extra.Name = "extra"; extra.Text = "verschachtelt"; extra.Location = new Point( 3, 4 );
            // The label is added as the page attribute "Extra", so it is written as a nested
            // object and read back with getITSTESerializabel at the end.
            Assert.True( ps.addAttribut( "Extra", extra ) );

            // Mono schreibt keinen ImageListStreamer (BinaryFormatter); eine leere Bildliste der Seite
            // zeigt, dass die Controls der Seite ihre Bildliste über die Seite finden.
            string xml = Xml( ps ).Replace( "<Panel ", "<ImageLists><IL ID=\"il1\" /></ImageLists><Panel " )
                .Replace( "<Attrib Bez=\"Name\" Wert=\"ts\" />", "<Attrib Bez=\"Name\" Wert=\"ts\" /><Attrib Bez=\"ImageList\" Wert=\"il1\" />" );
            PageDeserializer pd = null;
            // Opening must not raise any message box, including for the image list id il1 inserted
            // into the text above.
            Assert.Empty( Oberflaeche.Meldungen( () => pd = Oeffne( xml ) ) );
            Control neu = pd.Ctrl;
            Assert.IsType<DRAVOVIKPanel>( neu );
            // Gleich covers the common properties; the lines after it check properties specific to
            // single control types.
            Gleich( seite, neu );
            Assert.Equal( ContentAlignment.MiddleRight, ((Label)neu.Controls["lbl"]).TextAlign );
            TextBox text = Assert.IsAssignableFrom<GaltaVan.DRAVOVIKTextBox>( neu.Controls["txt"] );
            Assert.Equal( 12, text.MaxLength );
            Assert.True( text.ReadOnly );
            Assert.True( ((CheckBox)neu.Controls["grp"].Controls["chk"]).Checked );
            ToolStrip leiste = (ToolStrip)neu.Controls["ts"];
            // Items must come back with their names and in their order.
            Assert.Equal( new[] { "tsCombo", "tsDrop", "tsText" }, new[] { leiste.Items[0].Name, leiste.Items[1].Name, leiste.Items[2].Name } );
            Assert.Equal( "Suche", leiste.Items[2].Text );
            // The tool strip's ImageList attribute "il1" must have been resolved against the
            // page's image list.
            Assert.NotNull( leiste.ImageList );
            Assert.Equal( 3, Assert.IsType<GaltaVan.DRAVOVIKProgressUhr>( neu.Controls["uhr"] ).Value );

            // The nested label comes back as a Control with its text and location.
            Control verschachtelt = Assert.IsAssignableFrom<Control>( pd.getITSTESerializabel( "Extra" ) );
            Assert.Equal( "verschachtelt", verschachtelt.Text );
            Assert.Equal( new Point( 3, 4 ), verschachtelt.Location );
        }

        [Fact]
        public void Attributdokument_KommtZurueck()
        {
            AttributSerializer a = AttributSerializer.create();
            // Round trip of a plain int through a standalone document written to a StringWriter;
            // open gets null as its second argument.
            Assert.True( a.addAttribut( "Zahl", 42 ) );
            StringWriter sw = new StringWriter();
            a.Save( sw );
            Assert.Equal( 42, AttributDeserializer.open( new StringReader( sw.ToString() ), null ).getInt( "Zahl" ) );
        }

        /// <summary>
        /// NoInlining keeps kind local to this method's frame. Once the method returns, the child
        /// serializer is unreachable and the collections in the test can finalize it; inlined into
        /// the caller, it could stay alive there.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private static void EingebettetSpeichern( AttributSerializer eltern )
        {
            AttributSerializer kind = AttributSerializer.create( eltern, "Kind" );
            Assert.True( kind.addAttribut( "Zahl", 42 ) );
            // Save writes the child into eltern once; the finalizer run forced by the test must
            // not write it again.
            kind.Save();
        }

        [Fact]
        public void Attributdokument_LandetNachSaveNurEinmalImEltern()
        {
            AttributSerializer eltern = AttributSerializer.create();
            EingebettetSpeichern( eltern );
            // Das eingebettete Dokument ist nun unerreichbar; wird es finalisiert, darf es nichts
            // mehr in das Elterndokument schreiben.
            GC.Collect(); GC.WaitForPendingFinalizers(); GC.Collect();
            StringWriter sw = new StringWriter();
            eltern.Save( sw );
            // A second write from the finalizer would give two matches of Bez="Kind".
            Assert.Equal( 1, Regex.Matches( sw.ToString(), "Bez=\"Kind\"" ).Count );
        }

        [Fact]
        public void Pfadverlauf_KommtAlsUmschliessendesRechteckMitSeinenFarbenZurueck()
        {
            // Geschrieben wird vom Pfad nur das umschließende Rechteck, hier das eines Dreiecks.
            PathGradientBrush dreieck = new PathGradientBrush( new PointF[] { new PointF( 10, 20 ), new PointF( 110, 20 ), new PointF( 60, 70 ) } );
            // Centre point (40,30) and the colours are distinct values, so each can be checked
            // after reading.
            dreieck.CenterColor = Color.Red; dreieck.CenterPoint = new PointF( 40, 30 );
            dreieck.SurroundColors = new Color[] { Color.Blue, Color.Green, Color.Yellow };
            // Eine Ellipse hat mehr Umgebungsfarben, als das Rechteck Ecken hat.
            GraphicsPath ellipse = new GraphicsPath();
            // Ellipse bounded by (0,0) and (100,50).
            ellipse.AddEllipse( 0, 0, 100, 50 );
            PathGradientBrush oval = new PathGradientBrush( ellipse );
            // Six surround colours for the ellipse path.
            oval.SurroundColors = new Color[] { Color.Blue, Color.Green, Color.Yellow, Color.White, Color.Red, Color.Black };
            AttributSerializer a = AttributSerializer.create();
            Assert.True( a.addAttribut( "Dreieck", dreieck ) );
            Assert.True( a.addAttribut( "Oval", oval ) );
            StringWriter sw = new StringWriter();
            a.Save( sw );
            AttributDeserializer ad = AttributDeserializer.open( new StringReader( sw.ToString() ), null );

            PathGradientBrush neu = Assert.IsType<PathGradientBrush>( ad.getBrush( "Dreieck" ) );
            // Bounding rectangle of the triangle: x runs from 10 to 110 and y from 20 to 70,
            // giving (10, 20, 100, 50).
            Assert.Equal( new RectangleF( 10, 20, 100, 50 ), neu.Rectangle );
            Assert.Equal( Color.Red.ToArgb(), neu.CenterColor.ToArgb() );
            Assert.Equal( new PointF( 40, 30 ), neu.CenterPoint );
            // Colours are compared by ToArgb because Color equality also compares names, so a read
            // colour would not equal Color.Blue even with the same ARGB value.
            Assert.Equal( new[] { Color.Blue.ToArgb(), Color.Green.ToArgb(), Color.Yellow.ToArgb() }, Array.ConvertAll( neu.SurroundColors, f => f.ToArgb() ) );
            // The oval is read with the typed getPathGradientBrush; the triangle went through the
            // general getBrush.
            neu = Assert.IsType<PathGradientBrush>( ad.getPathGradientBrush( "Oval" ) );
            Assert.Equal( new RectangleF( 0, 0, 100, 50 ), neu.Rectangle );
            // Of the six colours only the first four come back, one per corner of the rectangle
            // that was written.
            Assert.Equal( new[] { Color.Blue.ToArgb(), Color.Green.ToArgb(), Color.Yellow.ToArgb(), Color.White.ToArgb() }, Array.ConvertAll( neu.SurroundColors, f => f.ToArgb() ) );
        }

        [Fact]
        public void Seite_OhneSchema_WirdAbgelehnt()
        {
            string xml = Xml( PageSerializer.createPage( Seite() ) );
            // The unchanged text must open, so the exception below comes from the edit alone.
            Assert.NotNull( Oeffne( xml ) );
            // Ein Control ohne Class verletzt Seite_V3.xsd.
            string falsch = xml.Replace( "<Ctrl Class=\"DRAVOVIKLabel\">", "<Ctrl>" );
            // Guards against a replacement that matched nothing, which would make the next
            // assertion test unchanged text.
            Assert.NotEqual( xml, falsch );
            // ThrowsAny also accepts subclasses such as XmlSchemaValidationException.
            Assert.ThrowsAny<XmlSchemaException>( () => Oeffne( falsch ) );
        }

        [Fact]
        public void TFCExport_MeldetObErGeschriebenHat()
        {
            // A fresh path under the temp folder that does not exist yet.
            string ziel = Path.Combine( Path.GetTempPath(), "tfc" + Guid.NewGuid().ToString( "N" ) );
            // Export into a missing folder returns false.
            Assert.False( ObjektLoader.exportTFCs( ziel, null, true ) );
            Directory.CreateDirectory( ziel );
            try
            {
                // Once the folder exists, export returns true and writes serial.tfc.
                Assert.True( ObjektLoader.exportTFCs( ziel, null, true ) );
                Assert.True( File.Exists( Path.Combine( ziel, "serial.tfc" ) ) );
            }
            finally
            {
                // Deletes the folder with its contents even when an assertion fails.
                Directory.Delete( ziel, true );
            }
        }

        /// <summary>
        /// Ein Nachrichtenobjekt ohne eigenen Inhalt; geprüft wird nur, was die Basisklasse liefert.
        /// </summary>
        private class LeeresNachrichtenObjekt : if_NachrichtenObjekt
        {
            /// <summary>
            /// Each override returns an empty or null result; only getVQJavaKlassenname returns
            /// text.
            /// </summary>
            protected override if_NachrichtenObjektView createEditorView() { return null; }
            protected override void fromInputStream( Stream Data ) { }
            public override System.Xml.XmlNode getObjektDefinedModel() { return null; }
            public override string getVQJavaKlassenname() { return "Leer"; }
            public override void setObjektDefinedModel( string ModulName, System.Xml.XmlNode Objektdefined ) { }
            protected override MemoryStream toByteArrayOutputStream() { return new MemoryStream(); }
        }

        [Fact]
        public void Nachrichtenobjekt_LiestDasGesetzteKonfigurationsmodul()
        {
            LeeresNachrichtenObjekt nod = new LeeresNachrichtenObjekt();
            // The configuration module must be set before ToString and getExporttyp read it.
            nod.setCModul( new Config_Modul() );
            // Config_Modul meldet immer einen Exporttyp und einen leeren Klassennamen.
            Assert.Equal( "<HTML><body><a color=\"green\"></a></body></html>", nod.ToString() );
            // The export type is queried under if_Editor.ModulName.
            Assert.True( nod.getExporttyp( if_Editor.ModulName ) );
        }
    }
}
