using System;

namespace Oblador.PGASensor
{
    public class PgaEepromException : Exception
    {
        public PgaEepromException()
        {
        }
    }

    public class PgaEepromFirstRegException : PgaEepromException
    {
        /// <summary>
        /// The base constructor sets no message; Message is built from Reg and Count on each
        /// access.
        /// </summary>
        public PgaEepromFirstRegException(ushort reg, byte count)
        {
            Reg = reg;
            Count = count;
        }

        public ushort Reg { get; private set; }
        public byte Count { get; private set; }

        public override string Message
        {
            get
            {
                // Count is shown as the register number and the raw Reg value in parentheses.
                return String.Format("Неверное значение первого регистра № {0} ({1})", Count, Reg);
            }
        }
    }

    public class PgaEepromChecksumException : PgaEepromException
    {
        public PgaEepromChecksumException(ChecksumType type)
        {
            Type = type;
        }

        /// <summary>
        /// Settable after construction, so Message reflects the current Type.
        /// </summary>
        public ChecksumType Type { get; set; }

        public override string Message
        {
            get
            {
                // Any type other than Registers falls through to the temperature-point message.
                if (Type == ChecksumType.Registers)
                {
                    return "Ошибка контрольной суммы внутренних регистров";
                }
                else
                {
                    return "Ошибка контрольной суммы температурных точек";
                }
            }
        }
    }
}
