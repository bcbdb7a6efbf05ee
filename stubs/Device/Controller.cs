// Device stand-in (see Program.cs): the state one controller keeps and the replies built from it.
// Every reply is compact XML in the shape CommunicationManager's parser for that request reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Xml;

namespace DeviceStandIn
{
    /// <summary>One refuel record. Amounts and flows in 1/100 l and 1/100 l/min, diff in 1/10 %.</summary>
    class Refuel
    {
        public static readonly string[] Keys = { "refuel_nbr", "pet_amount", "gas_amount", "diff_pet_gas", "pet_l_power", "gas_l_power", "start_pressure", "end_pressure", "start_temp", "end_temp" };
        public DateTime At;
        public Dictionary<string, long> V = new Dictionary<string, long>();

        public Refuel(DateTime at, long nbr, long pet, long gas, long petFlow, long gasFlow, long p0, long p1, long t0, long t1)
        {
            At = at;
            long[] values = { nbr, pet, gas, pet > 0 ? (long)Math.Round((gas - pet) * 1000.0 / pet) : 0, petFlow, gasFlow, p0, p1, t0, t1 };
            for (int i = 0; i < Keys.Length; i++)
                V[Keys[i]] = values[i];
        }

        public string Xml(string attributes)
        {
            var sb = new StringBuilder("<entry" + attributes + ">" + Controller.E("refuel_nbr", V["refuel_nbr"]));
            sb.Append(Controller.DateTimeXml(At));
            for (int i = 1; i < Keys.Length; i++)
                sb.Append(Controller.E(Keys[i], V[Keys[i]]));
            return sb.Append("</entry>").ToString();
        }
    }

    /// <summary>One dispensing point (side a or b) of a controller.</summary>
    class Side
    {
        public readonly string Id;
        public readonly int Address;
        public string Error = "0";
        public int ErrCount, ErrOffT;
        public short[] Wet = { 12, 9, 7, 5, 4, 3, 2, 1, 0 }, Dry = { -8, -6, -5, -4, -3, -2, -2, -1, 0 };
        public readonly List<Refuel> Log = new List<Refuel>();
        // External log: read mode and the record indices still to be delivered (the cursor).
        public string ReadMode = "last";
        public List<int> Pending = new List<int>();
        // Measured values (1/100 l, 1/100 l/min); a dry measurement runs while DryRunning is set.
        public double Pet, Gas, Ref, PetFlow, GasFlow, RefFlow;
        public int Pressure = 1013, StartPressure = 1013, Temp = 215;
        public bool DryRunning;
        public DateTime DryEnd, Last;

        public Side(string id, int address)
        {
            Id = id;
            Address = address;
        }
    }

    class Controller
    {
        static readonly int[] Flows = { 15, 19, 22, 25, 28, 31, 35, 40, 45 };
        const double CaliStepSeconds = 5;
        const string Settings1Start = "zv_logic=1;err_up_limit=115;err_low_limit=85;err_off_time=60;refuel_timeout=30;min_pet_flow=10;min_duration=5;max_err_count=10;valve_frequ=50;cont_typ=2;gas_drv_typ=0;valve_typ=1;pump_typ=0;overrun_time=3;pump_nbr=1;k_factor_ref=1000;over_corr_fac=0;country_code=49;voltage_imp=1;voltage_vfs=0;"
            + "pulse_valency_ref=100;pulse_valency_side_a_petrol=100;pulse_valency_side_a_gas=100;pulse_valency_side_b_petrol=100;pulse_valency_side_b_gas=100;"
            + "mf_a_k=100;mf_a_k_dry=99;fc_a_k=98;temp_mon_a=0;k_fac_cali_a=1000;mf_b_k=100;mf_b_k_dry=99;fc_b_k=98;temp_mon_b=0;k_fac_cali_b=1000;pet_pulse_mode_mode=continuous;pet_pulse_mode_max_packet_length=100";
        const string Settings2Start = "ts_name=Station Nord;ts_street=Hauptstr. 1;ts_location=Berlin;ts_postal_code=10115;zs_typ=VP2;zs_year=2019";

