/*
 * Maps one row of the PgaEepromData table through LINQ to SQL attributes, holding a raw EEPROM
 * image and the serial number read from it. The stream constructor copies the whole stream into
 * Eeprom and then passes the same stream to EepromData.Parse, whose TpNumber becomes Serial.
 * GetEepromStream wraps the stored bytes back into a stream.
 */
namespace Oblador.PGASensor
{
    using System;
    using System.Data.Linq.Mapping;
    using System.IO;

    [Table(Name="PgaEepromData")]
    public class PGA309SensorRecord
    {
        public PGA309SensorRecord(Stream data) : this()
        {
            Eeprom = new byte[data.Length];
            // Rewinds first so the copy starts at byte 0, wherever the caller left the position.
            data.Position = 0L;
            data.Read(Eeprom, 0, Eeprom.Length);

            Serial = (int)EepromData.Parse(data).TpNumber;
        }

        public PGA309SensorRecord()        {
            Version = 0;
        }

        [Column(IsPrimaryKey=true, IsDbGenerated=true, Name="Id")]
        public int ID  { get; set; }
        [Column(Name="DateTime", CanBeNull=false, IsDbGenerated=true)]
        public DateTime DateTime  { get; set; }
        [Column(Name="Serial", CanBeNull=false)]
        public int Serial  { get; set; }
        [Column(Name="Data", CanBeNull=false)]
        public byte[] Eeprom  { get; set; }
        [Column(Name="Version", CanBeNull=false)]
        public byte Version  { get; set; }
        
        public Stream GetEepromStream()        {
            return new MemoryStream(Eeprom);
        }
    }
}
