/*
 * Holds one serial port, created for COM1 at 4800 baud, that subclasses use to write EEPROM data
 * from a stream. Callers choose a port with setPort, then call Open before any transfer, and
 * Dispose releases the port once.
 */
using System.IO;
using System.IO.Ports;

namespace BaseSensor_ns
{
    public abstract class BaseReader
    {
        protected readonly SerialPort sp;
        bool disposed;

        public BaseReader()
        {
            sp = new SerialPort("COM1", 4800);
        }

        protected string PortName
        {
            get { return sp.PortName; }
        }

        public bool isDTR { get { return sp.DtrEnable; } }
        public bool isRTS { get { return sp.RtsEnable; } }

        public bool setDTR { set { sp.DtrEnable = value; } }
        public bool setRTS { set { sp.RtsEnable = value; } }

        /// <summary>
        /// A changed name first closes an open port, since SerialPort refuses a new name while
        /// open; the port then stays closed until Open is called again.
        /// </summary>
        public void setPort(string portName)
        {
            if (sp.PortName != portName)
            {
                if (sp.IsOpen) sp.Close();
                sp.PortName = portName;
            }
        }

        public void Open()
        {
            if (!sp.IsOpen) sp.Open();
            // Both buffers are cleared even when the port was already open, so each Open call
            // drops pending bytes.
            sp.DiscardInBuffer();
            sp.DiscardOutBuffer();
        }

        protected void Close()
        {
            sp.Close();
        }

        public abstract void WriteEeprom(Stream stream, ushort offset, ushort count);

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    sp.Dispose();
                }
                disposed = true;
            }
        }

        ~BaseReader() { Dispose(false); }
    }
}
