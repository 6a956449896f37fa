// Stand-in for the maker's PKN_fg4250 library (not in this repository): the reader of FG4250-based
// sensors. Only the port handling (from BaseReader) works; memory and DAC access are not available.
using System;
using System.IO;
using BaseSensor_ns;

namespace PKN_fg4250
{
    public class FG4250Reader : BaseReader, IReader
    {
        internal static Exception NotAvailable()
        {
            return new NotSupportedException("Датчики PKN FG4250 недоступны: их библиотеки в этой сборке нет.");
        }

        public override void WriteEeprom(Stream stream, ushort offset, ushort count) { throw NotAvailable(); }
        public void WriteMemory(Stream stream, ushort offset, ushort count) { throw NotAvailable(); }
        public void WriteAllMemory(Stream stream) { throw NotAvailable(); }
        public int WriteMemoryChanges(Stream newStream, Stream originalStream, ushort offset, ushort count) { throw NotAvailable(); }
        public ushort readTIndexDAC() { throw NotAvailable(); }
        public ushort readZeroDAC() { throw NotAvailable(); }
        public ushort readGainDAC() { throw NotAvailable(); }
        public int readNumTp() { throw NotAvailable(); }
        public ushort readCalibratedkVz() { throw NotAvailable(); }
        public ushort readkVz() { throw NotAvailable(); }
        public Stream ReadAllEeprom(ushort length) { throw NotAvailable(); }
    }
}
