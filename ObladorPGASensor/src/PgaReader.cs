/*
 * Drives a PGA sensor over a serial port with a byte protocol in which every command starts with
 * 0x55 and the next byte picks the operation. Internal registers and EEPROM words are both reached
 * in two steps: an address command (SetPGARegisterAddress or SetEEPROMAddress), then a read or
 * write command, so that order must be kept. The device's echo or answer to each command is
 * consumed by read, which also empties both port buffers. Public methods build on these steps to
 * dump, erase and rewrite the EEPROM and to load registers 3 to 6 from parsed EEPROM data.
 */
namespace Oblador.PGASensor
{
    using BaseSensor_ns;
    using Oblador.PGASensor.Registers;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using System.Threading;

    public class PgaReader : BaseReader, IReader, IDisposable
    {
        /// <summary>
        /// Pause in milliseconds after each EEPROM word write, before the next command goes out.
        /// </summary>
        private const int AfterWriteToEepromSleepTime = 6;
        
        public PgaReader(string portName) : this(){   setPort(portName);        }

      
        /// <summary>
        /// Sets RTS, a 400 ms read timeout and two stop bits on sp, the port held by BaseReader.
        /// </summary>
        public PgaReader()      {
            sp.RtsEnable = true;
            sp.ReadTimeout = 400;
            sp.StopBits = StopBits.Two;
        }

        /// <summary>
        /// Registers 0, 1 and 2 are read through the averaged double read further down.
        /// </summary>
        public ushort readTIndexDAC()    {
           return ReadFromPGARegister(0x0);
        }

        public ushort readZeroDAC()    {
                return ReadFromPGARegister(0x1);
        }

        public ushort readGainDAC()     {
                return ReadFromPGARegister(0x2);
        }

        /// <summary>
        /// Joins two EEPROM words into one number, the word at 0x80 as the low half and 0x82 as the
        /// high half; e.g. 0x0001 and 0x0002 give 1 + 2 * 65536 = 131073.
        /// </summary>
        public int readNumTp()        {      
                SetEEPROMAddress(0x80);
                var p1 = ReadFromEEPROM();
                SetEEPROMAddress(0x82);
                var p2 = ReadFromEEPROM();

                return p1 + p2 * 0X10000;
        }

        public ushort readkVz()       {
            SetEEPROMAddress(0x12);
            return ReadFromEEPROM();
        }

        public ushort readCalibratedkVz()     {
                SetEEPROMAddress(0xDA);
                return ReadFromEEPROM();
        }

        /// <summary>
        /// Builds an image of length bytes: each even offset in addrs is read from the device, and
        /// every other offset is filled with the word 0x00FF without querying the device.
        /// </summary>
        public Stream ReadAllEeprom(ushort length)        {
          ushort[] addrs ={0x00, 0x02, 0x04, 0x06, 0x08, 0x0A, 0x0C, 0x0E, 0x10, 0x12, 0x14, 0x16, 0x18, 0x1A, 0x1C,
              0x1E, 0x20, 0x22, 0x24, 0x26, 0x28, 0x2A, 0x2C, 0x2E, 0x30, 0x32, 0x34, 0x36, 0x38, 0x3A, 0x3C,
              0x3e, 0x40, 0x42, 0x44, 0x46, 0x48, 0x4a, 0x4C, 0x4E, 0x50, 0x52, 0x54, 0x56, 0x58, 0x5A, 0x5C,
              0x5E, 0x60, 0x62, 0x64, 0x66, 0x68, 0x6A, 0x6c, 0x6e, 0x70, 0x72, 0x74, 0x76, 0x78, 0x7A,
              0x80, 0x82, 0x84, 0x86, 0x88, 0x8a, 0x8c, 0x8e, 0x90, 0x92, 0x94, 0x96, 0x98, 0x9a, 0x9C, 0x9E,
              0xA0, 0xA2, 0xA4, 0xA6, 0xA8, 0xaa, 0xac, 0xbc, 0xbe, 0xc0, 0xc2, 0xc4, 0xc6, 0xc8, 0xca, 0xD8,
              0xDA, 0xDC, 0xDE, 0xE0, 0xE2, 0xE4, 0xE6
          }; 
            
            var stream = new MemoryStream(length);
            var writer = new BinaryWriter(stream);
            stream.Position = 0;
           
				     ushort word = 0xFF; 
            // Offsets step by two because each pass writes one 16-bit word, so the loop index is
            // both the device address and the stream offset.
            for (ushort i = 0; i < stream.Capacity; i += 2)
                if (addrs.Contains(i))
                    writer.Write(ReadFromEEPROM(i));
                else
                    writer.Write(word); 
            
            // The stream comes back positioned at its end, so readers must reset Position before
            // using it.
            return stream;
        }

