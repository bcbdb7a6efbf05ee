using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Anfragen des CommunicationManager an ein Gerät, das antwortet, wie der Test es vorgibt
    /// (Ablehnungen und Antworten, die der Stand-in nicht gibt).
    /// </summary>
    [Collection( "Geraet" )]
    public class KommunikationTests
    {
        /// <summary>
        /// socat verbindet zwei Pseudo-Terminals; das Programm öffnet Port, am anderen Ende liest
        /// ein Thread jede Anfrage bis zum ETX, merkt sie sich und schreibt das XML, das antwort
        /// für das XML der Anfrage und ihre laufende Nummer (ab 1) liefert, als Telegramm zurück.
        /// </summary>
        private sealed class SkriptGeraet : IDisposable
        {
            public readonly String Port;
            public readonly List<String> Anfragen = new List<String>();
            private readonly Process socat;

            public SkriptGeraet( Func<String, int, String> antwort ) {
                String tty = Path.Combine( Path.GetTempPath(), "ttySKRIPT" + Guid.NewGuid().ToString( "N" ) );
                socat = Process.Start( "socat", "pty,raw,echo=0,link=" + tty + "0 pty,raw,echo=0,link=" + tty + "1" );
                while( !File.Exists( tty + "0" ) || !File.Exists( tty + "1" ) ) {
                    Thread.Sleep( 50 );
                }
                Port = tty + "0";
                FileStream ende = new FileStream( tty + "1", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1 );
                Thread leser = new Thread( () => {
                    StringBuilder anfrage = new StringBuilder();
                    try {
                        for( int b = ende.ReadByte(); b >= 0; b = ende.ReadByte() ) {
                            if( b != 3 ) {
                                anfrage.Append( (char)b );
                                continue;
                            }
                            String xml = anfrage.ToString();
                            anfrage.Length = 0;
                            xml = xml.Substring( xml.IndexOf( "<?xml" ) );
                            xml = xml.Substring( 0, xml.LastIndexOf( '>' ) + 1 );
                            int nummer;
                            lock( Anfragen ) {
                                Anfragen.Add( xml );
                                nummer = Anfragen.Count;
                            }
                            byte[] telegramm = Encoding.ASCII.GetBytes( "\u0002" + antwort( xml, nummer ) + "\u0003" );
                            ende.Write( telegramm, 0, telegramm.Length );
                            ende.Flush();
                        }
                    }
                    catch( IOException ) { }
                } );
                leser.IsBackground = true;
                leser.Start();
                Program.portName = Port;
                Program.sReceiver = "1";
                Program.AttemptCount = 0;
            }

            /// <summary>Die Antwort auf anfrage, mit deren Typ.</summary>
            public static String Antwort( String anfrage, String inhalt ) {
                return Telegramm( Regex.Match( anfrage, "typ=\"([^\"]*)\"" ).Groups[1].Value, inhalt );
            }

            public static String Telegramm( String typ, String inhalt ) {
                return "<?xml version=\"1.0\"?><header id=\"7\" v=\"1\"><response typ=\"" + typ + "\">" + inhalt + "</response></header>";
            }

            public void Dispose() {
                try { socat.Kill(); } catch( Exception ) { }
            }
        }

        private static String Abgelehnt() {
            return SkriptGeraet.Telegramm( "not_acknowledge", "<result>busy</result>" );
        }

        [Fact]
        public void EineWiederholungNachDerAblehnungGibtIhrErgebnisZurueck() {
            // Einmal abgelehnt, dann gestartet: ein zweiter Versuch, und er zählt.
            using( SkriptGeraet g = new SkriptGeraet( ( anfrage, n ) => n == 1 ? Abgelehnt() : SkriptGeraet.Antwort( anfrage, "<result>started</result>" ) ) ) {
                Assert.True( new CommunicationManager().sendStartDryMeasureRequest( "a", "2850", "60" ) );
                Assert.Equal( 2, g.Anfragen.Count );
            }
            // Ein Rücksetzen, das das Gerät jedes Mal ablehnt, ist fehlgeschlagen.
            using( SkriptGeraet g = new SkriptGeraet( ( anfrage, n ) => Abgelehnt() ) ) {
                Assert.False( new CommunicationManager().sendResetSystemErrorsRequest( "a" ) );
            }
        }

        [Fact]
        public void SystemfehlerKommenAusDenElementenDerAntwort() {
            using( SkriptGeraet g = new SkriptGeraet( ( anfrage, n ) => SkriptGeraet.Antwort( anfrage, "<req_order>1</req_order><side_a>0</side_a><side_b>4</side_b>" ) ) ) {
                SortedDictionary<String, String> fehler = new CommunicationManager().sendGetSystemErrorsRequest( 1 );
                Assert.Equal( new[] { "req_order=1", "side_a=0", "side_b=4" }, fehler.Select( kv => kv.Key + "=" + kv.Value ) );
            }
        }

        [Fact]
        public void AnmeldungSendetSonderzeichenAlsTextUndEndetBeiNichtAngemeldet() {
            // Ein Gerät, das die Anfrage als XML liest: & und < im Passwort kommen als Text an.
            using( SkriptGeraet g = new SkriptGeraet( ( anfrage, n ) => {
                String passwort = null;
                try {
                    XmlDocument d = new XmlDocument();
                    d.LoadXml( anfrage );
                    passwort = d.SelectSingleNode( "/header/request/password" ).InnerText;
                }
                catch( XmlException ) { }
                return passwort == "P&ss<1" ? SkriptGeraet.Antwort( anfrage, "<result>successful</result>" ) : Abgelehnt();
            } ) ) {
                Assert.Equal( 0, new CommunicationManager().sendAccessRequest( "admin", "P&ss<1", 1 ) );
            }
            // Antwortet das Gerät auf die Anmeldung selbst mit "nicht angemeldet", ist das ihr
            // Ergebnis; sie meldet sich nicht erneut an.
            using( SkriptGeraet g = new SkriptGeraet( ( anfrage, n ) => SkriptGeraet.Antwort( anfrage, "<result>" + ( n < 4 ? "denied, not logged in" : "successful" ) + "</result>" ) ) ) {
                int ergebnis = -2;
                Oberflaeche.Meldungen( () => ergebnis = new CommunicationManager().sendAccessRequest( "admin", "admin", 1 ) );
                Assert.Equal( 3, ergebnis );
                Assert.Single( g.Anfragen );
            }
        }
    }
}
