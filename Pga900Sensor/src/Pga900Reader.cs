/*
 * Adapts BaseReader to the IReader interface for the PGA900 device. The explicit IReader members
 * for the DTR and RTS lines, port selection and opening hold no state of their own. Each forwards
 * to the BaseReader member of the same name, so the port and line settings live in the base class.
 */
using System;
using System.IO;
using BaseSensor_ns;

namespace Pga900Sensor
{
    public class Pga900Reader : BaseReader, IReader
    {
        #region IReader Members
        /// <summary>
        /// This is an explicit implementation, so it is reachable only through an IReader
        /// reference. On a Pga900Reader variable, the base member is used directly instead.
        /// </summary>
        bool IReader.isDTR { get { return base.isDTR; } }

        bool IReader.isRTS { get { return base.isRTS; } }

        /// <summary>
        /// setDTR and setRTS are write-only through IReader; the current line state is read back
        /// through isDTR and isRTS.
        /// </summary>
        bool IReader.setDTR { set { base.setDTR = value; } }

        bool IReader.setRTS { set { base.setRTS = value; } }

        void IReader.setPort(string portName)
        { base.setPort(portName); }

        void IReader.Open()
        { base.Open(); }
        #endregion

        #region IReader Members

        public void WriteMemory(Stream stream, ushort offset, ushort count)
        {
            throw new NotImplementedException();
        }

        public void WriteAllMemory(Stream stream)
        {
            throw new NotImplementedException();
        }

        public int WriteMemoryChanges(Stream newStream, Stream originalStream, ushort offset, ushort count)
        {
            throw new NotImplementedException();
        }

        public ushort readTIndexDAC()
        {
            throw new NotImplementedException();
        }

        public ushort readZeroDAC()
        {
            throw new NotImplementedException();
        }

        public ushort readGainDAC()
        {
            throw new NotImplementedException();
        }

        public int readNumTp()
        {
            throw new NotImplementedException();
        }

        public ushort readkVz()
        {
            throw new NotImplementedException();
        }

        public ushort readCalibratedkVz()
        {
            throw new NotImplementedException();
        }

        public Stream ReadAllEeprom(ushort length)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This overrides BaseReader.WriteEeprom, so a virtual call made through a BaseReader
        /// reference lands here.
        /// </summary>
        public override void WriteEeprom(Stream stream, ushort offset, ushort count)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