        public readonly string DeviceId;
        public string LogKind = "int", SwVersion = "1.12", HwVersion = "2.0";
        public readonly Side A, B;
        public readonly Dictionary<string, string> Users;
        readonly Dictionary<string, string> s1 = new Dictionary<string, string>(), s2 = new Dictionary<string, string>();
        TimeSpan clockOffset;
        string caliState = "idle", caliSide = "a";
        int caliLow, caliUp;
        long caliFlow, caliRef;
        DateTime caliStart;
        readonly List<string[]> accLog = new List<string[]>();
        /// <summary>What the last request did, for the console log.</summary>
        public string Note = "";

        public Controller(XmlElement e, Dictionary<string, string> users)
        {
            Users = users;
            DeviceId = e.GetAttribute("device_id");
            A = new Side("a", int.Parse(e.GetAttribute("a")));
            B = new Side("b", int.Parse(e.GetAttribute("b")));
            s1["zs_nbr_a"] = A.Address.ToString();
            s1["zs_nbr_b"] = B.Address.ToString();
            foreach (string kv in Settings1Start.Split(';'))
                s1[kv.Split('=')[0]] = kv.Split('=')[1];
            foreach (string kv in Settings2Start.Split(';'))
                s2[kv.Split('=')[0]] = kv.Split('=')[1];
            s2["zs_serial"] = DeviceId;
            foreach (XmlAttribute at in e.Attributes)
            {
                if (at.Name == "log") LogKind = at.Value;
                else if (at.Name == "sw_version") SwVersion = at.Value;
                else if (at.Name == "hw_version") HwVersion = at.Value;
                else if (s1.ContainsKey(at.Name)) s1[at.Name] = at.Value;
                else if (s2.ContainsKey(at.Name)) s2[at.Name] = at.Value;
                else if (at.Name != "device_id" && at.Name != "a" && at.Name != "b")
                    throw new FormatException("controller " + DeviceId + ": unknown attribute " + at.Name);
            }
            foreach (XmlElement se in e.SelectNodes("side"))
            {
                Side s = se.GetAttribute("id") == "b" ? B : A;
                if (se.HasAttribute("curr_err_count")) s.ErrCount = int.Parse(se.GetAttribute("curr_err_count"));
                if (se.HasAttribute("curr_err_off_t")) s.ErrOffT = int.Parse(se.GetAttribute("curr_err_off_t"));
                if (se.HasAttribute("error")) s.Error = se.GetAttribute("error");
                foreach (XmlElement r in se.SelectNodes("refuel"))
                {
                    Func<string, long, long> n = (name, dflt) => r.HasAttribute(name) ? long.Parse(r.GetAttribute(name)) : dflt;
                    long pet = n("pet_amount", 0), gas = n("gas_amount", 0), petFlow = n("pet_l_power", 3500), p0 = n("start_pressure", 1013), t0 = n("start_temp", 15);
                    long nbr = n("refuel_nbr", s.Log.Count == 0 ? 1 : s.Log[s.Log.Count - 1].V["refuel_nbr"] + 1);
                    s.Log.Add(new Refuel(DateTime.Parse(r.GetAttribute("at"), CultureInfo.InvariantCulture), nbr, pet, gas, petFlow,
                        n("gas_l_power", pet > 0 ? petFlow * gas / pet : petFlow), p0, n("end_pressure", p0), t0, n("end_temp", t0)));
                }
            }
            foreach (Side s in new[] { A, B })
            {
                if (s.Log.Count > 0)
                {
                    s.Pet = s.Ref = s.Log[s.Log.Count - 1].V["pet_amount"];
                    s.Gas = s.Log[s.Log.Count - 1].V["gas_amount"];
                }
                SetReadMode(s, "last", DateTime.MinValue);
            }
        }

