using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Die Seiten teilen den Zustand in Program und die Schnittstelle: Tests laufen nacheinander.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Startet einmal für alle Tests der Sammlung "Geraet" den Geräte-Stand-in (stubs/start-device.sh:
    /// socat und stubs/Device mit stubs/Device/device.xml) und beendet ihn am Ende. Port ist die
    /// Schnittstelle, die das Programm öffnet (der Testlauf setzt LD_PRELOAD auf stubs/ptyshim).
    /// </summary>
    public class Geraet : IDisposable
    {
        public static readonly String Wurzel = Path.GetFullPath( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".." ) );
        private readonly String tty = Path.Combine( Path.GetTempPath(), "ttyVARECOTEST" + Process.GetCurrentProcess().Id );
        public readonly String Port;

        public Geraet() {
            ProcessStartInfo psi = new ProcessStartInfo( "sh", "\"" + Path.Combine( Wurzel, "stubs", "start-device.sh" ) + "\" --speed 20" );
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["VARECO_TTY"] = tty;
            using( Process p = Process.Start( psi ) ) {
                Port = p.StandardOutput.ReadLine();
                p.WaitForExit();
            }
            Assert.Equal( tty + "0", Port );
        }

        public void Dispose() {
            foreach( String pid in File.ReadAllLines( tty + ".pids" ) ) {
                try { Process.GetProcessById( int.Parse( pid ) ).Kill(); } catch( Exception ) { }
            }
        }
    }

    [CollectionDefinition( "Geraet" )]
    public class GeraetSammlung : ICollectionFixture<Geraet> { }

    /// <summary>
    /// Hilfen für Tests durch die Fenster: Nachrichten verarbeiten, bis eine Bedingung gilt, und
    /// Meldungsfenster (MessageBox) mitlesen und schließen, statt auf einen Klick zu warten.
    /// </summary>
    public static class Oberflaeche
    {
        public static void Warten( Func<bool> bedingung, int ms = 20000 ) {
            DateTime ende = DateTime.Now.AddMilliseconds( ms );
            while( !bedingung() ) {
                Assert.True( DateTime.Now < ende, "Zeit abgelaufen" );
                Application.DoEvents();
                System.Threading.Thread.Sleep( 20 );
            }
        }

        /// <summary>
        /// Löst den Click des Steuerelements name auf fenster aus, wie ein Mausklick.
        /// </summary>
        public static void Klicken( Control fenster, String name ) {
            Control c = fenster.Controls.Find( name, true ).Single();
            typeof( Control ).GetMethod( "OnClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( c, new object[] { EventArgs.Empty } );
        }

        /// <summary>
        /// Klickt das Steuerelement name auf fenster über die Nachrichtenschleife (Maustaste
        /// drücken und loslassen): eine Ausnahme im Handler geht wie bei einem echten Klick an
        /// Application.ThreadException. Mono: XplatUI.PostMessage ist intern.
        /// </summary>
        public static void Mausklick( Control fenster, String name ) {
            Control c = fenster.Controls.Find( name, true ).Single();
            Type xplat = typeof( Control ).Assembly.GetType( "System.Windows.Forms.XplatUI" );
            Type msg = typeof( Control ).Assembly.GetType( "System.Windows.Forms.Msg" );
            MethodInfo post = xplat.GetMethod( "PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof( IntPtr ), msg, typeof( IntPtr ), typeof( IntPtr ) }, null );
            IntPtr mitte = (IntPtr)( ( c.Height / 2 << 16 ) | c.Width / 2 );
            post.Invoke( null, new object[] { c.Handle, Enum.ToObject( msg, 0x201 ), (IntPtr)1, mitte } );
            post.Invoke( null, new object[] { c.Handle, Enum.ToObject( msg, 0x202 ), IntPtr.Zero, mitte } );
        }

        /// <summary>
        /// Führt aktion aus; jedes Meldungsfenster, das sich dabei öffnet, wird mit seinem Text
        /// festgehalten und mit antwort geschlossen, jeder andere modale Dialog einmal an dialog
        /// gegeben. Gibt die Texte der Meldungen zurück.
        /// </summary>
        public static List<String> Meldungen( Action aktion, DialogResult antwort = DialogResult.OK, Action<Form> dialog = null ) {
            List<String> texte = new List<String>();
            HashSet<Form> gesehen = new HashSet<Form>();
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate {
                foreach( Form f in Application.OpenForms.Cast<Form>().ToList() ) {
                    if( !f.Visible || !f.Modal || !gesehen.Add( f ) ) {
                        continue;
                    }
                    if( f.GetType().Name == "MessageBoxForm" ) {
                        FieldInfo fi = f.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic );
                        texte.Add( (String)fi.GetValue( f ) );
                        f.DialogResult = antwort;
                    }
                    else if( dialog != null ) {
                        dialog( f );
                    }
                }
            };
            t.Start();
            try {
                aktion();
            }
            finally {
                t.Stop();
                t.Dispose();
            }
            return texte;
        }
    }
}