        /// <summary>
        /// Selects the register, writes the value and reads it back. Only register 6 can throw
        /// here, and only when the read-back differs outside bit 12, since 61439 is 0xEFFF;
        /// mismatches on other registers pass silently.
        /// </summary>
        public void WriteToPGARegister(ushort register, byte address)    {
                SetPGARegisterAddress(address);
                WriteToPGARegister(register);

                var readR = ReadFromPGARegister();

                if ((readR != register) && (address == 6) && ((register & 61439) != (readR & 61439)))
                    throw new ApplicationException("Ошибка записи в регистр: " + address);
            
        }

        #region pgaRW
        
        /// <summary>
        /// Reads the selected register twice and returns the average, throwing when the two
        /// readings differ by more than 10; e.g. 1000 and 1006 return 1003.
        /// </summary>
        private ushort ReadFromPGARegister(byte address)     {
                SetPGARegisterAddress(address);
                
                var t1 = ReadFromPGARegister();
                var t2 = ReadFromPGARegister();
                if (Math.Abs(t1 - t2) > 10)
                    throw new ApplicationException("Ошибка чтения из регистра: " + address);
                
                // Integer division, so an odd sum rounds down: 1000 and 1005 give 1002.
                return Convert.ToUInt16((t1 + t2) / 2);            
        }

        #endregion
       
        /// <summary>
        /// Writes the bytes in [offset, offset + count) one 16-bit word at a time, using each
        /// word's stream position as its EEPROM address.
        /// </summary>
        public override void WriteEeprom(Stream stream, ushort offset, ushort count)        {
            stream.Position=offset;

            var rdr = new BinaryReader(stream);

            while (stream.Position < offset+ count)
            {
                var addr = (ushort) stream.Position; 
                WriteToEEPROM (rdr.ReadUInt16(), addr);
            }


        }

        /// <summary>
        /// Fills EepromData.EepromDataLength bytes with 0xFFFF words, the same work EraseEeprom
        /// does for that length.
        /// </summary>
        public void WriteEepromZero()        {
            int lengh = EepromData.EepromDataLength;
            for (ushort i = 0; i < lengh; i += 2)
                WriteToEEPROM(0xffff, i);
        }

        public void EraseEeprom(ushort length)        {
            for (ushort i = 0; i < length; i += 2)
                WriteToEEPROM(0xffff, i);
        }

        /// <summary>
        /// Writes registers 3, 4, 5 and 6 in that order, each checked by the read-back in the
        /// public WriteToPGARegister.
        /// </summary>
        public void WriteInternalRegs(EepromData data)        {
            WriteToPGARegister(data.Reg3.GetRegister(), 3);
            WriteToPGARegister(data.Reg4.GetRegister(), 4);
            WriteToPGARegister(data.Reg5.GetRegister(), 5);
            WriteToPGARegister(data.Reg6.GetRegister(), 6);
        }


        #region ReadAndWrite

        /// <summary>
        /// Reads exactly count bytes, each one waiting up to the port's read timeout, then discards
        /// anything left in either buffer so the next command starts clean.
        /// </summary>
        private byte[] read(int count)
        {
            var res = new byte[count];
            for (var i = 0; i < count; i++)    res[i] = (byte)sp.ReadByte();
            sp.DiscardInBuffer();
            sp.DiscardOutBuffer();
            return res;
        }

        /// <summary>
        /// Sends 0x55, 1, address; an address above 8 throws before anything is sent. The three
        /// echoed bytes are read between two 10 ms pauses.
        /// </summary>
        private void SetPGARegisterAddress(byte address)        {
            if (address > 8)
                throw new PGAException("Внутреннего регистра " + address + " не существует");

            var cmd = new byte[3];
            var header = new byte[] { 0x55, 1, address };
            header.CopyTo(cmd, 0);

            sp.Write(cmd, 0, cmd.Length);
            Thread.Sleep(10);
            read(cmd.Length);
            Thread.Sleep(10);
        }

        /// <summary>
        /// Sends 0x55, 4 and the value in BitConverter byte order to the register selected before,
        /// then consumes a four-byte reply.
        /// </summary>
        private void WriteToPGARegister(ushort register)        {
            var cmd = new byte[4];
            var header = new byte[] { 0x55, 4 };
            header.CopyTo(cmd, 0);
            BitConverter.GetBytes(register).CopyTo(cmd, 2);

            sp.Write(cmd, 0, cmd.Length);
            read(cmd.Length);
        }

