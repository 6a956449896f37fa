// Stand-in for the maker's Oblador.Instrument library (not in this repository): the serial port
// settings of the Agilent 34970 bench.
using System.IO.Ports;

namespace Oblador.Instrument
{
    public class AgilentSettings
    {
        public Handshake FlowControl { get; set; }
        public Parity Parity { get; set; }
        public string PortName { get; set; }

        public bool EqualsTo(SerialPort port)
        {
            return port.PortName == PortName && port.Handshake == FlowControl && port.Parity == Parity;
        }

        /// <summary>
        /// The port must be closed.
        /// </summary>
        public void ConfigurePort(SerialPort port)
        {
            port.PortName = PortName;
            port.Handshake = FlowControl;
            port.Parity = Parity;
        }
    }
}
