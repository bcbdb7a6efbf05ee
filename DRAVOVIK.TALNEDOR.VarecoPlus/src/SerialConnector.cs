using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using DRAVOVIK.TALNEDOR.Configuration;

namespace DRAVOVIK.Core
{
    /// <summary>
    /// Eine serielle Verbindung zum Gerät. Der Konstruktor merkt sich nur die Einstellungen;
    /// geöffnet wird der Port mit CreateAndOpenSerialPort. DataReceived enthält alles, was seit dem
    /// letzten Senden angekommen ist, so dass ein weiteres readDataFromSerialPort den Rest einer
    /// unvollständigen Antwort anhängt.
    /// </summary>
    public class SerialConnector : IDisposable
    {
        /// <summary>
        /// Abstand in ms, in dem während des Lesens nach neuen Zeichen gesehen wird.
        /// </summary>
        private const int LESETAKT = 20;
        private const char ETX = '\u0003';

        private readonly ComStructure comStructure;
        private readonly object sperre = new object();
        private readonly StringBuilder empfangen = new StringBuilder();
        private SerialPort port;

        public SerialConnector(ComStructure cs)
        {
            comStructure = cs;
        }

        /// <summary>
        /// Der seit dem letzten SendDataToSerialPort empfangene Text (ASCII).
        /// </summary>
        public string DataReceived
        {
            get
            {
                lock (sperre)
                {
                    return empfangen.ToString();
                }
            }
        }

        /// <summary>
        /// Baut den Port aus der ComStructure und öffnet ihn. Ein Fehler beim Öffnen wird an den
        /// Aufrufer weitergegeben.
        /// </summary>
        public void CreateAndOpenSerialPort()
        {
            lock (sperre)
            {
                schliessen();
                SerialPort sp = new SerialPort(comStructure.PortName, comStructure.BaudRate, comStructure.Parity, comStructure.DataBits, comStructure.StopBits);
                sp.Handshake = comStructure.Handshake;
                sp.Open();
                port = sp;
            }
        }

        /// <summary>
        /// Verwirft alte Zeichen im Puffer und schreibt das Telegramm. Ist der Port geschlossen
        /// (etwa nach Dispose durch einen Dialog, der die Verbindung geliehen hat), wird er neu
        /// geöffnet.
        /// </summary>
        public void SendDataToSerialPort(string frame)
        {
            lock (sperre)
            {
                if (port == null || !port.IsOpen)
                {
                    CreateAndOpenSerialPort();
                }
                port.DiscardInBuffer();
                port.DiscardOutBuffer();
                empfangen.Length = 0;
                port.Write(frame);
            }
        }

        /// <summary>
        /// Wartet bis zu ms Millisekunden auf die Antwort und hängt das Empfangene an
        /// DataReceived an. Sobald ein ETX angekommen ist, ist das Telegramm vollständig und das
        /// Warten endet früher.
        /// </summary>
        public void readDataFromSerialPort(int ms)
        {
            int ende = Environment.TickCount + ms;
            while (true)
            {
                lock (sperre)
                {
                    if (port != null && port.IsOpen && port.BytesToRead > 0)
                    {
                        empfangen.Append(port.ReadExisting());
                    }
                    if (empfangen.ToString().IndexOf(ETX) >= 0)
                    {
                        return;
                    }
                }
                if (Environment.TickCount - ende >= 0)
                {
                    return;
                }
                Thread.Sleep(LESETAKT);
            }
        }

        /// <summary>
        /// Schließt den Port. Darf mehrfach und auch aus dem Finalizer-Thread aufgerufen werden.
        /// </summary>
        public void Dispose()
        {
            lock (sperre)
            {
                schliessen();
            }
        }

        private void schliessen()
        {
            if (port != null)
            {
                try
                {
                    port.Close();
                }
                catch (Exception)
                {
                }
                port = null;
            }
        }
    }
}