        /// <summary>Answers one request with the complete reply XML, echoing the header's id and v.</summary>
        public string Handle(Request r)
        {
            DateTime now = DateTime.Now;
            Update(now);
            Note = "";
            string body;
            try
            {
                body = Reply(r, now);
            }
            catch (Exception ex)
            {
                body = Nak(ex.Message);
            }
            if (Note.Length == 0)
                Note = System.Text.RegularExpressions.Regex.Match(body, "<result>([^<]*)</result>").Groups[1].Value;
            if (Note.Length == 0)
                Note = "ok";
            return "<?xml version=\"1.0\"?><header id=\"" + SecurityElement.Escape(r.Id) + "\" v=\"" + SecurityElement.Escape(r.VText) + "\">" + body + "</header>";
        }

        string Reply(Request r, DateTime now)
        {
            Side s = r.Get("side") == "a" ? A : r.Get("side") == "b" ? B : null;
            string t = r.Typ, sideEl = s == null ? "" : E("side", s.Id);
            switch (t)
            {
                case "access":
                    {
                        string user = (r.Get("user") ?? "").Trim(), pw = r.Get("password") ?? "";
                        string result = !Users.ContainsKey(user) ? "denied, unknown user" : Users[user] != pw ? "denied, wrong password" : "successful";
                        accLog.Add(new[] { (now + clockOffset).ToString("s"), user.Length > 0 ? user : "-", result });
                        if (accLog.Count > 50)
                            accLog.RemoveAt(0);
                        Note = "user '" + user + "': " + result;
                        return Resp(t, E("result", result));
                    }
                case "state":
                    return Resp(t, E("device_id", DeviceId) + E("sw_version", SwVersion) + E("hw_version", HwVersion) + DateTimeXml(now + clockOffset)
                        + "<side id=\"a\">" + E("state", StateOf(A)) + E("error", A.Error) + "</side><side id=\"b\">" + E("state", StateOf(B)) + E("error", B.Error) + "</side>");
                case "get_settings_1":
                    Note = "v=" + r.V;
                    return Resp(t, Settings1(r.V));
                case "set_settings_1":
                    {
                        if (r.Body == null)
                            return Nak("request not well-formed");
                        int changed = 0;
                        foreach (XmlNode x in r.Body.ChildNodes)
                        {
                            if (x.Name == "pulse_valency")
                            {
                                changed += Put("pulse_valency_ref", x.SelectSingleNode("ref"));
                                foreach (string ab in new[] { "a", "b" })
                                    foreach (string fuel in new[] { "petrol", "gas" })
                                        changed += Put("pulse_valency_side_" + ab + "_" + fuel, x.SelectSingleNode("side/" + ab + "/" + fuel));
                            }
                            else if (x.Name == "side" || x.Name == "pet_pulse_mode")
                            {
                                foreach (XmlNode c in x.ChildNodes)
                                    changed += Put(x.Name == "side" ? SideKey(c.Name, ((XmlElement)x).GetAttribute("id")) : "pet_pulse_mode_" + c.Name, c);
                            }
                            else
                                changed += Put(x.Name, x);
                        }
                        Note = changed + " value(s) changed";
                        return Resp(t, E("result", "ok"));
                    }
                case "get_settings_2":
                    {
                        var sb = new StringBuilder();
                        foreach (var kv in s2)
                            if (kv.Key != "zs_serial" || r.V > 4)
                                sb.Append(E(kv.Key, kv.Value));
                        return Resp(t, sb.ToString());
                    }
                case "set_settings_2":
                    foreach (string key in new List<string>(s2.Keys))
                    {
                        string v = r.Get(key);
                        if (v != null && v.Trim().Length > 0)
                            s2[key] = v;
                    }
                    return Resp(t, E("result", "ok"));
                case "get_err_state":
                    if (s == null) return Nak("unknown side");
                    Note = s.ErrCount + " error(s), off " + s.ErrOffT + " s";
                    return Resp(t, sideEl + E("curr_err_off_t", s.ErrOffT) + E("curr_err_count", s.ErrCount));
                case "set_err_state":
                    if (s == null) return Nak("unknown side");
                    s.ErrOffT = Int(r.Get("curr_err_off_t"), s.ErrOffT);
                    s.ErrCount = Int(r.Get("curr_err_count"), s.ErrCount);
                    return Resp(t, sideEl + E("result", "ok"));
                case "get_meas_val":
                    {
                        if (s == null) return Nak("unknown side");
                        long pet = R(s.Pet), gas = R(s.Gas), refA = R(s.Ref);
                        long vapor = s.PetFlow > 0 ? (long)Math.Round(s.GasFlow * 1000 / s.PetFlow) : pet > 0 ? gas * 1000 / pet : 0;
                        return Resp(t, sideEl + E("pet_amount", pet) + E("gas_amount", gas) + E("diff_pet_gas", pet > 0 ? (long)Math.Round((gas - pet) * 1000.0 / pet) : 0)
                            + E("pet_l_power", R(s.PetFlow)) + E("gas_l_power", R(s.GasFlow)) + E("ref_amount", refA) + E("ref_l_power", R(s.RefFlow))
                            + E("diff_pet_ref", refA > 0 ? (long)Math.Round((pet - refA) * 1000.0 / refA) : 0) + E("power_vapor_rec", vapor)
                            + E("curr_pressure", s.Pressure) + E("curr_temp", s.Temp));
                    }
                case "start_dry_meas":
                    {
                        if (s == null) return Nak("unknown side");
                        double flow = Dbl(r.Get("flow_rate"), 0), duration = Dbl(r.Get("duration"), 0);
                        if (s.DryRunning || (caliState == "running" && caliSide == s.Id) || flow <= 0 || duration <= 0)
                            return Resp(t, sideEl + E("result", "not started"));
                        s.DryRunning = true;
                        s.Pet = s.Gas = s.Ref = 0;
                        s.PetFlow = flow;
                        s.GasFlow = flow * Dbl(s1["mf_" + s.Id + "_k_dry"], 100) / 100;
                        s.RefFlow = flow * 1000 / Dbl(s1["k_factor_ref"], 1000);
                        s.StartPressure = s.Pressure;
                        s.Last = now;
                        s.DryEnd = now.AddSeconds(duration / Program.Speed);
                        Note = "started, " + flow + " for " + duration + " s";
                        return Resp(t, sideEl + E("result", "started"));
                    }
                case "stop_dry_meas":
                    if (s == null) return Nak("unknown side");
                    if (s.DryRunning)
                        EndDry(s, false);
                    return Resp(t, sideEl + E("result", "stopped"));
                case "start_autocali":
                    {
                        if (s == null) return Nak("unknown side");
                        int low = Int(r.Get("low_flow_end"), -1), up = Int(r.Get("up_flow_end"), -1);
                        if (caliState == "running" || A.DryRunning || B.DryRunning || low < 0 || up < low || up >= Flows.Length)
                            return Resp(t, sideEl + E("result", "not started"));
                        caliState = "running";
                        caliSide = s.Id;
                        caliLow = low;
                        caliUp = up;
                        caliStart = now;
                        Update(now);
                        return Resp(t, sideEl + E("result", "started"));
                    }
                case "stop_autocali":
                    if (caliState == "running")
                        caliState = "stopped";
                    return Resp(t, E("result", "stopped"));
                case "state_autocali":
                    Note = caliState + " " + caliSide + " " + caliFlow;
                    return Resp(t, E("state", caliState) + E("side", caliSide) + E("cali_flow_rate", caliFlow) + E("ref_flow_rate", caliRef));
                case "get_refuel_log_state":
                    if (s == null) return Nak("unknown side");
                    Note = "end_ind " + (s.Log.Count - 1);
                    return Resp(t, sideEl + E("device", LogKind) + E("end_ind", s.Log.Count - 1) + E("read_mode", s.ReadMode));
                case "get_refuel_log":
                    {
                        if (s == null) return Nak("unknown side");
                        int ind = Int(r.Get("ind"), -1);
                        if (ind < 0 || ind >= s.Log.Count)
                            return Nak("no entry " + r.Get("ind"));
                        Note = "ind " + ind + ", refuel_nbr " + s.Log[ind].V["refuel_nbr"];
                        return Resp(t, sideEl + E("ind", ind) + s.Log[ind].Xml(""));
                    }
                case "set_refuel_log_mode":
                    {
                        if (s == null) return Nak("unknown side");
                        string mode = r.Get("mode") ?? "last";
                        DateTime from = new DateTime(Int(r.Get("date/year"), 2000), Int(r.Get("date/month"), 1), Int(r.Get("date/day"), 1),
                            Int(r.Get("time/hour"), 0), Int(r.Get("time/min"), 0), Int(r.Get("time/sec"), 0));
                        SetReadMode(s, mode, from);
                        Note = mode + (mode == "from" ? " " + from.ToString("s") : "") + ", " + s.Pending.Count + " record(s) to read";
                        return Resp(t, sideEl + E("result", "ok"));
                    }
                case "get_refuel_log_ext":
                    {
                        if (s == null) return Nak("unknown side");
                        int num = Math.Min(Math.Max(Int(r.Get("num"), 5), 1), s.Pending.Count);
                        var sb = new StringBuilder();
                        for (int i = 0; i < num; i++)
                            sb.Append(s.Log[s.Pending[i]].Xml(" ind=\"" + s.Pending[i] + "\""));
                        s.Pending.RemoveRange(0, num);
                        Note = num + " record(s), " + s.Pending.Count + " left";
                        return Resp(t, E("num", num) + (num == 0 ? "<entries/>" : "<entries>" + sb + "</entries>"));
                    }
                case "get_acc_log_state":
                    return Resp(t, E("end_ind", accLog.Count - 1));
                case "get_acc_log":
                    {
                        int ind = Int(r.Get("ind"), -1);
                        if (ind < 0 || ind >= accLog.Count)
                            return Nak("no entry " + r.Get("ind"));
                        return Resp(t, E("ind", ind) + E("user", accLog[ind][1]) + DateTimeXml(DateTime.Parse(accLog[ind][0], CultureInfo.InvariantCulture)) + E("result", accLog[ind][2]));
                    }
                case "set_clock":
                    {
                        var clock = new DateTime(Int(r.Get("date/year"), -1), Int(r.Get("date/month"), -1), Int(r.Get("date/day"), -1),
                            Int(r.Get("time/hour"), -1), Int(r.Get("time/min"), -1), Int(r.Get("time/sec"), -1));
                        clockOffset = clock - now;
                        Note = "clock " + clock.ToString("s");
                        return Resp(t, E("result", "ok"));
                    }
                case "get_sys_errors":
                    return Resp(t, E("req_order", Int(r.Get("req_order"), 0)) + E("side_a", A.Error) + E("side_b", B.Error));
                case "reset_sys_error":
                    if (s == null) return Nak("unknown side");
                    s.Error = "0";
                    return Resp(t, sideEl + E("result", "ok"));
                case "get_corr_openloop":
                    if (s == null) return Nak("unknown side");
                    return Resp(t, "<side id=\"" + s.Id + "\"><wet>" + Corr(s.Wet) + "</wet><dry>" + Corr(s.Dry) + "</dry></side>");
                case "set_corr_openloop":
                    {
                        XmlElement se = r.Body == null ? null : (XmlElement)r.Body.SelectSingleNode("side");
                        s = se == null ? null : se.GetAttribute("id") == "a" ? A : se.GetAttribute("id") == "b" ? B : null;
                        if (s == null) return Nak("unknown side");
                        for (int i = 0; i < Flows.Length; i++)
                        {
                            s.Wet[i] = (short)Int(Text(se.SelectSingleNode("wet/corr_" + Flows[i])), s.Wet[i]);
                            s.Dry[i] = (short)Int(Text(se.SelectSingleNode("dry/corr_" + Flows[i])), s.Dry[i]);
                        }
                        Note = "side " + s.Id;
                        return Resp(t, E("side", s.Id) + E("result", "ok"));
                    }
                default:
                    return Nak("unknown request " + t);
            }
        }

