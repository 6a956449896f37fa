/*
 * Connects a Form1 view to one PgaSensor at index 0 by assigning this presenter's private methods
 * to the form's delegate properties. Each operation goes through Do, which gives the shared sensor
 * to an action inside a ProgressWorker labelled with a caption. On success Do redraws the form
 * with ShowData via View.Invoke; if the action throws, it reports the sensor number, TP number and
 * error text instead. Writes change fields on the in-memory sensor and then call WriteAllChanges,
 * while checks read device values back and compare them with the stored ones.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.AnalogCalibrator;
using Oblador.Controls;

namespace CorrectZeroPGAU
{
    class Presenter
    {
        /// <summary>
        /// Created once in the constructor and handed to every action by Do, so what one operation
        /// reads is what the next one changes and writes.
        /// </summary>
        private readonly PgaSensor sensor;
        readonly Form1 View;

        public Presenter(Form1 view)
        {
            sensor = new PgaSensor(0);
            View = view;
            View.ReadAll = ReadAll;
            View.CorrectZero = CorrectZero;
            View.AutoCorrectZero = AutoCorrectZero;
            View.WriteKkvz = WriteKkvz;
            View.UpCalc = UpCalc;
            View.checkNumTp = checkNumTp;
            View.checkZero = checkZero;
            View.ResetZero = ResetZero;
        }

        private void ResetZero()
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.TempPoints[0].ZeroAdjustmentDAC = sens.readCalibratedkVz();
                sens.WriteAllChanges();
                // Success needs a read-back difference under 2: stored 1000 with 1001 read back
                // passes, while 1002 fails.
                if (Math.Abs(sens.TempPoints[0].ZeroAdjustmentDAC - sens.readkVz()) < 2)
                {
                    MessageBox.Show("Восстановление нуля прошло успешно", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Ошибка восстановления нуля", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }, "Восстановление заводского нуля");
        }

        private bool checkNumTp()
        {
            bool x = false;
            Do(sens =>
            {
                if (sens.TpNumber == sens.readNumTp())
                {
                    x = true;
                }
                else
                {
                    x = false;
                }
            }, "Проверка номера ТП pga");
            // x is set inside the lambda; if the action throws, Do reports the error and x keeps
            // its initial false.
            return x;
        }

        private bool checkZero()
        {
            bool x = false;
            Do(sens =>
            {
                // This check allows a difference under 3, one more than ResetZero: stored 1000
                // with 1002 read back gives true.
                if (Math.Abs(sens.TempPoints[0].ZeroAdjustmentDAC - sens.readkVz()) < 3)
                {
                    x = true;
                }
                else
                {
                    x = false;
                }
            }, "Проверка скорректированного нуля в pga");
            return x;
        }

        private void ReadAll()
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.ReadAll(false);
            }, "Чтение всей eeprom pga");
        }

        private void UpCalc()
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.FirstTestData[0].Rtp = 520;
                View.Invoke(new MethodInvoker(() => View.ShowData(sens)));
            }, "Чтение всей eeprom pga");
        }

        private void CorrectZero(int Zero)
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.zeroCount++;
                sens.date = DateTime.Now.ToFileTime();
                // Zero is cast to ushort and the sum is cut back to 16 bits, so a negative step
                // subtracts: Zero -5 becomes 65531, and 1000 + 65531 = 66531 leaves 996.
                sens.TempPoints[0].ZeroAdjustmentDAC += (ushort)Zero;
                sens.WriteAllChanges();
            }, "Запись изменений");
        }

        private void AutoCorrectZero(double value)
        {
            Do(sens =>
            {
                // Kkvz converts the requested change into DAC units and the cast drops the
                // fraction: DAC 1000, Kkvz 20, value 0.37 gives 1007.4, stored as 1007.
                ushort newZero = (ushort)(sens.TempPoints[0].ZeroAdjustmentDAC + sens.Kkvz * value);
                ushort oldZero = sens.TempPoints[0].ZeroAdjustmentDAC;
                sens.TempPoints[0].ZeroAdjustmentDAC = newZero;
                var zeros = PgaCalculator.getZeros(sens);
                // getZeros is called with the new DAC already on the sensor; if zeros[1] falls
                // outside zeros[0]..zeros[2], the old DAC is put back and nothing is written.
                if (zeros[1] < zeros[0] || zeros[1] > zeros[2])
                {
                    sens.TempPoints[0].ZeroAdjustmentDAC = oldZero;
                    throw new ApplicationException("Корректировка не возможна: ноль выходит за допустимые пределы.");
                }
                sens.zeroCount++;
                sens.date = DateTime.Now.ToFileTime();
                sens.WriteAllChanges();
            }, "Запись изменений");
        }

        private void WriteKkvz(ushort val)
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.Kkvz = val;
                sens.WriteAllChanges();
            }, "Запись Kkvz");
        }

        void Do(Action<PgaSensor> action, string caption)
        {
            var pw = new ProgressWorker { OwnerForm = View, WorkerSupportsCancellation = true };
            pw.RunProgressWork((x, y) =>
            {
                try
                {
                    action(sensor);
                    View.Invoke(new MethodInvoker(() => View.ShowData(sensor)));
                }
                catch (Exception ex)
                {
                    View.Invoke(new MethodInvoker(()=>MessageBox.Show(View, string.Format("Ошибка датчика №{0} (ТП {1}): {2}", sensor.Index + 1, sensor.TpNumber, ex.Message), "", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error)));
                }
            }, caption);
        }
    }
}
