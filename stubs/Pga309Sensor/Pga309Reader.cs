// Stand-in for the maker's Pga309Sensor library (not in this repository): the reader Factory names
// for SensorType.Pga309. It talks to the same PGA309 chip as PgaReader, so it is one.
using Oblador.PGASensor;

namespace Pga309Sensor
{
    public class Pga309Reader : PgaReader { }
}
