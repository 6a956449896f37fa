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
        /// The base constructor sets no message; Message is built from Reg and Index on each
        /// access.
        /// </summary>
        public PgaEepromFirstRegException(ushort reg, byte index)
        {
            Reg = reg;
            Index = index;
        }

        public ushort Reg { get; private set; }
        public byte Index { get; private set; }

        public override string Message
        {
            get
            {
                // Index is shown as the register number and the raw Reg value in parentheses.
                return String.Format("Неверное значение первого регистра № {0} ({1})", Index, Reg);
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