        /// <summary>Settings 1 in the shape sendGetSettings1Request reads for protocol version v.</summary>
        string Settings1(int v)
        {
            var sb = new StringBuilder();
            Action<string> add = key => sb.Append(E(key, s1[key]));
            foreach (string key in new[] { "zs_nbr_a", "zs_nbr_b", "zv_logic", "err_up_limit", "err_low_limit", "err_off_time", "refuel_timeout", "min_pet_flow", "min_duration", "max_err_count", "valve_frequ", "cont_typ" })
                add(key);
            if (v > 7) add("gas_drv_typ");
            add("valve_typ");
            if (v > 1) add("pump_typ");
            add("overrun_time");
            add("pump_nbr");
            add("k_factor_ref");
            if (v > 3) add("over_corr_fac");
            add("country_code");
            add("voltage_imp");
            add("voltage_vfs");
            sb.Append("<pulse_valency>" + E("ref", s1["pulse_valency_ref"]) + "<side>");
            foreach (string ab in new[] { "a", "b" })
                sb.Append("<" + ab + ">" + E("petrol", s1["pulse_valency_side_" + ab + "_petrol"]) + E("gas", s1["pulse_valency_side_" + ab + "_gas"]) + "</" + ab + ">");
            sb.Append("</side></pulse_valency>");
            if (v > 5)
            {
                string[] fields = v > 10 ? new[] { "mf_k", "mf_k_dry", "fc_k", "temp_mon", "k_fac_cali" } : v > 9 ? new[] { "mf_k", "fc_k", "temp_mon", "k_fac_cali" }
                    : v > 6 ? new[] { "mf_k", "fc_k", "temp_mon" } : new[] { "mf_k", "fc_k" };
                foreach (string ab in new[] { "a", "b" })
                {
                    sb.Append("<side id=\"" + ab + "\">");
                    foreach (string f in fields)
                        sb.Append(E(f, s1[SideKey(f, ab)]));
                    sb.Append("</side>");
                }
            }
            if (v > 11)
                sb.Append("<pet_pulse_mode>" + E("mode", s1["pet_pulse_mode_mode"]) + E("max_packet_length", s1["pet_pulse_mode_max_packet_length"]) + "</pet_pulse_mode>");
            return sb.ToString();
        }

