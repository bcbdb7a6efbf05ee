/*
 * Tests the reports page against refuels the overview has copied from the device into the
 * database. Berichte waits until Program.bFirstLoad turns false, adds extra refuels without
 * pressure and temperature by invoking the private MainForm.saveRefuel, and then opens the page
 * with the overview's Reports button. Zeitraum picks the dispensing point and the date range. Each
 * test sets bFirstLoad to true before logging in, so the wait is tied to this window's own copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using DRAVOVIK.TSS.DataBase;
using iTextSharp.text.pdf;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Die Seite Berichte (frmReports) mit den Tankungen, die die Übersicht vom Stand-in in die
    /// Datenbank kopiert hat, dazu Tankungen ohne Druck- und Temperaturwert (700 / -30), die über
    /// MainForm.saveRefuel eingetragen werden.
    /// </summary>
    [Collection( "Geraet" )]
    public class ReportsTests
    {
        private readonly Geraet geraet;

        public ReportsTests( Geraet g ) {
            geraet = g;
        }

        /// <summary>
        /// Wartet, bis die Übersicht die Tankungen des Stand-ins kopiert hat, trägt zu jedem Zeitpunkt
        /// in zusaetzlich eine Tankung ein (Zapfpunkt 2, Druck 700, Temperatur -30) und öffnet die
        /// Seite über den Knopf "Reports" der Übersicht.
        /// </summary>
        private static Form Berichte( ST_VarecoPro hf, params DateTime[] zusaetzlich ) {
            MainForm uebersicht = (MainForm)hf.MdiChildren.Single();
            // Up to 60 s, because the first load copies every refuel from the device.
            Oberflaeche.Warten( () => !Program.bFirstLoad, 60000 );
            MethodInfo saveRefuel = typeof( MainForm ).GetMethod( "saveRefuel", BindingFlags.Instance | BindingFlags.NonPublic );
            // Refuel numbers count up from 5000, so each added entry gets its own number.
            int nr = 5000;
            foreach( DateTime d in zusaetzlich ) {
                Hashtable t = new Hashtable { { "date_year", d.Year }, { "date_month", d.Month }, { "date_day", d.Day }, { "time_hour", d.Hour }, { "time_min", d.Minute }, { "time_sec", d.Second },
                    { "refuel_nbr", nr++ }, { "gas_amount", 2000 }, { "gas_l_power", 3000 }, { "pet_amount", 2100 }, { "pet_l_power", 3100 }, { "diff_pet_gas", -48 },
                    { "start_pressure", 700 }, { "end_pressure", 700 }, { "start_temp", -30 }, { "end_temp", -30 } };
                // The arguments are a new database connection, the refuel values, dispensing point
                // "2" and device "000101".
                saveRefuel.Invoke( uebersicht, new object[] { new DBConnect(), t, "2", "000101" } );
            }
            Oberflaeche.Klicken( uebersicht, "btnReports" );
            return hf.MdiChildren.OfType<frmReports>().Single();
        }

        private static void Zeitraum( Form seite, int punkt, DateTime von, DateTime bis ) {
            Hauptfenster.Finde<ComboBox>( seite, "comboBoxZapfpunkt" ).SelectedIndex = punkt;
            Hauptfenster.Finde<DateTimePicker>( seite, "dtpStartDate" ).Value = von;
            Hauptfenster.Finde<DateTimePicker>( seite, "dtpEndDate" ).Value = bis;
        }

        [Fact]
        public void ZapfpunktUndZeitraumFuellenDasRasterNeuesteZuerst() {
            List<String> m;
            Program.bFirstLoad = true;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Berichte( hf, new DateTime( 2024, 3, 5, 11, 0, 0 ) );
                // Index 0 is "ALL", so index 2 selects dispensing point 2.
                Assert.Equal( new[] { "ALL", "1", "2", "3", "4" }, Hauptfenster.Finde<ComboBox>( seite, "comboBoxZapfpunkt" ).Items.Cast<String>() );
                DataGridView raster = Hauptfenster.Finde<DataGridView>( seite, "dataGridView1" );

                // Zapfpunkt 2, beide Tage ganz: ohne 2024-03-03 06:59:59 und 2024-03-06 12:02:09 davor und danach.
                Zeitraum( seite, 2, new DateTime( 2024, 3, 4 ), new DateTime( 2024, 3, 5 ) );
                // The end date counts as a whole day, so the added refuel at 3/5 11:00 is
                // included. Rows are listed newest first.
                Assert.Empty( Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnDataLoad" ) ) );
                Assert.Equal( new[] {
                        "000101 2 2024-03-05 11:00:00 - - - -",
                        "000101 2 2024-03-04 10:15:30 1013 1013 15 15" },
                    raster.Rows.Cast<DataGridViewRow>().Select( r => String.Join( " ", new[] { 0, 1, 2, 8, 9, 10, 11 }.Select( i => r.Cells[i].Value ) ) ) );

                // A range before every refuel leaves the grid empty and raises no message.
                Zeitraum( seite, 0, new DateTime( 2024, 1, 1 ), new DateTime( 2024, 2, 27 ) );
                Assert.Empty( Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnDataLoad" ) ) );
                Assert.Equal( 0, raster.Rows.Count );
            }
        }

        [Fact]
        public void BerichtSchreibtDieTankungenAufSeitenMitSeitenzahl() {
            List<String> m;
            Program.bFirstLoad = true;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                // 9 Tankungen des Stand-ins im Zeitraum und 30 am 2024-03-07: zwei Seiten.
                Form seite = Berichte( hf, Enumerable.Range( 0, 30 ).Select( i => new DateTime( 2024, 3, 7, 8, i, 0 ) ).ToArray() );
                Zeitraum( seite, 0, new DateTime( 2024, 3, 1 ), new DateTime( 2024, 3, 7 ) );
                // The file name is built from the chosen start and end date inside the program's
                // log folder.
                String datei = Path.Combine( Program.logPath, "Report_2024-03-01_2024-03-07.pdf" );

                // Der Dialog schlägt die Datei im Datenordner vor; Speichern übernimmt sie. Ohne PATH
                // findet Process.Start kein Programm zum Öffnen (kein Betrachter im Testlauf).
                String path = Environment.GetEnvironmentVariable( "PATH" );
                // PATH is restored in finally, even if the click throws, so later tests still find
                // their programs.
                Environment.SetEnvironmentVariable( "PATH", "" );
                List<String> texte;
                try {
                    // The callback presses the dialog's Save button, which keeps the suggested
                    // file.
                    texte = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnGenerateReport" ), dialog: f =>
                        f.Controls.OfType<Button>().Single( b => b.Text == "Save" ).PerformClick() );
                }
                finally {
                    Environment.SetEnvironmentVariable( "PATH", path );
                }
                // The only message is the one saying the report cannot be displayed, because no
                // viewer was found.
                Assert.StartsWith( "The Programm cannot display the report file", Assert.Single( texte ) );

                PdfReader pdf = new PdfReader( File.ReadAllBytes( datei ) );
                Assert.Equal( 2, pdf.NumberOfPages );
                // Decoded as Windows-1252 so the literal strings in the PDF content, written in
                // parentheses, can be searched.
                String[] seiten = Enumerable.Range( 1, 2 ).Select( i => Encoding.GetEncoding( 1252 ).GetString( pdf.GetPageContent( i ) ) ).ToArray();
                Assert.Contains( "(Page 1 of 2)", seiten[0] );
                Assert.Contains( "(Page 2 of 2)", seiten[1] );
                Assert.Contains( "(Station Nord)", seiten[0] );
                Assert.Contains( "(10115 Berlin)", seiten[0] );
                String alle = String.Join( "", seiten );
                foreach( String zeit in new[] { "2024-03-01 13:12:44", "2024-03-06 17:20:45", "2024-03-07 08:00:00", "2024-03-07 08:29:00" } ) {
                    Assert.Contains( "(" + zeit + ")", alle );
                }
                Assert.DoesNotContain( "2024-02-28", alle );
                // 39 matches of "(0001" are expected: the 9 refuels from the device plus the 30
                // added ones.
                Assert.Equal( 39, alle.Split( new[] { "(0001" }, StringSplitOptions.None ).Length - 1 );
            }
        }
    }
}
