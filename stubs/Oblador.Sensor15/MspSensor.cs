// Stand-in for the maker's Oblador.Sensor15 library (not in this repository): the reference
// digital pressure gauge on COM43. There is no gauge on this machine: the port is never opened and
// the raw pressure is 0, to which the zero shift is added.
using System.IO.Ports;

namespace Oblador.Sensor15
{
    public class MspSensor
    {
        private volatile bool streaming;
        private float zeroShift;
        private double readed;

        public SerialPort Port { get; set; }

        /// <summary>
        /// Milliseconds between readings while streaming.
        /// </summary>
        public ushort MeasureDelay { get; set; }

        public void UnSetNetworkModeForAll() { }

        public void ReadAttr() { }

        public void StartPressureReading()
        {
            streaming = true;
        }

        public void StopPressureReading()
        {
            streaming = false;
        }

        /// <summary>
        /// The last reading: renewed only while streaming.
        /// </summary>
        public double ReadedPressure
        {
            get
            {
                if (streaming) readed = 0 + zeroShift;
                return readed;
            }
        }

        /// <summary>
        /// Applies to the readings that follow.
        /// </summary>
        public void SetZeroShift(float offset)
        {
            zeroShift = offset;
        }
    }
}