        /// <summary>Key of a side block element: mf_k → mf_a_k, mf_k_dry → mf_a_k_dry, temp_mon → temp_mon_a.</summary>
        static string SideKey(string name, string ab)
        {
            return name.StartsWith("mf_") || name.StartsWith("fc_") ? name.Substring(0, 3) + ab + "_" + name.Substring(3) : name + "_" + ab;
        }

        /// <summary>Stores a written settings 1 value; an empty element keeps the old one.</summary>
        int Put(string key, XmlNode x)
        {
            string v = Text(x);
            if (!s1.ContainsKey(key) || v == null || v.Trim().Length == 0 || s1[key] == v.Trim())
                return 0;
            s1[key] = v.Trim();
            return 1;
        }

        string StateOf(Side s)
        {
            return s.DryRunning ? "refueling active" : caliState == "running" && caliSide == s.Id ? "calibration active" : "idle";
        }

        /// <summary>Moves the running dry measurements and the auto-calibration on to now.</summary>
        void Update(DateTime now)
        {
            foreach (Side s in new[] { A, B })
            {
                if (!s.DryRunning)
                    continue;
                DateTime until = now < s.DryEnd ? now : s.DryEnd;
                double minutes = (until - s.Last).TotalSeconds * Program.Speed / 60;
                s.Pet += s.PetFlow * minutes;
                s.Gas += s.GasFlow * minutes;
                s.Ref += s.RefFlow * minutes;
                s.Pressure = s.StartPressure + (int)(s.Pet / 2000);
                s.Last = until;
                if (now >= s.DryEnd)
                    EndDry(s, true);
            }
            if (caliState == "running")
            {
                int steps = caliUp - caliLow + 1;
                int step = (int)((now - caliStart).TotalSeconds * Program.Speed / CaliStepSeconds);
                if (step >= steps)
                {
                    caliState = "finished";
                    step = steps - 1;
                }
                caliFlow = Flows[caliLow + step] * 1000L;
                caliRef = (long)(caliFlow * Dbl(s1["mf_" + caliSide + "_k_dry"], 100) / 100);
            }
        }

