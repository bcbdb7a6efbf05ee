-- Schema der Datenbank des Programms (SQLite). DBConnect wendet es an, wenn die Datenbankdatei neu
-- angelegt wird.

-- Einstellungen als Name/Wert-Paare; benutzt werden 'PortName' und 'DispenserPoints'.
CREATE TABLE IF NOT EXISTS Settings (
  OptionName  TEXT NOT NULL PRIMARY KEY,
  OptionValue TEXT
);

-- Vom Gerät gelesene Tankungen. RefuelDate ist Text im Datumsformat des Programms
-- (yyyy-MM-dd HH:mm:ss), damit Vergleich und Sortierung als Text stimmen. Mengen und Durchflüsse
-- in l bzw. l/min, DiffPetGas in %. DOUBLE statt REAL, weil Mono.Data.Sqlite REAL als Single liest.
CREATE TABLE IF NOT EXISTS Tankungen (
  ID            INTEGER PRIMARY KEY AUTOINCREMENT,
  Serialnr      TEXT,
  ZsNummer      TEXT,
  RefuelDate    TEXT,
  RefuelNbr     TEXT,
  GasAmount     DOUBLE,
  GasFlowrate   DOUBLE,
  PetAmount     DOUBLE,
  PetFlowrate   DOUBLE,
  DiffPetGas    DOUBLE,
  StartPressure TEXT,
  EndPressure   TEXT,
  StartTemp     TEXT,
  EndTemp       TEXT
);

-- Für die Prüfung, ob eine Tankung schon gespeichert ist.
CREATE INDEX IF NOT EXISTS ix_Tankungen_RefuelNbr ON Tankungen (Serialnr, ZsNummer, RefuelNbr);
