using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.AnalogCalibrator;
using Oblador.Instrument;

namespace PgaCalibrator.Tests
{
    /// <summary>
    /// The calibrator as Program.Main joins it (MainForm + MainFormPresenter) on the PGA309 device
    /// stand-in, started as the shown window starts it, without showing the window: message boxes
    /// are answered with Answer and their texts kept in Messages; the manual bench's readings are
    /// taken from Readings.
    /// </summary>
    public sealed class Calibrator : IDisposable
    {
        public readonly Pga309Device Device;
        public readonly MainForm Form;
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<float> Readings = new Queue<float>();
        public DialogResult Answer = DialogResult.Abort;
        /// <summary> Acts on each dialog of the program's views and each file dialog once it is open
        /// (fills it in, presses its buttons); a dialog it leaves open is cancelled. </summary>
        public Action<Form> Dialog;
        private readonly HashSet<Form> dialogs = new HashSet<Form>();
        private readonly object presenter;
        private readonly Timer closer = new Timer { Interval = 100 };

        public Calibrator(byte[] image = null, int sensors = 1, ushort tIndex = 0)
        {
            // The work log lives beside the program; in a test run that is the test host's folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "base.sqlite"), Path.Combine(Application.StartupPath, "base.sqlite"), true);
            Device = Pga309Device.Start(image, tIndex);
            Sets.Default.PgaPortName = Device.PortName;
            Sets.Default.ArmType = ArmType.Manual;
            Sets.Default.Emulator = false;
            Sets.Default.SaveToDb = false;
            Sets.Default.groupMode = false;
            Sets.Default.timeSwitchSensor = 0;
            closer.Tick += CloseMessageBoxes;
            closer.Start();
            Form = new MainForm();
            Form.CreateControl();
            var type = typeof(MainForm).Assembly.GetType("Oblador.AnalogCalibrator.MainFormPresenter");
            presenter = Activator.CreateInstance(type, Form);
            Sets.Default.SensorsCount = sensors;
            typeof(Form).GetMethod("OnShown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { EventArgs.Empty });
            Bench.Ask = prompt => Readings.Dequeue();
            Messages.Clear();
        }

        public ISensor Sensor { get { return Form.Current; } }

        public ManualARM Bench
        {
            get
            {
                var factory = typeof(MainForm).Assembly.GetType("Oblador.AnalogCalibrator.Factory");
                return (ManualARM)factory.GetMethod("GetArm").Invoke(null, new object[] { Form });
            }
        }

        public LogWorker Log { get { return Form.getLogWorker(); } }

        public System.Data.DataTable Table
        {
            get { return (System.Data.DataTable)presenter.GetType().GetField("dt").GetValue(presenter); }
        }

        /// <summary> Calls a private method of the presenter. </summary>
        public object Call(string method, params object[] args)
        {
            try
            {
                return presenter.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(presenter, args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private void CloseMessageBoxes(object sender, EventArgs e)
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                var text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                box.DialogResult = Answer;
            }
            // Posted, not run in this tick: a message box the dialog opens is closed by a later tick.
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && (f.GetType().Namespace == typeof(Oblador.AnalogCalibrator.Views.InputForm).Namespace || f.GetType().Name == "DialogForm") && dialogs.Add(f)).ToList())
                dialog.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        if (Dialog != null) Dialog(dialog);
                    }
                    catch (Exception ex)
                    {
                        Messages.Add(ex.Message);
                    }
                    if (dialog.DialogResult == DialogResult.None) dialog.DialogResult = DialogResult.Cancel;
                }));
        }

        public void Dispose()
        {
            closer.Dispose();
            Form.Dispose();
            Device.Dispose();
            if (Application.StartupPath.TrimEnd('/') != AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'))
                foreach (var file in new[] { "base.sqlite", "config.xml" })
                    File.Delete(Path.Combine(Application.StartupPath, file));
        }
    }
}
