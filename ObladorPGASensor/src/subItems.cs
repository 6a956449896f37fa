/*
 * Declares shared types: four checksum kinds and a reader contract covering port control, internal
 * registers and whole-EEPROM reads and writes. It also holds a log point that pairs an index with
 * zero and gain DAC codes and two flags, and the ADC2X enum, which sits in the Registers
 * namespace.
 */
namespace Oblador.PGASensor
{
    using Oblador.PGASensor.Registers;
    using System;

    public enum ChecksumType
    {
        Registers,
        TempPoints,
        LogAndTpNum,
        UserData
    }

    public interface IPgaReader
    {
        string PortName { get; set; }

        void Open();
        void Close();
        void WriteToPGARegister(ushort register, byte address);
        ushort ReadFromPGARegister(byte address);
        int ReadNumTp();
        ushort ReadkVz();
        ushort ReadCalibratedkVz();
        System.IO.Stream ReadAllEeprom(ushort length);
        System.IO.Stream FastReadEepromMin(ushort length);
        void WriteEepromZero();
        int WriteEepromChanges(System.IO.Stream newStream, System.IO.Stream originalStream, ushort offset, ushort count);
        void EraseEeprom(ushort length);
        void WriteAllEeprom(System.IO.Stream stream);
    }

    public struct LogPoint
    {
        public ushort Index;
        /// <summary> Zero adjustment DAC </summary>
        public ushort ZeroAdjustmentDAC;
        /// <summary> Gain adjustment DAC </summary>
        public ushort GainAdjustmentDAC;
        /// <summary> Установлен ноль </summary>
        public bool SetNull;        
        public bool SetRange ;
    }

    #region Enums

    namespace Registers
    {
        /// <summary>
        /// One-bit enum used by Register6.ADC2X; its Description texts are what the register dump
        /// prints.
        /// </summary>
        public enum ADC2X
        {
            [System.ComponentModel.Description("1X (6 мс типично)")]
            x1 = 0,
            [System.ComponentModel.Description("2X (3 мс типично)")]
            x2 = 1,
        }
    }
    #endregion // Enums

}
