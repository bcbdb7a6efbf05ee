using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace DRAVOVIK.TSS.DataBase
{
    /// <summary>
    /// Zugriff auf die SQLite-Datenbank des Programms (Tabellen Settings und Tankungen). Jeder
    /// Aufruf öffnet eine eigene Verbindung; Oberfläche und Hintergrundthread können so zugleich
    /// schreiben, eine gesperrte Datenbank wird bis zu 30 s erneut versucht.
    /// </summary>
    public class DBConnect
    {
        /// <summary>
        /// Die Datenbankdatei; Program setzt sie beim Start.
        /// </summary>
        public static string Datenbankdatei = "VarecoPlus.db3";

        /// <summary>
        /// Das Schema für eine neue Datenbankdatei; es liegt neben dem Programm.
        /// </summary>
        public static string Schemadatei = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql");

        private static readonly object sperre = new object();

        /// <summary>
        /// Legt die Datenbankdatei mit dem Schema an, wenn sie noch nicht existiert.
        /// </summary>
        public DBConnect()
        {
            lock (sperre)
            {
                if (!File.Exists(Datenbankdatei))
                {
                    string schema = File.ReadAllText(Schemadatei);
                    using (SqliteConnection conn = oeffnen())
                    using (SqliteCommand cmd = new SqliteCommand(schema, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Führt eine Abfrage aus und gibt ihr Ergebnis als Tabelle zurück.
        /// </summary>
        public DataTable getDatatable(string sql)
        {
            DataTable dt = new DataTable();
            using (SqliteConnection conn = oeffnen())
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Führt INSERT, UPDATE oder DELETE aus und gibt die Zahl der geänderten Zeilen zurück.
        /// Alle Aufrufer geben als zweiten Wert false; er ändert nichts.
        /// </summary>
        public int DirectDataManipulation(string sql, bool bOption)
        {
            using (SqliteConnection conn = oeffnen())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        private static SqliteConnection oeffnen()
        {
            SqliteConnection conn = new SqliteConnection("Data Source=" + Datenbankdatei + ";Version=3;Default Timeout=30");
            conn.Open();
            return conn;
        }
    }
}
