/*
 * Wraps a digital reference sensor on a given serial port as a live pressure source. The
 * constructor configures the port and starts continuous reading, run polls the latest value into
 * currentPressure every 10 ms and raises newPressure, and end stops both.
 */
using System;
using System.IO.Ports;
using System.Threading;
using Oblador.Sensor15;

namespace Oblador.AnalogCalibrator
{
    internal class ExemplarySens
    {
        public  double currentPressure;
        private readonly MspSensor didgSens;
        private bool running;

        public ExemplarySens(SerialPort sp)
        {
            running = true;
            new MspSensor();
            didgSens = new MspSensor();
            didgSens.Port = sp;
            didgSens.Port.ReadTimeout = 500;
            didgSens.Port.RtsEnable = true;
            didgSens.UnSetNetworkModeForAll();
            didgSens.ReadAttr();
            Thread.Sleep(100);
            didgSens.MeasureDelay = 100;
            didgSens.StartPressureReading();
        }

        public event Action newPressure;

        /// <summary>
        /// Blocks until end clears running, so it is meant to run on a thread of its own.
        /// </summary>
        public void run()
        {
            while (running)
            {
                Thread.Sleep(10);
                currentPressure = didgSens.ReadedPressure;
                if (newPressure != null)
                    newPressure();
            }
        }
         
        public void end()
        {
            running = false;
            didgSens.StopPressureReading();
        }

        /// <summary>
        /// Reading is paused around the write with one-second waits, and run keeps firing with the
        /// last value in the meantime.
        /// </summary>
        public void SetZeroShift(double offset)
        {
            didgSens.StopPressureReading();
            Thread.Sleep(1000);
            didgSens.SetZeroShift((float) offset);
            Thread.Sleep(1000);
            didgSens.StartPressureReading();
        }
    }
}
