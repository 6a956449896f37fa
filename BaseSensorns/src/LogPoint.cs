/*
 * A log entry with an index, zero and gain DAC values and two flags, copied by value.
 */
using System;

namespace BaseSensor_ns
{
    /// <summary>
    /// Поддержка логирования
    /// </summary>
    public struct LogPoint
    {
        public ushort Index;
        public ushort ZeroAdjustmentDAC;
        public ushort GainAdjustmentDAC;
        public bool SetNull;
        public bool SetRange;
    }

}
