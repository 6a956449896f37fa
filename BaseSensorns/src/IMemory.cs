using System.IO;

namespace BaseSensor_ns
{
    /// <summary>
    /// Интерфейс памяти датчика
    /// </summary>
    public interface IMemory
    {
        /// <summary>
        /// Сумма зеркал
        /// </summary>
        uint TpNumber { get; set; }

        /// <summary>
        /// Серийный номер
        /// </summary>
        uint SerialNumber { get; set; }

        /// <summary>
        /// ТП
        /// </summary>
        TempPoint[] TempPoints { get; set; }



        DeviceType DeviceType { get; set; }

        bool PredvCalibr { get; set; }
        byte ConfigVersion { get; set; }
        decimal RT { get; set; }
        decimal Nelin { get; set; }
        ushort Kkvz { get; set; }
        ushort firstkVz { get; set; }
        ushort zeroCount { get; set; }
        int CoarseOffset { get; set; }
        long date { get; set; }
        bool isSupport3D { get; }
        LogPoint[] Log { get; set; }
        void WriteAll();
        void ReadAll();
        /// <summary>
        /// Записать в EEPROM только измененные ячейки
        /// </summary>
        /// <returns>Количество записанных ячеек</returns>
        int WriteAllChanges();
        void WriteInternalRegs();
        void WriteInternalReg(int n);
        #region функции для DeviceMemory
        ushort readTIndexDAC();
        ushort readZeroDAC();
        ushort readGainDAC();
        int readNumTp();
        ushort readCalibratedkVz();
        /// <summary>
        /// Получить kVz с датчика
        /// </summary>
        /// <returns>kVz с датчика</returns>
        ushort readkVz();
        #endregion функции для DeviceMemory

        Stream getBinaryData();
        /// <summary>
        /// BaseSensor.ReadAll treats null as success; any other string is an error message.
        /// </summary>
        string checkControlSum(bool isControlSumEx);

        void ClearMemory();
        Stream dumpMemory();
        string Serialize();
        void RestoreFromString(string data);
    }
}
