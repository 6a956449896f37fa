-- Database SensorData: the EEPROM image of each sensor, saved after the preliminary calculation
-- and after each calibration (PGA309SensorRecord in ObladorPGASensor).
CREATE TABLE PgaEepromData (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    DateTime DATETIME NOT NULL DEFAULT (datetime('now', 'localtime')),
    Serial INT NOT NULL,
    Data BLOB NOT NULL,
    Version TINYINT NOT NULL
);