        /// <summary>Ends a dry measurement; one that ran its full duration is added to the side's refuel log.</summary>
        void EndDry(Side s, bool completed)
        {
            if (completed && s.Pet > 0)
            {
                long nbr = s.Log.Count == 0 ? 1 : s.Log[s.Log.Count - 1].V["refuel_nbr"] + 1;
                s.Log.Add(new Refuel(s.DryEnd + clockOffset, nbr, R(s.Pet), R(s.Gas), R(s.PetFlow), R(s.GasFlow), s.StartPressure, s.Pressure, s.Temp / 10, s.Temp / 10));
                Program.Log("controller " + DeviceId + " side " + s.Id + ": dry measurement finished, refuel_nbr " + nbr + " logged");
            }
            s.DryRunning = false;
            s.PetFlow = s.GasFlow = s.RefFlow = 0;
        }

        /// <summary>Resets the external log cursor: "from" delivers the records since the date, oldest first; any other mode the newest first.</summary>
        static void SetReadMode(Side s, string mode, DateTime from)
        {
            s.ReadMode = mode;
            s.Pending.Clear();
            for (int i = 0; i < s.Log.Count; i++)
                if (mode != "from" || s.Log[i].At >= from)
                    s.Pending.Add(i);
            if (mode != "from")
                s.Pending.Reverse();
        }

