/*
 * Builds a panel containing a label, a text box, a button and a group box with a check box. It
 * saves the panel as XML with PageSerializer, loads it back with PageDeserializer and walks both
 * control trees side by side. Each control is reduced to a text description, and any two
 * descriptions that differ count as a mismatch. The process exits with 0 only when every control
 * matches, and with 1 on a failed save or any mismatch.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVOVIK.Serializer;

namespace PageRoundTrip
{
    /// <summary>
    /// Baut eine Seite aus Controls beider Bibliotheken, speichert sie als XML, öffnet sie wieder
    /// und vergleicht jedes Control mit dem gespeicherten.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // With no argument the file goes to the temp folder as Seite.xml and is overwritten
            // each run.
            string datei = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "Seite.xml");

            DRAVOVIK.Controls.Containers.DRAVOVIKPanel seite = new DRAVOVIK.Controls.Containers.DRAVOVIKPanel();
            seite.Name = "Seite";
            seite.Size = new Size(320, 200);
            DRAVOVIK.Controls.Texte.DRAVOVIKLabel label = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            label.Name = "lblName"; label.Text = "Name:"; label.Location = new Point(10, 12); label.TextAlign = ContentAlignment.MiddleRight;
            GaltaVan.DRAVOVIKTextBox textBox = new GaltaVan.DRAVOVIKTextBox();
            // MaxLength and ReadOnly are set away from their defaults so that Serialize has to
            // write them and the reload has to restore them.
            textBox.Name = "txtName"; textBox.Text = "Muster"; textBox.Location = new Point(80, 10); textBox.MaxLength = 20; textBox.ReadOnly = true;
            GaltaVan.DRAVOVIKButton button = new GaltaVan.DRAVOVIKButton();
            // Enabled false checks that a non-default state survives the round trip.
            button.Name = "btnOk"; button.Text = "OK"; button.Location = new Point(220, 150); button.Size = new Size(80, 30); button.Enabled = false;
            DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox gruppe = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            gruppe.Name = "grpOptionen"; gruppe.Text = "Optionen"; gruppe.Location = new Point(10, 50); gruppe.Size = new Size(200, 80);
            DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox checkBox = new DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox();
            checkBox.Name = "chkAktiv"; checkBox.Text = "aktiv"; checkBox.Checked = true; checkBox.Location = new Point(10, 25);
            // Nesting the check box inside the group tests child controls one level deeper.
            gruppe.Controls.Add(checkBox);
            // The order of AddRange fixes the child indexes, and Vergleiche pairs children by
            // index, so the loaded page must keep this order.
            seite.Controls.AddRange(new Control[] { label, textBox, gruppe, button });

            // A failed save ends with exit code 1 before anything is loaded.
            if (!PageSerializer.createPage(seite).Save(datei))
            {
                Console.WriteLine("Speichern nach " + datei + " fehlgeschlagen");
                return 1;
            }
            Console.WriteLine("Gespeichert: " + datei);
            // If Ctrl is null, the root and every child are reported as "fehlt" and counted.
            Control geladen = PageDeserializer.openPage(datei).Ctrl;
            int fehler = Vergleiche(seite, geladen);
            Console.WriteLine(fehler == 0 ? "Alle Controls sind mit Text, Position und Einstellungen zurückgekommen." : fehler + " Abweichung(en)");
            return fehler == 0 ? 0 : 1;
        }

        /// <summary>
        /// Gibt je Control das Original und das geladene aus; zählt Controls, die abweichen.
        /// </summary>
        static int Vergleiche(Control original, Control geladen)
        {
            // The comparison is a plain string compare. A loaded text box showing ReadOnly=False
            // against ReadOnly=True counts as 1.
            string a = Beschreibe(original), b = geladen == null ? "fehlt" : Beschreibe(geladen);
            int fehler = a == b ? 0 : 1;
            Console.WriteLine((fehler == 0 ? "gleich     " : "VERSCHIEDEN") + " " + a + (fehler == 0 ? "" : "\n            geladen: " + b));
            // Type names are printed for inspection only and do not affect the count.
            Console.WriteLine("            " + original.GetType().FullName + " -> " + (geladen == null ? "-" : geladen.GetType().FullName));
            // Original children with no counterpart at the same index are compared against null
            // and counted; extra loaded children are not checked.
            for (int i = 0; i < original.Controls.Count; i++)
                fehler += Vergleiche(original.Controls[i], geladen != null && i < geladen.Controls.Count ? geladen.Controls[i] : null);
            return fehler;
        }

        static string Beschreibe(Control c)
        {
            string s = c.Name + " Text=\"" + c.Text + "\" Ort=" + c.Location.X + "," + c.Location.Y + " Größe=" + c.Size.Width + "x" + c.Size.Height + " Enabled=" + c.Enabled;
            // The extra fields are added only when a control derives from the matching WinForms
            // class, so only then do they take part in the comparison.
            if (c is CheckBox) s += " Checked=" + ((CheckBox)c).Checked;
            if (c is TextBox) s += " MaxLength=" + ((TextBox)c).MaxLength + " ReadOnly=" + ((TextBox)c).ReadOnly;
            if (c is Label) s += " TextAlign=" + ((Label)c).TextAlign;
            return s;
        }
    }
}
