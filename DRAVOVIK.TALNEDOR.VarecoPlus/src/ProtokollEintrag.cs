using System;
using System.Text;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Eine Tankung aus dem Protokoll einer Seite, wie frmLogData und frmDiagramm sie vom Gerät
    /// lesen. Die Werte kommen ungeteilt vom Gerät: Mengen und Durchflüsse in 1/100 l bzw. l/min,
    /// die Fehlerquote (diff_pet_gas) in 1/10 %.
    /// </summary>
    public class ProtokollEintrag
    {
        /// <summary>
        /// Jahr, Monat, Tag, Stunde, Minute, Sekunde.
        /// </summary>
        private readonly int[] iDatum;
        /// <summary>
        /// pet_amount, gas_amount, diff_pet_gas, gas_l_power, pet_l_power, start_pressure,
        /// end_pressure, start_temp, end_temp.
        /// </summary>
        private readonly float[] fWerte;

        /// <summary>
        /// Die Arrays werden kopiert, weil die Aufrufer dieselben Arrays für jede Tankung neu
        /// füllen. Die Seite (seiteA) braucht der Eintrag selbst nicht.
        /// </summary>
        public ProtokollEintrag(bool seiteA, int[] datum, float[] werte)
        {
            iDatum = (int[])datum.Clone();
            fWerte = (float[])werte.Clone();
        }

        /// <summary>
        /// Die Fehlerquote in %, z. B. 15,3 für diff_pet_gas 153.
        /// </summary>
        public double FQuote
        {
            get { return fWerte[2] / 10.0; }
        }

        public DateTime getDatum()
        {
            return new DateTime(iDatum[0], iDatum[1], iDatum[2], iDatum[3], iDatum[4], iDatum[5]);
        }

        /// <summary>
        /// Falsch bei einem Datum, das es nicht gibt (z. B. ein leerer Platz im Protokoll mit Monat 0).
        /// </summary>
        public bool DatumGueltig
        {
            get
            {
                try
                {
                    getDatum();
                    return true;
                }
                catch (ArgumentOutOfRangeException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Eine Zeile der Tankungstabelle in frmLogData: Datum, Benzin Menge und Durchfluss, Gas
        /// Menge und Durchfluss, Fehlerquote, Druck Start und Ende, Temperatur Start und Ende.
        /// </summary>
        public string toHTMLTableLine()
        {
            StringBuilder sb = new StringBuilder("<tr>");
            sb.Append("<td align=\"left\">").Append(getDatum().ToString()).Append("</td>");
            sb.Append("<td align=\"right\">").Append((fWerte[0] / 100.0).ToString("0.00")).Append("</td>");
            sb.Append("<td align=\"right\">").Append((fWerte[4] / 100.0).ToString("0.00")).Append("</td>");
            sb.Append("<td align=\"right\">").Append((fWerte[1] / 100.0).ToString("0.00")).Append("</td>");
            sb.Append("<td align=\"right\">").Append((fWerte[3] / 100.0).ToString("0.00")).Append("</td>");
            sb.Append("<td align=\"right\">").Append(FQuote.ToString("0.0")).Append("</td>");
            for (int i = 5; i < 9; i++)
            {
                sb.Append("<td align=\"right\">").Append(fWerte[i]).Append("</td>");
            }
            sb.Append("</tr>");
            return sb.ToString();
        }
    }
}