        static string Corr(short[] values)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < Flows.Length; i++)
                sb.Append(E("corr_" + Flows[i], values[i]));
            return sb.ToString();
        }

        internal static string DateTimeXml(DateTime d)
        {
            return "<date>" + E("year", d.Year) + E("month", d.Month) + E("day", d.Day) + "</date><time>" + E("hour", d.Hour) + E("min", d.Minute) + E("sec", d.Second) + "</time>";
        }

        internal static string E(string name, object value)
        {
            return "<" + name + ">" + SecurityElement.Escape(Convert.ToString(value, CultureInfo.InvariantCulture)) + "</" + name + ">";
        }

        static string Resp(string typ, string inner)
        {
            return "<response typ=\"" + typ + "\">" + inner + "</response>";
        }

        static string Nak(string why)
        {
            return Resp("not_acknowledge", E("result", why));
        }

        static long R(double d)
        {
            return (long)Math.Round(d);
        }

        static string Text(XmlNode x)
        {
            return x == null ? null : x.InnerText;
        }

        static int Int(string s, int fallback)
        {
            int v;
            return int.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : fallback;
        }

        /// <summary>Numbers as the controller reads them: digits, '.' for decimals.</summary>
        static double Dbl(string s, double fallback)
        {
            double v;
            return double.TryParse((s ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : fallback;
        }
    }
}
