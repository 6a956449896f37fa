using System.IO;

namespace BaseSensor_ns
{
    /// <summary>
    /// Методы для работы с длл и считывания информации с датчика
    /// </summary>
    public interface IReader
    {
        bool isDTR { get; }
        bool isRTS { get;  }
        /// <summary>
        /// Write-only setters for the DTR and RTS port lines; isDTR and isRTS report their state.
        /// </summary>
        bool setDTR { set; }
        bool setRTS { set; }

        /// <summary>
        /// Записать непрерывный участок memory (начиная с offset) с дополнительной задержкой перед записью
        /// </summary>
        void WriteMemory(Stream stream, ushort offset, ushort count);

        void WriteAllMemory(Stream stream);

        /// <summary>
        /// Записать только измененные в новой памяти ячейки
        /// </summary>
        int WriteMemoryChanges(Stream newStream, Stream originalStream, ushort offset, ushort count);

        /// <summary>
        /// Установка имени комм порта
        /// </summary>
        void setPort(string portName);

        /// <summary>
        /// Открыть правильный тип reader
        /// </summary>
        void Open();
        /// <summary>
        /// старший разряд постоянного нуля
        /// </summary>
        ushort readTIndexDAC();
        /// <summary>
        /// Температурный ноль
        /// </summary>
        ushort readZeroDAC();
        /// <summary>
        /// Температурный наклон
        /// </summary>
        ushort readGainDAC();
        /// <summary>
        /// Returns the number of temperature compensation points stored in the sensor.
        /// </summary>
        int readNumTp();
        /// <summary>
        /// Получить kVz с датчика если датчик откалиброван, иначе 0
        /// </summary>
        /// <returns>kVz с датчика если датчик откалиброван, иначе 0</returns>
        ushort readCalibratedkVz();
        /// <summary>
        /// Получить kVz с датчика
        /// </summary>
        /// <returns>kVz с датчика</returns>
        ushort readkVz();
        /// <summary>
        /// Считать весь eeprom (с 0-го адреса и указанной длины)
        /// </summary>
        Stream ReadAllEeprom(ushort length);
    }
}
