/*
 * Emulates the PGA sensor reader without hardware, so code written against IReader can run with no
 * device attached. Read methods return zero, and write, erase and register methods do nothing. The
 * exceptions are the two EEPROM reads, which build zero-filled memory streams, and
 * WriteEepromChanges, which compares two streams without writing. The explicit IReader members
 * forward port, open and line-signal calls to BaseReader.
 */
using System.IO;
using BaseSensor_ns;

namespace Oblador.PGASensor
{
    public class PgaReaderEmulator : BaseReader, IReader
    {
        public ushort readTIndexDAC()
        {
            return 0;
        }

        public ushort readZeroDAC()
        {
            return 0;
        }

        public ushort readGainDAC()
        {
            return 0;
        }

        public int readNumTp()
        {
            return 0;
        }

        public void WriteMemory(Stream stream, ushort offset, ushort count)
        {
        }

        public void WriteAllMemory(Stream stream)
        {
        }

        public int WriteMemoryChanges(Stream newStream, Stream originalStream, ushort offset, ushort count)
        {
            return 0;
        }

        public ushort readkVz()
        {
            return 0;
        }

        public ushort readCalibratedkVz()
        {
            return 0;
        }

        /// <summary>
        /// Fills the stream with zero 16-bit words up to its initial capacity, one word per two
        /// bytes, so a length of 6 gives three words. The position is left at the end of the data,
        /// so a caller must rewind before reading.
        /// </summary>
        public virtual Stream ReadAllEeprom(ushort length)
        {
            var memStream = new MemoryStream(length);
            var bw = new BinaryWriter(memStream);
            memStream.Position = 0;
            for (var i = 0; i < memStream.Capacity; i += 2)
            {
                bw.Write((ushort)0);
            }
            return memStream;
        }

        public void WritekVz(ushort x)
        {
        }

        /// <summary>
        /// Builds the same zero-filled stream as ReadAllEeprom, with the position likewise left at
        /// the end.
        /// </summary>
        public virtual Stream FastReadEepromMin(ushort length)
        {
            var memStream = new MemoryStream(length);
            var bw = new BinaryWriter(memStream);
            memStream.Position = 0;
            for (var i = 0; i < memStream.Capacity; i += 2)
            {
                bw.Write((ushort)0);
            }
            return memStream;
        }

        public void WriteEepromZero()
        {
        }

        public void WriteAllEeprom(Stream stream)
        {
        }

        public void WriteToPGARegister(ushort register, byte address)
        {
        }

        public ushort ReadFromPGARegister(byte address)
        {
            return 0;
        }

        public override void WriteEeprom(Stream stream, ushort offset, ushort count)
        {
        }

        public void WriteEepromCache(Stream stream, ushort offset, ushort count)
        {
        }

        public void EraseEeprom(ushort length)
        {
        }

        /// <summary>
        /// Counts the 16-bit words in the range that differ between the two streams and writes
        /// nothing. With offset 0 and count 4, two word pairs are compared, so the result is 0 to
        /// 2. Both stream positions are moved to offset first.
        /// </summary>
        public int WriteEepromChanges(Stream newStream, Stream originalStream, ushort offset, ushort count)
        {
            newStream.Position = offset;
            originalStream.Position = offset;

            var brNew = new BinaryReader(newStream);
            var brOrig = new BinaryReader(originalStream);
            var changes = 0;
            while (newStream.Position < offset + count)
            {
                var nReg = brNew.ReadUInt16();
                if (nReg != brOrig.ReadUInt16())
                {
                    changes++;
                }
            }
            return changes;
        }

        #region IReader

        /// <summary>
        /// These explicit IReader members pass straight through to BaseReader's line signals and
        /// port handling.
        /// </summary>
        bool IReader.isDTR
        {
            get { return isDTR; }
        }

        bool IReader.isRTS
        {
            get { return isRTS; }
        }

        bool IReader.setDTR
        {
            set { setDTR = value; }
        }

        bool IReader.setRTS
        {
            set { setRTS = value; }
        }

        void IReader.setPort(string portName)
        {
            base.setPort(portName);
        }

        void IReader.Open()
        {
            base.Open();
        }

        #endregion
    }
}
