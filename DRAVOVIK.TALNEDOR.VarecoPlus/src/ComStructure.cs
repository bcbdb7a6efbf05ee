using System.IO.Ports;

namespace DRAVOVIK.TALNEDOR.Configuration
{
    /// <summary>
    /// Einstellungen einer seriellen Schnittstelle, aus denen der SerialConnector den Port baut.
    /// </summary>
    public class ComStructure
    {
        public string PortName = "";
        public int BaudRate = 9600;
        public Parity Parity = Parity.None;
        public int DataBits = 8;
        public StopBits StopBits = StopBits.One;
        public Handshake Handshake = Handshake.None;
    }
}
