/*
 * Checks the input rules of DRAVOVIKTextBox by typing single characters through Feld.Tippe and
 * asserting which are accepted and what text results.
 */
using System.Windows.Forms;
using DRAVOVIK.Controls.Texte;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Die Eingaberegel des DRAVOVIKTextBox, eingestellt wie in den Formularen.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Tippt ein Zeichen wie die Tastatur: erst KeyPress, dann, wenn nicht verworfen, in den Text.
        /// </summary>
        private class Feld : DRAVOVIKTextBox
        {
            /// <summary>
            /// Raises KeyPress directly; only when no handler set Handled is the character inserted
            /// at the caret, so the result says whether the rule accepted it.
            /// </summary>
            public bool Tippe( char c )
            {
                KeyPressEventArgs e = new KeyPressEventArgs( c );
                OnKeyPress( e );
                if( !e.Handled ) SelectedText = c.ToString();
                return !e.Handled;
            }
        }

        [Fact]
        public void PositiveGanzeZahlen_NehmenNurZiffern()
        {
            using( Feld feld = new Feld() ) {
                // Comma is the decimal sign, yet Integer_positiv still refuses ',' along with '-'
                // and letters.
                feld.DezimalZeichen = DezimalZeichenStates.Komma;
                feld.Validation = ValidationStates.Integer_positiv;
                Assert.True( feld.Tippe( '4' ) );
                Assert.False( feld.Tippe( 'a' ) );
                Assert.False( feld.Tippe( '-' ) );
                Assert.False( feld.Tippe( ',' ) );
                Assert.True( feld.Tippe( '2' ) );
                Assert.Equal( "42", feld.Text );
            }
        }

        [Fact]
        public void Dezimalzahlen_NehmenNurDasEingestellteZeichenEinmal()
        {
            using( Feld feld = new Feld() ) {
                feld.DezimalZeichen = DezimalZeichenStates.Punkt;
                feld.Validation = ValidationStates.Zahl;
                // With Zahl and Punkt, a leading minus is accepted, the comma refused, and the dot
                // taken once: the second '.' after "-1." is rejected, leaving "-1.5".
                Assert.True( feld.Tippe( '-' ) );
                Assert.True( feld.Tippe( '1' ) );
                Assert.False( feld.Tippe( ',' ) );
                Assert.True( feld.Tippe( '.' ) );
                Assert.False( feld.Tippe( '.' ) );
                Assert.True( feld.Tippe( '5' ) );
                Assert.Equal( "-1.5", feld.Text );
            }
        }
    }
}
