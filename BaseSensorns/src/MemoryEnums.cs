using System;

namespace BaseSensor_ns
{
    /// <summary>
    /// Тип класса для CPU
    /// </summary>
    enum MemoryType
    {
        Pga,
        Pga309,
        Pga900,
        FG4250
    }

    enum ReaderType
    {
        Emulator,
        Pga,
        Pga309,
        Pga900,
        FG4250
    }

    /// <summary>
    /// Температурная точка термокомпенсации
    /// </summary>
    public struct TempPoint
    {
        public ushort Index;
        public ushort ZeroAdjustmentDAC;
        public ushort GainAdjustmentDAC;
    }
}