        /// <summary>
        /// Asks for the selected register with 0x55, 0x10 and takes the value from bytes 2 and 3 of
        /// the four-byte reply.
        /// </summary>
        private ushort ReadFromPGARegister()        {
            sp.Write(new byte[] { 0x55, 0x10 }, 0, 2);
            Thread.Sleep(10);
            var res = read(4);
            return BitConverter.ToUInt16(res, 2);
        }

        /// <summary>
        /// Sends 0x55, 2 and the 16-bit word address; later EEPROM reads and writes act on this
        /// address.
        /// </summary>
        private void SetEEPROMAddress(ushort address)        {
            var cmd = new byte[4];
            var header = new byte[] { 0x55, 2, 0, 0 };
            header.CopyTo(cmd, 0);
            BitConverter.GetBytes(address).CopyTo(cmd, 2);

            sp.Write(cmd, 0, cmd.Length);
            read(cmd.Length);
        }

        public void  WriteToEEPROM(ushort register, ushort address)        {
                SetEEPROMAddress(address);
                WriteToEEPROM(register);
        }

        /// <summary>
        /// Sends 0x55, 8 and the word, and requires the four-byte reply to match the command byte
        /// for byte; any difference throws. Only a successful write waits
        /// AfterWriteToEepromSleepTime ms.
        /// </summary>
        private void WriteToEEPROM(ushort register)     {
            var cmd = new byte[4]; 
            var header = new byte[] { 0x55, 8, 0, 0 };
            header.CopyTo(cmd, 0);
            BitConverter.GetBytes(register).CopyTo(cmd, 2);

            sp.Write(cmd, 0, cmd.Length);
            var resp = read(cmd.Length);

            if (cmd.Length == resp.Length)
            {
                for (int i = 0; i < cmd.Length; i++)
                {
                    if (cmd[i] != resp[i])
                        throw new Exception("Ошибка WriteToEEPROM");
                }
            }
            else
                throw new Exception("Ошибка WriteToEEPROM");
            
            Thread.Sleep(AfterWriteToEepromSleepTime);
        }

        /// <summary>
        /// Clears both buffers before sending 0x55, 0x20 so stale bytes are not taken as the reply;
        /// the value is bytes 2 and 3.
        /// </summary>
        private ushort ReadFromEEPROM()      {
            sp.DiscardInBuffer();
            sp.DiscardOutBuffer();
            sp.Write(new byte[] { 0x55, 32 }, 0, 2);
            var res = read(4);

            return BitConverter.ToUInt16(res, 2);
        }

        public ushort ReadFromEEPROM(ushort address)        {
                SetEEPROMAddress(address);
                return ReadFromEEPROM();
        }

        #endregion


        #region IReader
        /// <summary>
        /// The explicit IReader and IDisposable members below pass straight through to BaseReader.
        /// </summary>
        bool IReader.isDTR  {
            get { return base.isDTR; }
        }

        bool IReader.isRTS      {
            get {return base.isRTS;        }
        }

        bool IReader.setDTR    {
            set {base.setDTR = value;        }
        }

        bool IReader.setRTS     {
            set {base.setRTS = value;        }
        }

        void IReader.setPort(string portName)   {
            base.setPort(portName);      
        }

        void IReader.Open()        {
            base.Open();
        }

        void IDisposable.Dispose()     {
            base.Dispose();
        }


        public void WriteMemory(System.IO.Stream stream, ushort offset, ushort count)        {
            WriteEeprom(stream , offset ,  count);
        }

        /// <summary>
        /// Writes the whole stream from address 0; its length is cast to ushort to give the count.
        /// </summary>
        public void WriteAllMemory(Stream stream)        {
            WriteEeprom(stream, 0, (ushort) stream.Length);
        }

        /// <summary>
        /// Reads both images word by word in step over [offset, offset + count) and writes only the
        /// words that differ, at their stream offset; returns how many were written. E.g. if only
        /// the word at 0x12 changed, one write happens and 1 is returned.
        /// </summary>
        public int WriteMemoryChanges(Stream newStream, Stream originalStream, ushort offset, ushort count)        {
            newStream.Position =offset;
            originalStream.Position = offset;
           
            BinaryReader newStreamRdr = new BinaryReader(newStream);
            BinaryReader origStreamRdr = new BinaryReader(originalStream);

            int changed =0 ;

            while (newStream.Position < offset + count) 
            {
               var addr= (ushort) newStream.Position; 
               
               var newVal =newStreamRdr.ReadUInt16() ;
               var origVal= origStreamRdr.ReadUInt16(); 
               
               if (newVal != origVal)
               {
                   WriteToEEPROM(newVal, addr);
                   changed++;
               }
            }

            return changed;
        }
        #endregion
    }
}
