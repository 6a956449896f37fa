using System;
using BaseSensor_ns;
using Oblador.PGASensor;

namespace CorrectZeroPGAU
{
    /// <summary>
    /// The serial reader of this program: created once, moved to a new port when the port
    /// changes, and opened on every request for a port.
    /// </summary>
    static class Factory
    {
        private static PgaReader reader;

        public static IReader GetReader()
        {
            if (reader == null)
                throw new ApplicationException("Не выбран COM-порт");
            return reader;
        }

        public static IReader GetReader(string portName)
        {
            if (reader == null)
                reader = new PgaReader();
            reader.setPort(portName);
            ((IReader)reader).Open();
            return reader;
        }
    }
}
