// Device stand-in: plays the controllers (two dispensing points each) on the far end of a
// pseudo-terminal, so the program can run and be tested without the hardware. It reads the
// program's frames (STX, protocol version, receiver, sender, XML, 4 check chars, ETX), checks the
// CRC and answers each request from the state kept in Controller.cs. Start: stubs/start-device.sh.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace DeviceStandIn
{
    static class Program
    {
        /// <summary>Simulated seconds per real second (dry measurement, auto-calibration).</summary>
        internal static double Speed = 1;
        static bool verbose;
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        static readonly Dictionary<int, Controller> byAddress = new Dictionary<int, Controller>();

        static int Main(string[] args)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string port = "/tmp/ttyVARECO1";
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.xml");
            var users = new Dictionary<string, string>();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port": port = args[++i]; break;
                        case "--config": config = args[++i]; break;
                        case "--speed": Speed = double.Parse(args[++i], CultureInfo.InvariantCulture); break;
                        case "--user": string[] u = args[++i].Split(new[] { '=' }, 2); users[u[0]] = u[1]; break;
                        case "-v": case "--verbose": verbose = true; break;
                        default: throw new ArgumentException(args[i]);
                    }
                }
            }
            catch (Exception)
            {
                Console.Error.WriteLine("usage: Device.exe [--port /tmp/ttyVARECO1] [--config device.xml] [--speed 1] [--user name=password]... [-v]");
                return 2;
            }

            List<Controller> controllers = Load(config, users);
            foreach (Controller c in controllers)
            {
                byAddress[c.A.Address] = c;
                byAddress[c.B.Address] = c;
                Log("controller " + c.DeviceId + ": side a = address " + c.A.Address + ", side b = address " + c.B.Address + ", log " + c.LogKind);
            }
            Log("users: " + string.Join(", ", new List<string>(controllers[0].Users.Keys)));
            // The first XML parse and reply build under Mono take longer than a read window.
            controllers[0].Handle(Request.Parse("<?xml version=\"1.0\"?><header id=\"0\" v=\"12\"><request typ=\"get_settings_1\"/></header>"));

            using (var fs = new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                Log("listening on " + port);
                Serve(fs);
            }
            return 0;
        }

        /// <summary>Reads the settings file: users, controllers with their addresses and refuel records.</summary>
        static List<Controller> Load(string file, Dictionary<string, string> extraUsers)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            var users = new Dictionary<string, string>();
            foreach (XmlElement u in doc.DocumentElement.SelectNodes("user"))
                users[u.GetAttribute("name")] = u.GetAttribute("password");
            foreach (var u in extraUsers)
                users[u.Key] = u.Value;
            var list = new List<Controller>();
            foreach (XmlElement c in doc.DocumentElement.SelectNodes("controller"))
                list.Add(new Controller(c, users));
            if (list.Count == 0)
                throw new InvalidDataException(file + ": no <controller>");
            return list;
        }

        /// <summary>Collects bytes, cuts frames STX..ETX and answers each one in a single write.</summary>
        static void Serve(Stream port)
        {
            var buf = new byte[4096];
            var pending = new List<byte>();
            while (true)
            {
                int n = port.Read(buf, 0, buf.Length);
                if (n <= 0)
                {
                    Thread.Sleep(20);
                    continue;
                }
                for (int i = 0; i < n; i++)
                    pending.Add(buf[i]);
                while (true)
                {
                    int stx = pending.IndexOf(0x02);
                    if (stx < 0)
                    {
                        pending.Clear();
                        break;
                    }
                    int etx = pending.IndexOf(0x03, stx);
                    int nextStx = pending.IndexOf(0x02, stx + 1);
                    if (nextStx >= 0 && (etx < 0 || nextStx < etx))
                    {
                        Log("incomplete frame dropped");
                        pending.RemoveRange(0, nextStx);
                        continue;
                    }
                    if (etx < 0)
                    {
                        pending.RemoveRange(0, stx);
                        break;
                    }
                    byte[] frame = pending.GetRange(stx + 1, etx - stx - 1).ToArray();
                    pending.RemoveRange(0, etx + 1);
                    byte[] reply = Answer(frame);
                    if (reply != null)
                    {
                        port.Write(reply, 0, reply.Length);
                        port.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Frame body: version (1 char), receiver, sender (1 char), XML, 4 check chars. Returns the
        /// framed reply, or null when no controller answers the receiver (a silent bus address).
        /// </summary>
        static byte[] Answer(byte[] frame)
        {
            string body = Latin1.GetString(frame);
            int xml = body.IndexOf("<?xml", StringComparison.Ordinal);
            if (xml < 3 || body.Length < xml + 4)
            {
                Log("unreadable frame: " + Printable(body));
                return null;
            }
            string version = body.Substring(0, 1);
            string receiver = body.Substring(1, xml - 2);
            string sender = body.Substring(xml - 1, 1);
            string check = body.Substring(body.Length - 4);
            string crc = Latin1.GetString(DRAVOVIK.Core.CRC.CRC_Check(Latin1.GetBytes(body.Substring(0, body.Length - 4))), 0, 4);
            if (crc != check)
                Log("CRC mismatch: frame has " + Printable(check) + ", computed " + crc);
            if (verbose)
                Log("rx " + Printable(body));

            int address;
            Controller c;
            if (!int.TryParse(receiver, out address) || !byAddress.TryGetValue(address, out c))
            {
                Log("rx " + receiver + ": no controller at this address, no reply");
                return null;
            }
            Request req = Request.Parse(body.Substring(xml, body.Length - 4 - xml));
            string xmlReply = c.Handle(req);
            Log("rx " + receiver + " " + req.Typ + " -> " + c.Note);

            // Reply prefix with receiver and sender swapped: version, program's address, device's.
            string prefix = version + sender.PadLeft(2, '0') + receiver;
            byte[] reply = Latin1.GetBytes(prefix + xmlReply);
            byte[] sum = DRAVOVIK.Core.CRC.CRC_Check(reply);
            var framed = new byte[reply.Length + 6];
            framed[0] = 0x02;
            Array.Copy(reply, 0, framed, 1, reply.Length);
            Array.Copy(sum, 0, framed, 1 + reply.Length, 4);
            framed[framed.Length - 1] = 0x03;
            if (verbose)
                Log("tx " + Printable(Latin1.GetString(framed)));
            return framed;
        }

        static string Printable(string s)
        {
            return s.Replace("\x02", "<STX>").Replace("\x03", "<ETX>");
        }

        internal static void Log(string line)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
            Console.Out.Flush();
        }
    }

    /// <summary>
    /// One request: header id and v, typ, and its elements. The program does not escape user text,
    /// so a request that is not well-formed is read with a lenient fallback (bare '&amp;' escaped,
    /// then plain element text by name).
    /// </summary>
    class Request
    {
        public string Id = "0", VText = "1", Typ = "", Raw;
        public int V = 1;
        public XmlElement Body;

        public static Request Parse(string xml)
        {
            var r = new Request { Raw = xml };
            var doc = new XmlDocument();
            foreach (string text in new[] { xml, System.Text.RegularExpressions.Regex.Replace(xml, "&(?![a-zA-Z]+;|#[0-9]+;|#x[0-9a-fA-F]+;)", "&amp;") })
            {
                try
                {
                    doc.LoadXml(text);
                    r.Body = (XmlElement)doc.SelectSingleNode("/header/request");
                    break;
                }
                catch (XmlException) { }
            }
            r.Id = Match(xml, "<header[^>]*\\bid=\"([^\"]*)\"") ?? "0";
            r.VText = Match(xml, "<header[^>]*\\bv=\"([^\"]*)\"") ?? "1";
            if (!int.TryParse(r.VText, out r.V))
                r.V = 1;
            r.Typ = Match(xml, "<request[^>]*\\btyp=\"([^\"]*)\"") ?? "";
            return r;
        }

        /// <summary>Text of the element at path below &lt;request&gt;, or null.</summary>
        public string Get(string path)
        {
            if (Body != null)
            {
                XmlNode n = Body.SelectSingleNode(path);
                return n == null ? null : n.InnerText;
            }
            string name = path.Substring(path.LastIndexOf('/') + 1);
            return Match(Raw, "<" + name + ">(.*?)</" + name + ">");
        }

        static string Match(string s, string pattern)
        {
            var m = System.Text.RegularExpressions.Regex.Match(s, pattern, System.Text.RegularExpressions.RegexOptions.Singleline);
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
