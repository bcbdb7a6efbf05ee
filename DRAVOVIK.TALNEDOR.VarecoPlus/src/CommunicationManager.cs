/*
 * Exchanges XML request telegrams with a device over a serial link. Each send method builds its
 * request. getFormatedRequest frames it with addressing, CRC and STX/ETX, and serialConnector
 * sends it and reads the reply. getResponse cuts the XML out, getTelegrammID derives the next
 * telegram id and getError decides whether the reply failed. Replies become Hashtables, a list or
 * sorted dictionaries, and the set methods read the same keys back when writing. State is shared
 * through Program: TelegrammID is rewritten after each reply, VersionID (stored by
 * sendAccessRequest) gates which fields are sent and read, and AttemptCount limits the recursive
 * resends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using DRAVOVIK.Core;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using DRAVOVIK.TALNEDOR.Configuration;
using DRAVOVIK.TALNEDOR.Structure;
using System.Drawing;


namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public class CommunicationManager
    {
        /// <summary>
        /// Default wait value for a reply. Most requests pass it to
        /// serialConnector.readDataFromSerialPort after sending, and again on each re-read of a
        /// reply that would not parse. Requests that expect longer replies pass 1000, 1200 or 1500
        /// instead, so changing this value only affects the short requests.
        /// </summary>
        private const int SLEEP = 500;

         /// <summary>
         /// Result codes returned by sendAccessRequest, mapped from the exact text of the reply's
         /// result element. A reply that fails, or that carries any other result text, yields -1
         /// instead. getError treats every value other than 0 as a failed re-login and passes it on
         /// to Program.AnalyseAccessError.
         /// </summary>
         static internal int SUCCESSFUL = 0;
         static internal int DENIED_USER = 1;
         static internal int DENIED_PWD = 2;
         static internal int DENIED_NOTLOGGEDIN = 3;


        /// <summary>
        /// Serial settings are read once from Program in the constructor and handed to
        /// serialConnector. A later change to Program's port fields does not reach this object.
        /// </summary>
        private ComStructure comStructure;
        private SerialPort comPort = new SerialPort();
        private string dataToRecieve = string.Empty;
        private Color[] MessageColor = { Color.Blue, Color.Green, Color.Black, Color.Orange, Color.Red };
        private int _baudRate = Program.BaudRate;
        private string _portName = string.Empty;
        /// <summary>
        /// Carries all traffic of the request methods. Each one sends with SendDataToSerialPort,
        /// waits with readDataFromSerialPort and then takes the raw reply text from DataReceived,
        /// which the re-read loops fetch again without resending.
        /// </summary>
        internal SerialConnector serialConnector;
        /// <summary>
        /// Last telegram id computed from a reply. getTelegrammID keeps it as a fallback for
        /// replies whose id attribute cannot be converted to a number.
        /// </summary>
        private long iLastTelegrammID = 0;
        /// <summary>
        /// Builds the connector from Program's serial port name, baud rate, parity, data bits and
        /// stop bits, with handshaking turned off.
        /// </summary>
        public CommunicationManager()
        {
            comStructure = new ComStructure();
            comStructure.PortName = Program.portName;
            comStructure.BaudRate = Program.BaudRate;
            comStructure.Parity = Program.Parit;
            comStructure.DataBits = Program.DataBits;
            comStructure.StopBits = Program.StopBit;
            comStructure.Handshake = Handshake.None;
            serialConnector = new SerialConnector(comStructure);
        }
        //Buffer löschen
        private void cleanBuffers()
        {
            if ((comPort != null) && (comPort.IsOpen))
            {
                comPort.DiscardInBuffer();
                comPort.DiscardOutBuffer();
            }
        }


        //Auf Tankstelle Daten abfragen
        private string getResponse()
        {
            string xResp = "";
            string xResp1 = "";
            int i = 0;
            do
            {
                i++;
                Thread.Sleep(SLEEP);
                xResp1 = comPort.ReadExisting();
            } while (xResp1.Equals("") && i < 5);
            if (xResp1.Trim().Length > 0 && xResp1.IndexOf("<?xml") > 0)
            {
                xResp = xResp1.Substring(xResp1.LastIndexOf("<?xml"));
                if (xResp.LastIndexOf("</header>") > 0)
                {
                    xResp = xResp.Substring(0, (xResp.LastIndexOf("</header>") + 9));
                }
                else
                {
                    xResp = xResp.Substring(0, (xResp.LastIndexOf(">") + 1));
                }
            }

            return xResp;
        }

        /// <summary>
        /// Cuts the XML document out of a raw reply, from the last "&lt;?xml" to the last "&gt;",
        /// so framing characters before and after it are dropped. It then replaces "&lt; " with
        /// "&gt;", removes NUL characters and turns "?ersion=" into "version=". The cut only
        /// happens when "&lt;?xml" is found past position 0. An empty reply, a reply without a
        /// prolog, or one that already starts with the prolog is returned unchanged. Example: a
        /// reply of STX, addressing, then "&lt;?xml version=\"1.0\"?&gt;&lt;header
        /// id=\"8\"&gt;…&lt;/header&gt;" and trailing characters without a "&gt;" becomes just the
        /// part from "&lt;?xml" to "&lt;/header&gt;".
        /// </summary>
        private string getResponse(string resp)
        {
            if (resp.Trim().Length > 0 && resp.IndexOf("<?xml") > 0)
            {
                resp = resp.Substring(resp.LastIndexOf("<?xml"));
                resp = resp.Substring(0, (resp.LastIndexOf(">") + 1));
                resp = resp.Replace("< ", ">");
                resp = resp.Replace("\0", "");
                resp = resp.Replace("?ersion=", "version=");
            }
            return resp;
        }

        /// <summary>
        /// Frames an XML request for the wire in this order: STX (code 2),
        /// Program.sProtokollVersion, Program.sReceiver left-padded with '0' to two characters,
        /// Program.sSender, the request, four CRC characters and ETX (code 3). CRC.CRC_Check
        /// computes the CRC over the ASCII bytes of everything between STX and the CRC, and ASCII
        /// encoding turns any non-ASCII character into '?'. For example, a receiver of "7" is sent
        /// as "07", while "12" stays as it is. CRC_Check must return at least four bytes, and each
        /// byte value becomes one character with the same code.
        /// </summary>
        private string getFormatedRequest(string sReq)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] bCRC = CRC.CRC_Check(asciiEncoding.GetBytes(Program.sProtokollVersion + Program.sReceiver.PadLeft(2, '0') + Program.sSender + sReq));
            string sMessage = (char.ConvertFromUtf32(2) + Program.sProtokollVersion + Program.sReceiver.PadLeft(2, '0') + Program.sSender + sReq + char.ConvertFromUtf32((int)bCRC[0]) + char.ConvertFromUtf32((int)bCRC[1]) + char.ConvertFromUtf32((int)bCRC[2]) + char.ConvertFromUtf32((int)bCRC[3]) + char.ConvertFromUtf32(3));
            return sMessage;
        }

        //Access(login) Request abschicken
        public int sendAccessRequest(string userName, string password, int iVersion)
        {
            // Logs the device in and returns SUCCESSFUL, DENIED_USER, DENIED_PWD or
            // DENIED_NOTLOGGEDIN from the reply's result. It returns -1 when no usable reply
            // arrives or the result text is unknown. It also resets Program.TelegrammID from the
            // reply and stores the capped version in Program.VersionID, which every later request
            // writes into its header. getError calls this method again with the stored user and
            // password when another request's reply reports "denied, not logged in".
            int iError = -1;
            // User and password travel as XML text, so characters such as & and < are escaped.
            userName = System.Security.SecurityElement.Escape(userName);
            password = System.Security.SecurityElement.Escape(password);
            //aus irgendwelchen Gründen wollte das Programm nicht mit höheren Protokollversionsnummern
            if (iVersion > Program.MaxVersionID)
            {
                // Example: with Program.MaxVersionID at 12, a requested version 14 becomes 12. The
                // capped value, not the requested one, ends up in Program.VersionID and decides
                // which fields later requests send and read.
                iVersion = Program.MaxVersionID;
            }

            // The login header always carries v="1", whatever version was requested, and its id is
            // the current Program.TelegrammID. The user name is trimmed and the password is sent
            // as given. Both were escaped above, so the request stays well-formed XML.
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"1\"><request typ=\"access\"><user>" + userName.Trim() + "</user><password>" + password + "</password></request></header>";
            string resp = "";
            sReq = getFormatedRequest(sReq);
            try
            {
                int i = 0;
                // First attempt: send, wait SLEEP, and take the raw reply before cutting it down
                // to its XML.
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                //nix empfangen
                resp = getResponse(resp);

                // While the cut-down reply is still empty, up to four more attempts follow. Each
                // comes after a 2000 ms pause, with Program.TelegrammID raised by one and the
                // request rebuilt around the new id. Worst case: five sends and 8 s of pauses
                // before an empty reply goes on to the checks below.
                for (i = 0; (resp.Equals("") && i < 4); i++)
                {
                    Thread.Sleep(2000);
                    Program.TelegrammID++;
                    sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"1\"><request typ=\"access\"><user>" + userName.Trim() + "</user><password>" + password + "</password></request></header>";

                    sReq = getFormatedRequest(sReq);

                    serialConnector.SendDataToSerialPort(sReq);
                    serialConnector.readDataFromSerialPort(SLEEP);
                    resp = getResponse(serialConnector.DataReceived);
                }
                //falsche Antwort empfangen
                if (resp.Equals("\0"))
                {
                    // A reply that is exactly one NUL character passes getResponse untouched,
                    // because no "<?xml" is found in it. Such a reply raises the id, is logged
                    // with the password replaced by ***, and ends the login with -1. An empty
                    // reply does not stop here: getTelegrammID turns it into id 1 and getError
                    // reports it as failed.
                    Program.TelegrammID++;
                    Program.writeLog("Request: " + sReq.Replace("<password>" + password + "</password>", "<password>***</password>") + "\r\nRespones: " + resp, true);
                    return iError;
                }

                // Program.VersionID is set before the reply is checked. Even a refused login
                // therefore leaves the capped version in place for later requests.
                Program.TelegrammID = getTelegrammID(resp);
                Program.VersionID = iVersion;
                
                // Passing "access" keeps getError from starting another login for this reply. For
                // a well-formed reply whose typ is access, getError returns false whatever the
                // result says, so denials reach the mapping below. Only empty, malformed or
                // not_acknowledge replies are caught here.
                bool bErr = getError(resp, "access");
                //falsche Antwort empfangen
                if (bErr)
                {
                    // The request is logged with the password masked before the login gives up
                    // with -1.
                    Program.writeLog(Environment.NewLine + "Request:" + sReq.Replace("<password>" + password + "</password>", "<password>***</password>") + Environment.NewLine + "Respones:" + resp, true);
                    return iError;
                }
                XmlDocument xmlResponse = new XmlDocument();

                i = 0;

                // Parse loop shared by most request methods. It makes up to six LoadXml attempts.
                // After each failure the port is read again without resending, the new text is cut
                // down and the telegram id is taken from it. If all six fail, xmlResponse has no
                // document element, so the SelectNodes call below throws and the general catch
                // logs it.
                int bResponseAccepted = 0;
                do
                {
                    try
                    {
                        i++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && i < 6);

                // Each response element directly under the header root is examined. With no
                // response element at all the result stays -1.
                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    // Only these four exact texts are mapped. If several response elements exist,
                    // the last one with a known text decides. A response without a result child
                    // throws here, and the method then returns the logged -1.
                    string sAccess = item.SelectSingleNode("result").InnerText;
                    if (sAccess.Equals("successful"))
                        iError = SUCCESSFUL;
                    else if (sAccess.Equals("denied, unknown user"))
                        iError = DENIED_USER;
                    else if (sAccess.Equals("denied, wrong password"))
                        iError = DENIED_PWD;
                    else if (sAccess.Equals("denied, not logged in"))
                        iError = DENIED_NOTLOGGEDIN;
                }
            }
            catch (System.IO.IOException ex)
            {
                // An IOException from the port is logged with the password masked. When
                // Program.isComPort() returns false, the device is also marked as disconnected
                // through Program.bDeviceConnected. Other exceptions are only logged. In both
                // cases the method returns whatever iError had reached.
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq.Replace("<password>" + password + "</password>", "<password>***</password>") + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq.Replace("<password>" + password + "</password>", "<password>***</password>") + Environment.NewLine + "Respones:" + resp, true);
            }
            return iError;
        }

        //State-Request
        public Hashtable sendStateRequest()
        {
            // Requests the device state and returns it as a flat table of key to text. The table
            // is empty when the reply is refused, and partly filled when parsing stops on an
            // exception. Only a pass through all response children sets Program.bDeviceConnected
            // to true.
            Hashtable hState = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"state\"/></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                // Unlike most request methods, this one does not resend on error. A failed reply
                // simply returns the empty table.
                bool bErr = getError(resp, "state");

                //falsche Antwort empfangen
                if (bErr)
                {
                    return hState;
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);

                // Flattening shared by the state, settings-2, error-state, measure-value,
                // refuel-log-state and access-log readers. Each child of a response becomes a key
                // of its name, with "_" and its first attribute's value appended when it has
                // attributes. A child whose first child is an element adds one entry per
                // grandchild, keyed key_grandchild. Otherwise its first child's text is the value.
                // Example: <side id="a"><flow>3</flow></side> gives "side_a_flow" = "3", and
                // <mode>1</mode> gives "mode" = "1".
                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");
                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (xItem.Attributes.Count > 0)
                        {
                            sKey = sKey + "_" + xItem.Attributes.Item(0).Value;
                        }
                        if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                        {
                            string sKey2 = sKey;
                            foreach (XmlNode xItem2 in xItem.ChildNodes)
                            {
                                sKey2 = sKey + "_" + xItem2.Name;
                                // Hashtable.Add throws on a repeated key. A child with no content
                                // at all throws in the else branch, because ChildNodes.Item(0) is
                                // null. Both cases end in the general catch, and the entries added
                                // so far are returned.
                                hState.Add(sKey2, xItem2.InnerText);
                            }
                        }
                        else
                        {
                            hState.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }

                    }
                }
                // Only a fully parsed state reply marks the device as connected. Elsewhere in this
                // class the flag is only ever cleared, in the IOException handlers.
                Program.bDeviceConnected = true;
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }

            return hState;
        }

        //Sides-Request
        public List<string> sendStateRequestSides()
        {
            // Sends the same state request but returns only the ids of the sides: the first
            // attribute value of every direct response child named side, in document order.
            List<string> lSides = new List<string>();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"state\"/></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                bool bErr = getError(resp, "state");
                // Retry rule used by most request methods. While Program.AttemptCount is below 4,
                // a failed reply raises it, and the whole method runs again recursively with a new
                // request built from the updated telegram id. Starting from 0, that allows four
                // resends, five sends in total. This class only raises the counter and never
                // lowers it, so the budget left depends on when the rest of the program resets it.
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendStateRequestSides();
                }

                //falsche Antwort empfangen
                if (bErr)
                {
                    // Resends are used up, so the empty list is returned.
                    return lSides;
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);

                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");
                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        // Example: children <side id="a"> and <side id="b"> give the list a, b. A
                        // side without attributes, and every element with another name, is
                        // skipped.
                        if (sKey.Equals("side") && xItem.Attributes.Count > 0)
                        {
                            lSides.Add(xItem.Attributes.Item(0).Value);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }

            return lSides;
        }

        //GetSettings1-Request
        public Hashtable sendGetSettings1Request()
        {
            // Reads settings block 1 into a table whose keys are the names sendSetSettings1Request
            // reads back, so a table returned here can be edited and sent again. Which keys exist
            // depends on Program.VersionID. This reader does not call getError and has no resend.
            // resp1 keeps the raw reply so that the log shows the text before it was cut down.
            Hashtable hState = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_settings_1\"/></header>";
            string resp = "";
            string resp1 = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                // Settings replies are longer, so the wait is 1200 instead of SLEEP, both here and
                // on every re-read below.
                serialConnector.readDataFromSerialPort(1200);
                resp1 = serialConnector.DataReceived;
                resp = getResponse(resp1);

                Program.TelegrammID = getTelegrammID(resp);

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(1200);
                        resp1 = serialConnector.DataReceived;
                        resp = getResponse(resp1);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);

                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    // All fields are first read into a settings1 object and only then copied into
                    // the table. A missing element therefore throws before anything is added, and
                    // the table stays empty. Each SelectSingleNode name matches only a direct
                    // child of response. A name absent from the reply returns null, and the
                    // following InnerText throws.
                    settings1 idSettings = new settings1();

                    idSettings.zs_nbr_a = item.SelectSingleNode("zs_nbr_a").InnerText;
                    idSettings.zs_nbr_b = item.SelectSingleNode("zs_nbr_b").InnerText;
                    idSettings.zv_logic = item.SelectSingleNode("zv_logic").InnerText;
                    idSettings.err_up_limit = item.SelectSingleNode("err_up_limit").InnerText;
                    idSettings.err_low_limit = item.SelectSingleNode("err_low_limit").InnerText;
                    idSettings.err_off_time = item.SelectSingleNode("err_off_time").InnerText;
                    idSettings.refuel_timeout = item.SelectSingleNode("refuel_timeout").InnerText;
                    idSettings.min_pet_flow = item.SelectSingleNode("min_pet_flow").InnerText;
                    idSettings.min_duration = item.SelectSingleNode("min_duration").InnerText;
                    idSettings.max_err_count = item.SelectSingleNode("max_err_count").InnerText;
                    idSettings.valve_frequ = item.SelectSingleNode("valve_frequ").InnerText;
                    idSettings.cont_typ = item.SelectSingleNode("cont_typ").InnerText;
                    idSettings.valve_typ = item.SelectSingleNode("valve_typ").InnerText;
                    // The same version gates apply when writing: pump_typ above 1, over_corr_fac
                    // above 3, gas_drv_typ above 7 and pet_pulse_mode above 11. The per-side
                    // blocks grow in four steps, above 5, 6, 9 and 10. Example: with VersionID 8,
                    // pump_typ, over_corr_fac and gas_drv_typ are read, and each side gives mf_k,
                    // fc_k and temp_mon.
                    if (Program.VersionID > 1)
                    {
                        idSettings.pump_typ = item.SelectSingleNode("pump_typ").InnerText;
                    }
                    idSettings.overrun_time = item.SelectSingleNode("overrun_time").InnerText;
                    idSettings.pump_nbr = item.SelectSingleNode("pump_nbr").InnerText;
                    idSettings.k_factor_ref = item.SelectSingleNode("k_factor_ref").InnerText;
                    if (Program.VersionID > 3)
                    {
                        idSettings.over_corr_fac = item.SelectSingleNode("over_corr_fac").InnerText;
                    }
                    idSettings.country_code = item.SelectSingleNode("country_code").InnerText;
                    idSettings.voltage_imp = item.SelectSingleNode("voltage_imp").InnerText;
                    idSettings.voltage_vfs = item.SelectSingleNode("voltage_vfs").InnerText;
                    // pulse_valency is read by position. Its first child is the reference value,
                    // and its second holds side a then side b, each with petrol first and gas
                    // second. The reply must keep this order for each value to land under its key.
                    idSettings.pulse_valency_ref = item.SelectSingleNode("pulse_valency").FirstChild.InnerText;
                    idSettings.pulse_valency_a_petrol = item.SelectSingleNode("pulse_valency").ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(0).InnerText;
                    idSettings.pulse_valency_a_gas = item.SelectSingleNode("pulse_valency").ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(1).InnerText;
                    idSettings.pulse_valency_b_petrol = item.SelectSingleNode("pulse_valency").ChildNodes.Item(1).ChildNodes.Item(1).ChildNodes.Item(0).InnerText;
                    idSettings.pulse_valency_b_gas = item.SelectSingleNode("pulse_valency").ChildNodes.Item(1).ChildNodes.Item(1).ChildNodes.Item(1).InnerText;
                    if (Program.VersionID > 11)
                    {
                        idSettings.ppm_mode = item.SelectSingleNode("pet_pulse_mode").ChildNodes.Item(0).InnerText;
                        idSettings.ppm_max_packet_length = item.SelectSingleNode("pet_pulse_mode").ChildNodes.Item(1).InnerText;
                    }
                    if (Program.VersionID > 10)
                    {
                        // SelectSingleNode("side") finds only a direct child of response, so the
                        // side nested inside pulse_valency is not matched. Its first attribute
                        // must be "a" for side a's values to be read. Side b is taken as the very
                        // next sibling and checked for "b". Children are read by position: above
                        // version 10 in the order mf_k, mf_k_dry, fc_k, temp_mon, k_fac_cali.
                        if (item.SelectSingleNode("side").Attributes.Item(0).InnerText == "a")
                        {
                            idSettings.mf_a_k = item.SelectSingleNode("side").ChildNodes.Item(0).InnerText;
                            idSettings.mf_a_k_dry = item.SelectSingleNode("side").ChildNodes.Item(1).InnerText;
                            idSettings.fc_a_k = item.SelectSingleNode("side").ChildNodes.Item(2).InnerText;
                            idSettings.temp_mon_a = item.SelectSingleNode("side").ChildNodes.Item(3).InnerText;
                            idSettings.k_fac_cali_a = item.SelectSingleNode("side").ChildNodes.Item(4).InnerText;
                        }
                        // NextSibling is null when side a is the last child of response. The
                        // attribute access then throws, and since nothing has been added yet, the
                        // table comes back empty.
                        XmlNode sideB = item.SelectSingleNode("side").NextSibling;
                        if (sideB.Attributes.Item(0).InnerText == "b")
                        {
                            idSettings.mf_b_k = sideB.ChildNodes.Item(0).InnerText;
                            idSettings.mf_b_k_dry = sideB.ChildNodes.Item(1).InnerText;
                            idSettings.fc_b_k = sideB.ChildNodes.Item(2).InnerText;
                            idSettings.temp_mon_b = sideB.ChildNodes.Item(3).InnerText;
                            idSettings.k_fac_cali_b = sideB.ChildNodes.Item(4).InnerText;
                        }
                    }
                    else if (Program.VersionID > 9)
                    {
                        // Version 10 reads four values per side, the same order as above without
                        // mf_k_dry.
                        if (item.SelectSingleNode("side").Attributes.Item(0).InnerText == "a")
                        {
                            idSettings.mf_a_k = item.SelectSingleNode("side").ChildNodes.Item(0).InnerText;
                            idSettings.fc_a_k = item.SelectSingleNode("side").ChildNodes.Item(1).InnerText;
                            idSettings.temp_mon_a = item.SelectSingleNode("side").ChildNodes.Item(2).InnerText;
                            idSettings.k_fac_cali_a = item.SelectSingleNode("side").ChildNodes.Item(3).InnerText;
                        }
                        XmlNode sideB = item.SelectSingleNode("side").NextSibling;
                        if (sideB.Attributes.Item(0).InnerText == "b")
                        {
                            idSettings.mf_b_k = sideB.ChildNodes.Item(0).InnerText;
                            idSettings.fc_b_k = sideB.ChildNodes.Item(1).InnerText;
                            idSettings.temp_mon_b = sideB.ChildNodes.Item(2).InnerText;
                            idSettings.k_fac_cali_b = sideB.ChildNodes.Item(3).InnerText;
                        }
                    }
                    else if (Program.VersionID > 6)
                    {
                        // Versions 7 to 9 read mf_k, fc_k and temp_mon per side.
                        if (item.SelectSingleNode("side").Attributes.Item(0).InnerText == "a")
                        {
                            idSettings.mf_a_k = item.SelectSingleNode("side").ChildNodes.Item(0).InnerText;
                            idSettings.fc_a_k = item.SelectSingleNode("side").ChildNodes.Item(1).InnerText;
                            idSettings.temp_mon_a = item.SelectSingleNode("side").ChildNodes.Item(2).InnerText;
                        }
                        XmlNode sideB = item.SelectSingleNode("side").NextSibling;
                        if (sideB.Attributes.Item(0).InnerText == "b")
                        {
                            idSettings.mf_b_k = sideB.ChildNodes.Item(0).InnerText;
                            idSettings.fc_b_k = sideB.ChildNodes.Item(1).InnerText;
                            idSettings.temp_mon_b = sideB.ChildNodes.Item(2).InnerText;
                        }
                    }
                    else if (Program.VersionID > 5)
                    {
                        // Version 6 reads only mf_k and fc_k per side. Version 5 and below read no
                        // per-side block at all.
                        if (item.SelectSingleNode("side").Attributes.Item(0).InnerText == "a")
                        {
                            idSettings.mf_a_k = item.SelectSingleNode("side").ChildNodes.Item(0).InnerText;
                            idSettings.fc_a_k = item.SelectSingleNode("side").ChildNodes.Item(1).InnerText;
                        }
                        XmlNode sideB = item.SelectSingleNode("side").NextSibling;
                        if (sideB.Attributes.Item(0).InnerText == "b")
                        {
                            idSettings.mf_b_k = sideB.ChildNodes.Item(0).InnerText;
                            idSettings.fc_b_k = sideB.ChildNodes.Item(1).InnerText;
                        }
                    }
                    if (Program.VersionID > 7)
                    {
                        idSettings.gas_drv_typ = item.SelectSingleNode("gas_drv_typ").InnerText;
                    }
                    // Keys are written in the names the set request looks up. hState is created
                    // once, outside the loop, so a second response element would repeat these keys
                    // and throw on Add.
                    hState.Add("zs_nbr_a", idSettings.zs_nbr_a);
                    hState.Add("zs_nbr_b", idSettings.zs_nbr_b);
                    hState.Add("zv_logic", idSettings.zv_logic);
                    hState.Add("err_up_limit", idSettings.err_up_limit);
                    hState.Add("err_low_limit", idSettings.err_low_limit);
                    hState.Add("err_off_time", idSettings.err_off_time);
                    hState.Add("refuel_timeout", idSettings.refuel_timeout);
                    hState.Add("min_pet_flow", idSettings.min_pet_flow);
                    hState.Add("min_duration", idSettings.min_duration);
                    hState.Add("max_err_count", idSettings.max_err_count);
                    if (Program.VersionID > 11)
                    {
                        // The pet_pulse_mode keys follow the element_child pattern of the
                        // flattening readers, so they match the keys sendSetSettings1Request
                        // reads.
                        hState.Add("pet_pulse_mode_mode", idSettings.ppm_mode);
                        hState.Add("pet_pulse_mode_max_packet_length", idSettings.ppm_max_packet_length);
                    }
                    if (Program.VersionID > 10)
                    {
                        // Version 11 and above also add mf_a_k_dry and mf_b_k_dry. The lower
                        // branches leave out exactly the fields their versions do not read.
                        hState.Add("mf_a_k", idSettings.mf_a_k);
                        hState.Add("mf_a_k_dry", idSettings.mf_a_k_dry);
                        hState.Add("fc_a_k", idSettings.fc_a_k);
                        hState.Add("mf_b_k", idSettings.mf_b_k);
                        hState.Add("mf_b_k_dry", idSettings.mf_b_k_dry);
                        hState.Add("fc_b_k", idSettings.fc_b_k);
                        hState.Add("temp_mon_a", idSettings.temp_mon_a);
                        hState.Add("temp_mon_b", idSettings.temp_mon_b);
                        hState.Add("k_fac_cali_a", idSettings.k_fac_cali_a);
                        hState.Add("k_fac_cali_b", idSettings.k_fac_cali_b);
                    }
                    else if (Program.VersionID > 9)
                    {
                        hState.Add("mf_a_k", idSettings.mf_a_k);
                        hState.Add("fc_a_k", idSettings.fc_a_k);
                        hState.Add("mf_b_k", idSettings.mf_b_k);
                        hState.Add("fc_b_k", idSettings.fc_b_k);
                        hState.Add("temp_mon_a", idSettings.temp_mon_a);
                        hState.Add("temp_mon_b", idSettings.temp_mon_b);
                        hState.Add("k_fac_cali_a", idSettings.k_fac_cali_a);
                        hState.Add("k_fac_cali_b", idSettings.k_fac_cali_b);
                    }
                    else if (Program.VersionID > 6)
                    {
                        hState.Add("mf_a_k", idSettings.mf_a_k);
                        hState.Add("fc_a_k", idSettings.fc_a_k);
                        hState.Add("mf_b_k", idSettings.mf_b_k);
                        hState.Add("fc_b_k", idSettings.fc_b_k);
                        hState.Add("temp_mon_a", idSettings.temp_mon_a);
                        hState.Add("temp_mon_b", idSettings.temp_mon_b);
                    }
                    else if (Program.VersionID > 5)
                    {
                        hState.Add("mf_a_k", idSettings.mf_a_k);
                        hState.Add("fc_a_k", idSettings.fc_a_k);
                        hState.Add("mf_b_k", idSettings.mf_b_k);
                        hState.Add("fc_b_k", idSettings.fc_b_k);
                    }
                    hState.Add("valve_frequ", idSettings.valve_frequ);
                    hState.Add("cont_typ", idSettings.cont_typ);
                    hState.Add("valve_typ", idSettings.valve_typ);
                    if (Program.VersionID > 1)
                    {
                        hState.Add("pump_typ", idSettings.pump_typ);
                    }
                    hState.Add("overrun_time", idSettings.overrun_time);
                    hState.Add("pump_nbr", idSettings.pump_nbr);
                    hState.Add("k_factor_ref", idSettings.k_factor_ref);
                    if (Program.VersionID > 3)
                    {
                        hState.Add("over_corr_fac", idSettings.over_corr_fac);
                    }
                    if (Program.VersionID > 7)
                    {
                        hState.Add("gas_drv_typ", idSettings.gas_drv_typ);
                    }
                    hState.Add("country_code", idSettings.country_code);
                    hState.Add("voltage_imp", idSettings.voltage_imp);
                    hState.Add("voltage_vfs", idSettings.voltage_vfs);
                    hState.Add("pulse_valency_ref", idSettings.pulse_valency_ref);
                    hState.Add("pulse_valency_side_a_petrol", idSettings.pulse_valency_a_petrol);
                    hState.Add("pulse_valency_side_a_gas", idSettings.pulse_valency_a_gas);
                    hState.Add("pulse_valency_side_b_petrol", idSettings.pulse_valency_b_petrol);
                    hState.Add("pulse_valency_side_b_gas", idSettings.pulse_valency_b_gas);
                }
            }
            catch (System.Xml.XmlException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp1, true);
            }
            catch (System.Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp1, true);
            }
            
            // Empty on any failure before the copy step, complete otherwise.
            return hState;
        }
        
        //GetSettings2-Request
        public Hashtable sendGetSettings2Request()
        {
            // Reads settings block 2 with the shared flattening and a wait of 1000. Like the
            // settings-1 reader, it does not call getError and does not resend.
            Hashtable hState = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_settings_2\"/></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(1000);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (xItem.Attributes.Count > 0)
                        {
                            sKey = sKey + "_" + xItem.Attributes.Item(0).Value;
                        }
                        if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                        {
                            string sKey2 = sKey;
                            foreach (XmlNode xItem2 in xItem.ChildNodes)
                            {
                                sKey2 = sKey + "_" + xItem2.Name;
                                hState.Add(sKey2, xItem2.InnerText);
                            }
                        }
                        else
                        {
                            hState.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
            return hState;
        }

        //GetErrorState-Request
        public Hashtable sendGetErrorStateRequest(string sSide)
        {
            // Reads the error state of one side. sSide goes into the request as it is, so it must
            // already be valid element text.
            Hashtable hState = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_err_state\"><side>" + sSide + "</side></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                // When the resends are used up, this method does not return early. The reply is
                // parsed anyway, so a well-formed not_acknowledge reply is flattened into the
                // table like any other.
                bool bErr = getError(resp, "get_err_state");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetErrorStateRequest(sSide);
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(1000);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (xItem.Attributes.Count > 0)
                        {
                            sKey = sKey + "_" + xItem.Attributes.Item(0).Value;
                        }
                        if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                        {
                            string sKey2 = sKey;
                            foreach (XmlNode xItem2 in xItem.ChildNodes)
                            {
                                sKey2 = sKey + "_" + xItem2.Name;
                                hState.Add(sKey2, xItem2.InnerText);
                            }
                        }
                        else
                        {
                            hState.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
            return hState;
        }

        //GetMeasureValues-Request
        public Hashtable sendGetMeasureValuesRequest(string sSide)
        {
            // Reads the measured values of one side, with the same send, retry and flatten steps
            // as the error-state reader. A refused reply is also parsed once the resends are used
            // up.
            Hashtable hState = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_meas_val\"><side>" + sSide + "</side></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "get_meas_val");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetMeasureValuesRequest(sSide);
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(1000);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);

                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (xItem.Attributes.Count > 0)
                        {
                            sKey = sKey + "_" + xItem.Attributes.Item(0).Value;
                        }
                        if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                        {
                            string sKey2 = sKey;
                            foreach (XmlNode xItem2 in xItem.ChildNodes)
                            {
                                sKey2 = sKey + "_" + xItem2.Name;
                                hState.Add(sKey2, xItem2.InnerText);
                            }
                        }
                        else
                        {
                            hState.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
            return hState;
        }

        /// <summary>
        /// StartDryMeasure-Request
        /// </summary>
        public bool sendStartDryMeasureRequest(string sSide, string sFlowRate, string sDuration)
        {
            // Starts a dry measurement on one side. Returns true only when a response contains a
            // result child with the exact text "started". Flow rate and duration are placed in the
            // XML as given.
            bool bRet = false;
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"start_dry_meas\"><side>" + sSide + "</side><flow_rate>" + sFlowRate + "</flow_rate><duration>" + sDuration + "</duration></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                // getError checks this request's outcome itself: a reply whose typ is
                // start_dry_meas and whose result reads "not started" counts as an error and
                // triggers the resend rule.
                bool bErr = getError(resp, "start_dry_meas");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendStartDryMeasureRequest(sSide, sFlowRate, sDuration);
                }
                //falsche Antwort empfangen
                if (bErr)
                {
                    return bRet;
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(1000);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        // The break only leaves the inner loop. Once bRet is true it is never
                        // reset, so any response reading "started" decides the result.
                        if (sKey.Equals("result"))
                        {
                            if (xItem.InnerText.Equals("started"))
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
            return bRet;
        }

        //Stop Measure
        public bool sendStopDryMeasureRequest(string sSide)
        {
            // Stops the dry measurement on one side and returns true only for a result of exactly
            // "stopped". getError tests no result text for this reply type, so only empty,
            // malformed or not_acknowledge replies cause a resend.
            bool bRet = false;
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"stop_dry_meas\"><side>" + sSide + "</side></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                // Stop replies use the short SLEEP wait here and on re-reads, while the start
                // request waits 1000.
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "stop_dry_meas");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendStopDryMeasureRequest(sSide);
                }
                //falsche Antwort empfangen
                if (bErr)
                {
                    return bRet;
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (sKey.Equals("result"))
                        {
                            if (xItem.InnerText.Equals("stopped"))
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }

            return bRet;
        }

        /// <summary>
        /// StartAutoCali-Request
        /// </summary>
        public bool sendStartAutoCaliRequest(string sSide, string sLowFlow, string sUpFlow)
        {
            // Starts an automatic calibration on one side between the given low and high flow
            // ends. Returns true when a result reads "started".
            bool bRet = false;
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"start_autocali\"><side>" + sSide + "</side><low_flow_end>" + sLowFlow + "</low_flow_end><up_flow_end>" + sUpFlow + "</up_flow_end></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                // getError tests no result text for this reply type. A refusal therefore does not
                // trigger the resend rule, and only the result check below leaves bRet false.
                bool bErr = getError(resp, "start_autocali");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendStartAutoCaliRequest(sSide, sLowFlow, sUpFlow);
                }

                //falsche Antwort empfangen
                if (bErr)
                {
                    return bRet;
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);
                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (sKey.Equals("result"))
                        {
                            if (xItem.InnerText.Equals("started"))
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
            }

            return bRet;
        }

        /// <summary>
        /// StopAutoCali-Request
        /// </summary>
        public bool sendStopAutoCaliRequest()
        {
            // Stops the running automatic calibration. No side is sent, and true is returned only
            // for a result of exactly "stopped".
            bool bRet = false;
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"stop_autocali\"></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                bool bErr = getError(resp, "stop_autocali");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendStopAutoCaliRequest();
                }

                //falsche Antwort empfangen
                if (bErr)
                {
                    return bRet;
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);
                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (sKey.Equals("result"))
                        {
                            if (xItem.InnerText.Equals("stopped"))
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
            }

            return bRet;
        }

        /// <summary>
        /// StateAutoCali-Request
        /// </summary>
        public Hashtable sendStateAutoCaliRequest()
        {
            // Polls the automatic calibration and returns exactly four entries (state, side,
            // cali_flow_rate and ref_flow_rate). The table is empty on a refused reply or any
            // exception.
            Hashtable hResult = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"state_autocali\"></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                // Refused replies are resent under the shared rule, and give an empty table once
                // the resends are used up.
                bool bErr = getError(resp, "state_autocali");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendStateAutoCaliRequest();
                }

                if (bErr)
                    return hResult;

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);
                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    // Each value comes from a direct child of that name, and a missing one throws.
                    // Both catch blocks then replace the table with a new empty one, so a
                    // half-filled result is never returned.
                    hResult.Add("state", item.SelectSingleNode("state").InnerText);
                    hResult.Add("side", item.SelectSingleNode("side").InnerText);
                    hResult.Add("cali_flow_rate", item.SelectSingleNode("cali_flow_rate").InnerText);
                    hResult.Add("ref_flow_rate", item.SelectSingleNode("ref_flow_rate").InnerText);
                }
            }
            catch (System.IO.IOException ex)
            {
                hResult = new Hashtable();
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                hResult = new Hashtable();
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
            }

            return hResult;
        }

        /// <summary>
        /// GetRefuelLogState-Request
        /// </summary>
        public Hashtable sendGetRefuelLogStateRequest(string sSide)
        {
            // Reads the refuel log state of one side. The framed request and the raw reply are
            // written to the log with the false flag before the reply is cut down, so the log gets
            // the full text, framing characters included.
            Hashtable hResult = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_refuel_log_state\"><side>" + sSide + "</side></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;


                Program.writeLog("========== get_refuel_log_state ===========", false);
                Program.writeLog(sReq, false);
                Program.writeLog(resp, false);

                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "get_refuel_log_state");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetRefuelLogStateRequest(sSide);
                }
                if (bErr)
                    return hResult;
                
                XmlDocument xmlResponse = new XmlDocument();

                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(1000);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);
                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (xItem.Attributes.Count > 0)
                        {
                            sKey = sKey + "_" + xItem.Attributes.Item(0).Value;
                        }
                        if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                        {
                            string sKey2 = sKey;
                            foreach (XmlNode xItem2 in xItem.ChildNodes)
                            {
                                sKey2 = sKey + "_" + xItem2.Name;
                                hResult.Add(sKey2, xItem2.InnerText);
                            }
                        }
                        else
                        {
                            hResult.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
            return hResult;
        }

        /// <summary>
        /// GetRefuelLog-Request
        /// </summary>
        public Hashtable sendGetRefuelLogRequest(string sSide, string sIndex)
        {
            // Reads one refuel log record, chosen by side and index. Its flattening goes one level
            // deeper than the shared one and ignores attributes.
            Hashtable hResult = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_refuel_log\"><side>" + sSide + "</side><ind>" + sIndex + "</ind></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                // Log records are read with a wait of 1200, both on the first read and on each
                // re-read.
                serialConnector.readDataFromSerialPort(1200);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "get_refuel_log");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetRefuelLogRequest(sSide, sIndex);
                }
                if (bErr)
                    return hResult;

                XmlDocument xmlResponse = new XmlDocument();
                
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(1200);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);
                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        // side and result are stored directly from their first child's text.
                        if (sKey.Equals("side") || sKey.Equals("result"))
                        {
                            hResult.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }
                        else
                        {
                            // Other children that hold elements are unpacked without their own
                            // name as prefix. A grandchild holding elements adds name_child keys,
                            // and a text grandchild adds its own name. Example:
                            // <rec><time><hour>7</hour></time><vol>12</vol></rec> gives
                            // "time_hour" = "7" and "vol" = "12". An empty grandchild such as
                            // <vol/> gives an empty string instead of throwing.
                            if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                            {
                                foreach (XmlNode xItem2 in xItem.ChildNodes)
                                {
                                    string sKey2 = xItem2.Name;
                                    if (xItem2.HasChildNodes && !xItem2.FirstChild.NodeType.Equals(XmlNodeType.Text))
                                    {
                                        string sKey3 = sKey2;
                                        foreach (XmlNode xItem3 in xItem2.ChildNodes)
                                        {
                                            sKey3 = sKey2 + "_" + xItem3.Name;
                                            hResult.Add(sKey3, xItem3.InnerText);
                                        }
                                    }
                                    else
                                    {
                                        if (xItem2.ChildNodes.Item(0) != null)
                                        {
                                            hResult.Add(sKey2, xItem2.ChildNodes.Item(0).InnerText);
                                        }
                                        else
                                        {
                                            hResult.Add(sKey2, xItem2.InnerText);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A response child holding text is stored under its own name. A
                                // completely empty one throws here, as in the shared flattening.
                                hResult.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
            return hResult;

        }

        /// <summary>
        /// GetAccessLog-Request
        /// </summary>
        public Hashtable sendGetAccessLogRequest(string sIndex)
        {
            // Reads one access log record by index, using the shared flattening and the short
            // SLEEP wait.
            Hashtable hResult = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_acc_log\"><ind>" + sIndex + "</ind></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "get_acc_log");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetAccessLogRequest(sIndex);
                }
                if (bErr)
                    return hResult;

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);
                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (xItem.Attributes.Count > 0)
                        {
                            sKey = sKey + "_" + xItem.Attributes.Item(0).Value;
                        }
                        if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                        {
                            string sKey2 = sKey;
                            foreach (XmlNode xItem2 in xItem.ChildNodes)
                            {
                                sKey2 = sKey + "_" + xItem2.Name;
                                hResult.Add(sKey2, xItem2.InnerText);
                            }
                        }
                        else
                        {
                            hResult.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
            return hResult;
        }

        /// <summary>
        /// GetAccessLogState-Request
        /// </summary>
        public Hashtable sendGetAccessLogStateRequest()
        {
            // Reads the access log state. Like the error-state reader, it parses the reply even
            // after the resends are used up.
            Hashtable hResult = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_acc_log_state\"/></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);
            int bResponseAccepted = 0;

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                bool bErr = getError(resp, "get_acc_log_state");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetAccessLogStateRequest();
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);
                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);


                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    foreach (XmlNode xItem in item.ChildNodes)
                    {
                        string sKey = xItem.Name;
                        if (xItem.Attributes.Count > 0)
                        {
                            sKey = sKey + "_" + xItem.Attributes.Item(0).Value;
                        }
                        if (xItem.HasChildNodes && !xItem.FirstChild.NodeType.Equals(XmlNodeType.Text))
                        {
                            string sKey2 = sKey;
                            foreach (XmlNode xItem2 in xItem.ChildNodes)
                            {
                                sKey2 = sKey + "_" + xItem2.Name;
                                hResult.Add(sKey2, xItem2.InnerText);
                            }
                        }
                        else
                        {
                            hResult.Add(sKey, xItem.ChildNodes.Item(0).InnerText);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }


            return hResult;
        }

        //Telegram-ID aus Response holen
        private long getTelegrammID(string sResponse)
        {
            // Returns the id for the next request, which is the reply's header id plus one.
            // Example: id="41" gives 42, which is also remembered in iLastTelegrammID. An empty
            // reply, a reply without a header element, or a header whose first attribute is not id
            // gives 1. Every caller writes the result to Program.TelegrammID, so such a reply
            // starts the count again at 1.
            long lTelegrammID = 1;
            if (sResponse.Trim().Length == 0)
            {
                return lTelegrammID;
            }
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(sResponse)))
                {
                    // ReadToFollowing stops at the first header element, and only its first
                    // attribute is looked at, so id must come first, as every request here writes
                    // it.
                    reader.ReadToFollowing("header");
                    if (reader.HasAttributes)
                    {
                        reader.MoveToFirstAttribute();
                        if (reader.Name.Equals("id"))
                        {
                            try
                            {
                                // Convert.ToInt32 throws on text that is not a number or does not
                                // fit an int. In that case the remembered id is returned and the
                                // field is raised by one afterwards. Example: after 42, an id of
                                // "x" gives 42 and leaves 43 stored.
                                lTelegrammID = Convert.ToInt32(reader.Value) + 1;
                                iLastTelegrammID = lTelegrammID;
                            }
                            catch (Exception)
                            {
                                lTelegrammID = iLastTelegrammID++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A reply the reader cannot parse is logged, and the method returns whatever value
                // had been reached, normally 1.
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Respones:" + sResponse, true);
            }
            return lTelegrammID;
        }

        //SetClock-Request
        internal void sendSetClockRequest(Hashtable hState)
        {
            // Sets the device clock from a table with the keys date_year, date_month, date_day,
            // time_hour, time_min and time_sec. These are the names the shared flattening gives to
            // a date element with year, month and day children and a time element with hour, min
            // and sec. A key missing from the table reads as null and leaves nothing between its
            // tags.
            string sReq = "<?xml version=\"1.0\"?>";
            sReq = sReq + "<header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\">";
            sReq = sReq + "<request typ=\"set_clock\">";
            sReq = sReq + "<date>";

            sReq = sReq + "<year>" + hState["date_year"] + "</year>";
            sReq = sReq + "<month>" + hState["date_month"] + "</month>";
            sReq = sReq + "<day>" + hState["date_day"] + "</day>";

            sReq = sReq + "</date>";
            sReq = sReq + "<time>";

            sReq = sReq + "<hour>" + hState["time_hour"] + "</hour>";
            sReq = sReq + "<min>" + hState["time_min"] + "</min>";
            sReq = sReq + "<sec>" + hState["time_sec"] + "</sec>";

            sReq = sReq + "</time>";
            sReq = sReq + "</request>";
            sReq = sReq + "</header>";

            sReq = getFormatedRequest(sReq);

            string resp = "";

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "set_clock");
                // The set methods return nothing. A refused write resends under the shared rule
                // and otherwise ends in the message box and log entry below.
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    sendSetClockRequest(hState);
                    return;
                }

                if (bErr)
                {
                    // Shown only once the resends are used up. The German text says that writing
                    // the date or time value failed.
                    MessageBox.Show("Fehler beim Schreiben des Datums- / Uhrzeit-Wertes", "SetClock Request", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.writeLog("Fehler beim Schreiben des Datums- / Uhrzeit-Wertes.\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                    return;
                }

            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }
        }

        //SetSettings1-Request
        internal void sendSetSettings1Request(Hashtable hSettings1)
        {
            // Writes settings block 1. The table is expected to use the keys produced by
            // sendGetSettings1Request, and the same Program.VersionID gates decide which elements
            // are included, so a table read at one version is written back with matching fields.
            string sReq = "<?xml version=\"1.0\"?>";
            sReq = sReq + "<header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\">";
            sReq = sReq + "<request typ=\"set_settings_1\">";

            sReq = sReq + "<zs_nbr_a>" + hSettings1["zs_nbr_a"] + "</zs_nbr_a>";
            sReq = sReq + "<zs_nbr_b>" + hSettings1["zs_nbr_b"] + "</zs_nbr_b>";
            sReq = sReq + "<zv_logic>" + hSettings1["zv_logic"] + "</zv_logic>";
            sReq = sReq + "<err_up_limit>" + hSettings1["err_up_limit"] + "</err_up_limit>";
            sReq = sReq + "<err_low_limit>" + hSettings1["err_low_limit"] + "</err_low_limit>";
            sReq = sReq + "<err_off_time>" + hSettings1["err_off_time"] + "</err_off_time>";
            sReq = sReq + "<refuel_timeout>" + hSettings1["refuel_timeout"] + "</refuel_timeout>";
            sReq = sReq + "<min_pet_flow>" + hSettings1["min_pet_flow"] + "</min_pet_flow>";
            sReq = sReq + "<min_duration>" + hSettings1["min_duration"] + "</min_duration>";
            sReq = sReq + "<max_err_count>" + hSettings1["max_err_count"] + "</max_err_count>";
            sReq = sReq + "<valve_frequ>" + hSettings1["valve_frequ"] + "</valve_frequ>";
            sReq = sReq + "<cont_typ>" + hSettings1["cont_typ"] + "</cont_typ>";
            // In the written order, gas_drv_typ follows cont_typ directly. The pulse_valency block
            // nests ref, then a side element holding a and b, each with petrol then gas.
            if (Program.VersionID > 7)
            {
                sReq = sReq + "<gas_drv_typ>" + hSettings1["gas_drv_typ"] + "</gas_drv_typ>";
            }
            sReq = sReq + "<valve_typ>" + hSettings1["valve_typ"] + "</valve_typ>";
            if (Program.VersionID > 1)
            {
                sReq = sReq + "<pump_typ>" + hSettings1["pump_typ"] + "</pump_typ>";
            }
            sReq = sReq + "<overrun_time>" + hSettings1["overrun_time"] + "</overrun_time>";
            sReq = sReq + "<pump_nbr>" + hSettings1["pump_nbr"] + "</pump_nbr>";
            sReq = sReq + "<k_factor_ref>" + hSettings1["k_factor_ref"] + "</k_factor_ref>";
            if (Program.VersionID > 3)
            {
                sReq = sReq + "<over_corr_fac>" + hSettings1["over_corr_fac"] + "</over_corr_fac>";
            }
            sReq = sReq + "<country_code>" + hSettings1["country_code"] + "</country_code>";
            sReq = sReq + "<voltage_imp>" + hSettings1["voltage_imp"] + "</voltage_imp>";
            sReq = sReq + "<voltage_vfs>" + hSettings1["voltage_vfs"] + "</voltage_vfs>";
            sReq = sReq + "<pulse_valency>";
            sReq = sReq + "<ref>" + hSettings1["pulse_valency_ref"] + "</ref>";
            sReq = sReq + "<side>";
            sReq = sReq + "<a>";
            sReq = sReq + "<petrol>" + hSettings1["pulse_valency_side_a_petrol"] + "</petrol>";
            sReq = sReq + "<gas>" + hSettings1["pulse_valency_side_a_gas"] + "</gas>";
            sReq = sReq + "</a>";
            sReq = sReq + "<b>";
            sReq = sReq + "<petrol>" + hSettings1["pulse_valency_side_b_petrol"] + "</petrol>";
            sReq = sReq + "<gas>" + hSettings1["pulse_valency_side_b_gas"] + "</gas>";
            sReq = sReq + "</b>";
            sReq = sReq + "</side>";
            sReq = sReq + "</pulse_valency>";

            // Per-side blocks carry an id attribute of a or b and use the short element names such
            // as mf_k and fc_k. pet_pulse_mode is only written inside this branch, for versions
            // above 11.
            if (Program.VersionID > 10)
            {
                sReq = sReq + "<side id=\"a\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_a_k"] + "</mf_k>";
                sReq = sReq + "<mf_k_dry>" + hSettings1["mf_a_k_dry"] + "</mf_k_dry>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_a_k"] + "</fc_k>";
                sReq = sReq + "<temp_mon>" + hSettings1["temp_mon_a"] + "</temp_mon>";
                sReq = sReq + "<k_fac_cali>" + hSettings1["k_fac_cali_a"] + "</k_fac_cali>";
                sReq = sReq + "</side>";
                sReq = sReq + "<side id=\"b\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_b_k"] + "</mf_k>";
                sReq = sReq + "<mf_k_dry>" + hSettings1["mf_b_k_dry"] + "</mf_k_dry>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_b_k"] + "</fc_k>";
                sReq = sReq + "<temp_mon>" + hSettings1["temp_mon_b"] + "</temp_mon>";
                sReq = sReq + "<k_fac_cali>" + hSettings1["k_fac_cali_b"] + "</k_fac_cali>";
                sReq = sReq + "</side>";
                if (Program.VersionID > 11)
                {
                    sReq = sReq + "<pet_pulse_mode>";
                    sReq = sReq + "<mode>" + hSettings1["pet_pulse_mode_mode"] + "</mode>";
                    sReq = sReq + "<max_packet_length>" + hSettings1["pet_pulse_mode_max_packet_length"] + "</max_packet_length>";
                    sReq = sReq + "</pet_pulse_mode>";
                }
            }
            else if (Program.VersionID > 9)
            {
                sReq = sReq + "<side id=\"a\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_a_k"] + "</mf_k>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_a_k"] + "</fc_k>";
                sReq = sReq + "<temp_mon>" + hSettings1["temp_mon_a"] + "</temp_mon>";
                sReq = sReq + "<k_fac_cali>" + hSettings1["k_fac_cali_a"] + "</k_fac_cali>";
                sReq = sReq + "</side>";
                sReq = sReq + "<side id=\"b\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_b_k"] + "</mf_k>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_b_k"] + "</fc_k>";
                sReq = sReq + "<temp_mon>" + hSettings1["temp_mon_b"] + "</temp_mon>";
                sReq = sReq + "<k_fac_cali>" + hSettings1["k_fac_cali_b"] + "</k_fac_cali>";
                sReq = sReq + "</side>";
            }
            else if (Program.VersionID > 6)
            {
                sReq = sReq + "<side id=\"a\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_a_k"] + "</mf_k>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_a_k"] + "</fc_k>";
                sReq = sReq + "<temp_mon>" + hSettings1["temp_mon_a"] + "</temp_mon>";
                sReq = sReq + "</side>";
                sReq = sReq + "<side id=\"b\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_b_k"] + "</mf_k>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_b_k"] + "</fc_k>";
                sReq = sReq + "<temp_mon>" + hSettings1["temp_mon_b"] + "</temp_mon>";
                sReq = sReq + "</side>";
            }
            else if (Program.VersionID > 5)
            {
                sReq = sReq + "<side id=\"a\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_a_k"] + "</mf_k>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_a_k"] + "</fc_k>";
                sReq = sReq + "</side>";
                sReq = sReq + "<side id=\"b\">";
                sReq = sReq + "<mf_k>" + hSettings1["mf_b_k"] + "</mf_k>";
                sReq = sReq + "<fc_k>" + hSettings1["fc_b_k"] + "</fc_k>";
                sReq = sReq + "</side>";
            }

            sReq = sReq + "</request>";
            sReq = sReq + "</header>";

            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                // getError flags a settings write as refused only when the reply's typ is
                // set_settings and its result reads "refused". A not_acknowledge, empty or
                // malformed reply also counts.
                bool bErr = getError(resp, "set_settings_1");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    sendSetSettings1Request(hSettings1);
                    return;
                }

                if (bErr)
                {
                    // Shown after the resends. The German text says that writing the Settings1
                    // values failed.
                    MessageBox.Show("Fehler beim Schreiben der Settings1-Werte", "SetSettings1 Request", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.writeLog("Fehler beim Schreiben der Settings1-Werte.\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                    return;
                }

            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }

        }

        //SetSettings2-Request
        internal void sendSetSettings2Request(Hashtable hSettings2)
        {
            // Writes settings block 2 from the ts_ and zs_ keys. zs_serial is only included above
            // version 4. The values are inserted as they are, so they must already be valid XML
            // element text.
            string sReq = "<?xml version=\"1.0\"?>";
            sReq = sReq + "<header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\">";
            sReq = sReq + "<request typ=\"set_settings_2\">";

            sReq = sReq + "<ts_name>" + hSettings2["ts_name"] + "</ts_name>";
            sReq = sReq + "<ts_street>" + hSettings2["ts_street"] + "</ts_street>";
            sReq = sReq + "<ts_location>" + hSettings2["ts_location"] + "</ts_location>";
            sReq = sReq + "<ts_postal_code>" + hSettings2["ts_postal_code"] + "</ts_postal_code>";
            sReq = sReq + "<zs_typ>" + hSettings2["zs_typ"] + "</zs_typ>";
            sReq = sReq + "<zs_year>" + hSettings2["zs_year"] + "</zs_year>";
            if (Program.VersionID > 4)
            {
                sReq = sReq + "<zs_serial>" + hSettings2["zs_serial"] + "</zs_serial>";
            }
            sReq = sReq + "</request>";
            sReq = sReq + "</header>";

            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);

                bool bErr = getError(resp, "set_settings_2");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    sendSetSettings2Request(hSettings2);
                    return;
                }

                if (bErr)
                {
                    // Shown after the resends. The German text says that writing the Settings2
                    // values failed.
                    MessageBox.Show("Fehler beim Schreiben der Settings2-Werte", "SetSettings2 Request", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.writeLog("Fehler beim Schreiben der Settings2-Werte.\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                    return;
                }

            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }

        }

        /// <summary>
        /// Writes the error state of one side from the keys side, curr_err_off_t and
        /// curr_err_count, using the short SLEEP wait.
        /// </summary>
        internal void sendSetErrorStateRequest(Hashtable hSettings)
        {
            string sReq = "<?xml version=\"1.0\"?>";
            sReq = sReq + "<header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\">";
            sReq = sReq + "<request typ=\"set_err_state\">";

            sReq = sReq + "<side>" + hSettings["side"] + "</side>";
            sReq = sReq + "<curr_err_off_t>" + hSettings["curr_err_off_t"] + "</curr_err_off_t>";
            sReq = sReq + "<curr_err_count>" + hSettings["curr_err_count"] + "</curr_err_count>";

            sReq = sReq + "</request>";
            sReq = sReq + "</header>";

            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "set_err_state");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    sendSetErrorStateRequest(hSettings);
                    return;
                }

                if (bErr)
                {
                    // Shown after the resends. The German text says that writing the ErrorState
                    // values failed.
                    MessageBox.Show("Fehler beim Schreiben der ErrorState-Werte", "SetErrorState Request", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.writeLog("Fehler beim Schreiben der ErrorState-Werte.\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                    return;
                }

            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Request:" + sReq + Environment.NewLine + "Respones:" + resp, true);
            }

        }

        //Error-Check
        private bool getError(string sResponse, string sType)
        {
            // Returns true when a reply is to be treated as failed: it is empty, it is not
            // well-formed, its typ is not_acknowledge, or it has one of the typ-specific refusals
            // below. The verdict depends on the reply's own typ attribute; sType only keeps the
            // login's own reply from starting another login.
            bool bError = false;
            // An empty reply counts as a failure and is not logged.
            if (sResponse.Trim().Length == 0)
            {
                bError = true;
                return bError;
            }
            XmlDocument xmlResponse = new XmlDocument();
            try
            {
                // A reply that is not well-formed XML is logged and counts as a failure. The
                // document is dropped either way, because the checks below use a forward-only
                // reader.
                xmlResponse.LoadXml(sResponse);
            }
            catch (Exception ex)
            {
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Respones:" + sResponse, true);
                bError = true;
                return bError;
            }
            finally
            {
                xmlResponse = null;
            }

            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(sResponse)))
                {
                    // Only the first attribute of the first response element is examined, and it
                    // must be named typ. A reply without a response element matches none of the
                    // branches, so it counts as good.
                    reader.ReadToFollowing("response");
                    reader.MoveToFirstAttribute();

                    if (reader.Name.Equals("typ") && reader.Value.Equals("not_acknowledge"))
                    {
                        reader.Read();
                        bError = true;
                    }
                    else if (reader.Name.Equals("typ") && reader.Value.Equals("access"))
                    {
                        string sResult;
                        // After the attribute, Read moves to the first child node of response, and
                        // its content is read as a string. If that node is not a text-only
                        // element, the reader throws, and the catch below logs the reply while
                        // bError stays false.
                        reader.Read();
                        sResult = reader.ReadElementContentAsString();

                        // The device has ended the session, so a new login runs with the stored
                        // user, password and protocol version. If that login fails, the reason
                        // goes to Program.AnalyseAccessError and false is returned. If it
                        // succeeds, the reply still counts as good; the request itself is not
                        // repeated here. A login's own reply goes back to sendAccessRequest.
                        if (sResult.Equals("denied, not logged in") && !sType.Equals("access"))
                        {
                            int retVal = -1;
                            // The re-login passes Program.VersionID back in, so the version is
                            // capped again by MaxVersionID and stays as it was.
                            retVal = sendAccessRequest(Program.UserName, Program.UserPassword, Program.VersionID);
                            if (retVal != 0)
                            {
                                Program.AnalyseAccessError(retVal);
                                return false;
                            }
                        }
                        // After a successful re-login the reply still counts as good, so the
                        // calling request goes on to parse a reply that only reports the lost
                        // session.
                        bError = false; ;
                    }
                    else if (reader.Name.Equals("typ") && reader.Value.Equals("start_dry_meas"))
                    {
                        // After ReadToFollowing, Read lands on the result's text node, and its
                        // Value is compared. An empty result element gives an empty Value, so the
                        // reply counts as good.
                        reader.ReadToFollowing("result");
                        reader.Read();
                        if (reader.Value.Equals("not started"))
                        {
                            bError = true;
                        }
                    }
                    else if (reader.Name.Equals("typ") && reader.Value.Equals("set_settings"))
                    {
                        reader.ReadToFollowing("result");
                        reader.Read();
                        if (reader.Value.Equals("refused"))
                        {
                            bError = true;
                        }
                    }
                    else if (reader.Name.Equals("typ") && reader.Value.Equals("reset_sys_error"))
                    {
                        // A reply whose typ is reset_sys_error and whose result reads "failed"
                        // counts as an error, which triggers the resend in
                        // sendResetSystemErrorsRequest.
                        reader.ReadToFollowing("result");
                        reader.Read();
                        if (reader.Value.Equals("failed"))
                        {
                            bError = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reader errors after the well-formed check are only logged, and the reply is then
                // treated as good.
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Respones:" + sResponse, true);
            }
            return bError;
        }


        /// <summary>
        /// Reads the system error list in the order given by iReqOrder. Entries go into a
        /// dictionary sorted by key with the default string comparer. Each child element of
        /// response becomes one entry of its name and text.
        /// </summary>
        public SortedDictionary<string, string> sendGetSystemErrorsRequest(int iReqOrder)
        {
            SortedDictionary<string, string> sErrResult = new SortedDictionary<string, string>();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_sys_errors\"><req_order>" + iReqOrder.ToString() + "</req_order></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);
                // This reader skips XmlDocument parsing and the six-try re-read loop. It walks the
                // reply that getError accepted directly with an XmlReader.
                Program.TelegrammID = getTelegrammID(resp);

                bool bErr = getError(resp, "get_sys_errors");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetSystemErrorsRequest(iReqOrder);
                }
                if (bErr)
                {
                    return sErrResult;
                }

                using (XmlReader reader = XmlReader.Create(new StringReader(resp)))
                {
                    string sValue = "";
                    string sKey = "";


                    // Traced for <response typ="t"><e1>A</e1><e2>B</e2><e3>C</e3></response>. The
                    // response element is skipped. e1 is read whole, leaving the reader on e2's
                    // start and sKey set to e2. Read then reaches B as a text node, which is added
                    // under e2. e3 is read whole, leaving the reader on </response>, which ends
                    // the loop. Result: e1=A, e2=B, e3=C.
                    reader.ReadToFollowing("response");
                    do
                    {
                        // <response> itself holds the entries as child elements; its own content is
                        // not read as text.
                        if (reader.IsStartElement() && !reader.Name.Equals("response"))
                        {
                            // ReadElementContentAsString throws if the element holds child
                            // elements, and a repeated name throws on Add. Either way the catch
                            // logs the error and the entries gathered so far are returned.
                            sKey = reader.Name;
                            sValue = reader.ReadElementContentAsString();
                            sErrResult.Add(sKey, sValue);
                            sKey = reader.Name;
                        }
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            sValue = reader.Value;
                            // This branch picks up the text of an element that directly follows
                            // one read whole above. It uses the name stored at the end of that
                            // branch.
                            sErrResult.Add(sKey, sValue);
                        }
                        if (reader.NodeType == XmlNodeType.EndElement && reader.Name.Equals("response"))
                        {
                            break;
                        }

                    } while (reader.Read());
                 }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
            }

            return sErrResult;
        }

        /// <summary>
        /// Resets the system errors of one side. Returns false when the reply is refused or when
        /// any response's result reads "failed".
        /// </summary>
        public bool sendResetSystemErrorsRequest(string side)
        {
            bool bRet = true;
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"reset_sys_error\"><side>" + side + "</side></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "reset_sys_error");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendResetSystemErrorsRequest(side);
                }

                // The reply is parsed here again, so a "failed" result is caught even after the
                // resends are used up. A malformed reply skips this check and is covered by bErr
                // instead.
                bool bResult = true;
                bool bWellFormed = true;

                XmlDocument xmlResponse = new XmlDocument();
                try
                {
                    xmlResponse.LoadXml(resp);
                }
                catch (Exception)
                {
                    bWellFormed = false;
                }

                if (bWellFormed)
                {
                    XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                    foreach (XmlNode item in xResponse)
                    {
                        if (item.SelectSingleNode("result").InnerText.Equals("failed"))
                        {
                            bResult = false;
                            break;
                        }
                    }
                }
                if (bErr || !bResult)
                    bRet = false;
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
            }

            return bRet;
        }

        /// <summary>
        /// Reads the open-loop correction factors of one side: two groups of nine values, wet then
        /// dry. They are returned under the keys wet_corr_15 to wet_corr_45 and dry_corr_15 to
        /// dry_corr_45, which sendSetCorrOpenLoopRequest expects.
        /// </summary>
        public Hashtable sendGetCorrOpenLoopRequest(string sSide)
        {
            Hashtable hState = new Hashtable();
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_corr_openloop\"><side>" + sSide + "</side></request></header>";
            string resp = "";
            string resp1 = "";
            int bResponseAccepted = 0;

            try
            {
                // Framing happens inside the try block here, so an exception from the CRC step is
                // also caught and logged.
                sReq = getFormatedRequest(sReq);
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(SLEEP);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, "get_corr_openloop");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetCorrOpenLoopRequest(sSide);
                }

                XmlDocument xmlResponse = new XmlDocument();
                int j = 0;
                do
                {
                    try
                    {
                        j++;
                        xmlResponse.LoadXml(resp);
                        bResponseAccepted = 1;
                    }
                    catch (Exception)
                    {
                        serialConnector.readDataFromSerialPort(SLEEP);
                        resp = serialConnector.DataReceived;
                        resp = getResponse(resp);

                        Program.TelegrammID = getTelegrammID(resp);
                    }

                } while (bResponseAccepted == 0 && j < 6);

                XmlNodeList xResponse = (XmlNodeList)xmlResponse.DocumentElement.SelectNodes("/header/response");

                foreach (XmlNode item in xResponse)
                {
                    corrFactor idSettings = new corrFactor();

                    // The values are read purely by position. The response's first child holds the
                    // wet group at index 0 and the dry group at index 1. Within each group,
                    // indexes 0 to 8 map in turn to the suffixes 15, 19, 22, 25, 28, 31, 35, 40
                    // and 45. An element out of this order would put its value under another key.
                    idSettings.wet_corr_15 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(0).InnerText;
                    idSettings.wet_corr_19 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(1).InnerText;
                    idSettings.wet_corr_22 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(2).InnerText;
                    idSettings.wet_corr_25 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(3).InnerText;
                    idSettings.wet_corr_28 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(4).InnerText;
                    idSettings.wet_corr_31 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(5).InnerText;
                    idSettings.wet_corr_35 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(6).InnerText;
                    idSettings.wet_corr_40 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(7).InnerText;
                    idSettings.wet_corr_45 = item.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(8).InnerText;
                    idSettings.dry_corr_15 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(0).InnerText;
                    idSettings.dry_corr_19 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(1).InnerText;
                    idSettings.dry_corr_22 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(2).InnerText;
                    idSettings.dry_corr_25 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(3).InnerText;
                    idSettings.dry_corr_28 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(4).InnerText;
                    idSettings.dry_corr_31 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(5).InnerText;
                    idSettings.dry_corr_35 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(6).InnerText;
                    idSettings.dry_corr_40 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(7).InnerText;
                    idSettings.dry_corr_45 = item.ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(8).InnerText;
                    
                    hState.Add("wet_corr_15", idSettings.wet_corr_15);
                    hState.Add("wet_corr_19", idSettings.wet_corr_19);
                    hState.Add("wet_corr_22", idSettings.wet_corr_22);
                    hState.Add("wet_corr_25", idSettings.wet_corr_25);
                    hState.Add("wet_corr_28", idSettings.wet_corr_28);
                    hState.Add("wet_corr_31", idSettings.wet_corr_31);
                    hState.Add("wet_corr_35", idSettings.wet_corr_35);
                    hState.Add("wet_corr_40", idSettings.wet_corr_40);
                    hState.Add("wet_corr_45", idSettings.wet_corr_45);

                    hState.Add("dry_corr_15", idSettings.dry_corr_15);
                    hState.Add("dry_corr_19", idSettings.dry_corr_19);
                    hState.Add("dry_corr_22", idSettings.dry_corr_22);
                    hState.Add("dry_corr_25", idSettings.dry_corr_25);
                    hState.Add("dry_corr_28", idSettings.dry_corr_28);
                    hState.Add("dry_corr_31", idSettings.dry_corr_31);
                    hState.Add("dry_corr_35", idSettings.dry_corr_35);
                    hState.Add("dry_corr_40", idSettings.dry_corr_40);
                    hState.Add("dry_corr_45", idSettings.dry_corr_45);

                }
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp1, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp1, true);
            }
            return hState;
        }

        internal void sendSetCorrOpenLoopRequest(Hashtable hCorrFactor, string side)
        {
            // Writes the correction factors of one side, wet group first, each group with its
            // corr_ elements in rising suffix order. After the resends are used up, a refusal is
            // only logged, without a message box.
            string sReq = "<?xml version=\"1.0\"?>";
            sReq = sReq + "<header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\">";
            sReq = sReq + "<request typ=\"set_corr_openloop\">";

            sReq = sReq + "<side id=\"" + side + "\">";

            sReq += "<wet>";

            sReq = sReq + "<corr_15>" + hCorrFactor["wet_corr_15"] + "</corr_15>";
            sReq = sReq + "<corr_19>" + hCorrFactor["wet_corr_19"] + "</corr_19>";
            sReq = sReq + "<corr_22>" + hCorrFactor["wet_corr_22"] + "</corr_22>";
            sReq = sReq + "<corr_25>" + hCorrFactor["wet_corr_25"] + "</corr_25>";
            sReq = sReq + "<corr_28>" + hCorrFactor["wet_corr_28"] + "</corr_28>";
            sReq = sReq + "<corr_31>" + hCorrFactor["wet_corr_31"] + "</corr_31>";
            sReq = sReq + "<corr_35>" + hCorrFactor["wet_corr_35"] + "</corr_35>";
            sReq = sReq + "<corr_40>" + hCorrFactor["wet_corr_40"] + "</corr_40>";
            sReq = sReq + "<corr_45>" + hCorrFactor["wet_corr_45"] + "</corr_45>";
            
            sReq = sReq + "</wet>";
            sReq = sReq + "<dry>";
            sReq = sReq + "<corr_15>" + hCorrFactor["dry_corr_15"] + "</corr_15>";
            sReq = sReq + "<corr_19>" + hCorrFactor["dry_corr_19"] + "</corr_19>";
            sReq = sReq + "<corr_22>" + hCorrFactor["dry_corr_22"] + "</corr_22>";
            sReq = sReq + "<corr_25>" + hCorrFactor["dry_corr_25"] + "</corr_25>";
            sReq = sReq + "<corr_28>" + hCorrFactor["dry_corr_28"] + "</corr_28>";
            sReq = sReq + "<corr_31>" + hCorrFactor["dry_corr_31"] + "</corr_31>";
            sReq = sReq + "<corr_35>" + hCorrFactor["dry_corr_35"] + "</corr_35>";
            sReq = sReq + "<corr_40>" + hCorrFactor["dry_corr_40"] + "</corr_40>";
            sReq = sReq + "<corr_45>" + hCorrFactor["dry_corr_45"] + "</corr_45>";
            sReq = sReq + "</dry>";
            sReq = sReq + "</side>";
            sReq = sReq + "</request>";
            sReq = sReq + "</header>";

            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1000);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                // getError only compares this name with "access", so any other name behaves the
                // same. Only empty, malformed or not_acknowledge replies count as errors, and a
                // lost session still starts a new login inside getError.
                bool bErr = getError(resp, "setsendSetCorrOpenLoop");
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    sendSetCorrOpenLoopRequest(hCorrFactor, side);
                    return;
                }

                if (bErr)
                {
                    // The German log text says that writing the open-loop correction factor values
                    // failed.
                    Program.writeLog("Fehler beim Schreiben der Korrekturfaktor-Werte für Open Loop.\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                    return;
                }

            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
            }

        }


        //GetExternalRefuelLog-Request
        public SortedDictionary<int, Hashtable> sendGetExternalRefuelLogRequest(string sSide, string sIndex, string sNum)
        {
            // Fetches sNum entries of the extended refuel log for one side, with a wait of 1500.
            // The request and the raw reply are logged with the false flag before the reply is cut
            // down. On success the result comes from readExternalRefuelLog. If that throws,
            // hResult keeps its empty value and is returned as it is.
            SortedDictionary<int, Hashtable> hResult = new SortedDictionary<int, Hashtable>();
            string sType = "get_refuel_log_ext";
            string sReq = "<?xml version=\"1.0\"?><header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\"><request typ=\"get_refuel_log_ext\"><side>" + sSide + "</side><num>" + sNum + "</num></request></header>";
            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1500);
                resp = serialConnector.DataReceived;

                Program.writeLog("========== get_refuel_log_ext ===========", false);
                Program.writeLog(sReq, false);
                Program.writeLog(resp, false);

                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, sType);
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    return sendGetExternalRefuelLogRequest(sSide, sIndex, sNum);
                }
                if (bErr)
                    return hResult;

                hResult = readExternalRefuelLog(resp);
            }
            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nRespones: " + resp, true);
            }
            return hResult;
        }

        private SortedDictionary<int, Hashtable> readExternalRefuelLog(string sResponse)
        {
            // Turns the extended refuel log reply into a dictionary keyed by each entry's ind
            // attribute. The entry count sits under key -1, so it sorts before every entry.
            SortedDictionary<int, Hashtable> hResult = new SortedDictionary<int, Hashtable>();

            XmlDocument doc = new XmlDocument();
            // getResponse is applied again. On text that is already cut down it finds "<?xml" at
            // position 0 and returns the text unchanged.
            doc.LoadXml(getResponse(sResponse));
            // The document's first node is taken to be the XML declaration. Its next sibling is
            // then the header element, and the header's first child is the response.
            XmlNode main = doc.FirstChild.NextSibling;
            XmlNode response = main.FirstChild;

            XmlNodeList kids = response.ChildNodes;

            foreach (XmlNode kid in kids)
            {
                // Of the response's children, only num and entries are used. num becomes a
                // one-entry table {num: text} under key -1, and every other child except entries
                // is skipped.
                if (!kid.Name.Equals("entries"))
                {
                    if (!kid.Name.Equals("num"))
                    {
                        continue;
                    }
                    Hashtable hEntry = new Hashtable();

                    hEntry.Add(kid.Name, kid.InnerText);
                    hResult.Add(-1, hEntry);

                    continue;
                }
                // Each child of entries is one log entry. date and time are unpacked into their
                // children's names, so <date><day>4</day></date> adds "day" = "4". Any other child
                // is stored under its own name. Example: <entry ind="3"> holding <vol>10</vol>
                // gives key 3 mapped to {vol: 10}.
                foreach (XmlNode entry in kid.ChildNodes)
                {
                    Hashtable hEntry = new Hashtable();

                    foreach (XmlNode entryKid in entry.ChildNodes)
                    {
                        string sKid = entryKid.Name;
                        switch (sKid)
                        {
                            case "date":
                            case "time":
                                foreach (XmlNode entryDetail in entryKid.ChildNodes)
                                {
                                    hEntry.Add(entryDetail.Name, entryDetail.InnerText);
                                }
                                break;
                            default:
                                hEntry.Add(entryKid.Name, entryKid.InnerText);
                                break;
                        }
                    }
                    // int.Parse throws on a non-numeric ind, and a missing ind attribute throws as
                    // well. A repeated ind or a repeated field name throws on Add. The exception
                    // goes to the caller, whose result then stays empty.
                    hResult.Add(int.Parse(entry.Attributes["ind"].Value), hEntry);
                }
            }

            return hResult;

        }


        //SetRefuelLogMode-Request
        internal void sendSetRefuelLogModeRequest(string sSide, string sSidesDevice, string sReadMode, DateTime datetime)
        {
            // Sets how the refuel log of one side is read, sending sReadMode together with the
            // given moment split into year, month, day, hour, min and sec. The parts are written
            // without leading zeros, so 09:05:03 is sent as 9, 5 and 3.
            string sType = "set_refuel_log_mode";

            string sReq = "<?xml version=\"1.0\"?>";
            sReq = sReq + "<header id=\"" + Program.TelegrammID.ToString() + "\" v=\"" + Program.VersionID.ToString() + "\">";
            sReq = sReq + "<request typ=\"set_refuel_log_mode\">";
            sReq = sReq + "<side>" + sSide + "</side>";
            sReq = sReq + "<date>";
            sReq = sReq + "<year>" + datetime.Year.ToString() + "</year>";
            sReq = sReq + "<month>" + datetime.Month.ToString() + "</month>";
            sReq = sReq + "<day>" + datetime.Day.ToString() + "</day>";
            sReq = sReq + "</date>";
            sReq = sReq + "<time>";
            sReq = sReq + "<hour>" + datetime.Hour.ToString() + "</hour>";
            sReq = sReq + "<min>" + datetime.Minute.ToString() + "</min>";
            sReq = sReq + "<sec>" + datetime.Second.ToString() + "</sec>";
            sReq = sReq + "</time>";
            sReq = sReq + "<mode>" + sReadMode + "</mode>";
            sReq = sReq + "</request>";
            sReq = sReq + "</header>";

            string resp = "";

            sReq = getFormatedRequest(sReq);

            try
            {
                serialConnector.SendDataToSerialPort(sReq);
                serialConnector.readDataFromSerialPort(1500);
                resp = serialConnector.DataReceived;
                resp = getResponse(resp);

                Program.TelegrammID = getTelegrammID(resp);
                bool bErr = getError(resp, sType);
                if (bErr && Program.AttemptCount < 4)
                {
                    Program.AttemptCount++;
                    sendSetRefuelLogModeRequest(sSide, sSidesDevice, sReadMode, datetime);
                    return;
                }

                if (bErr)
                {
                    // After the resends, a refusal shows a message box and is logged. The German
                    // text says that writing the RefuelLogMode failed.
                    MessageBox.Show("Fehler beim Schreiben des RefuelLogMode.", "SetRefuelLogMode-Request", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.writeLog("Fehler beim Schreiben des RefuelLogMode.\r\nRequest: " + sReq + "\r\nResponse: " + resp, true);
                    return;
                }
            }

            catch (System.IO.IOException ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nResponse: " + resp, true);
                if (!Program.isComPort())
                {
                    Program.bDeviceConnected = false;
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace + "\r\nRequest: " + sReq + "\r\nResponse: " + resp, true);
            }
        }
    }
}
