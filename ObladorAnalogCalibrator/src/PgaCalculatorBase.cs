/*
 * Calibrates a PGA sensor: PriorCalc turns three rows of first-test data into register values,
 * gain settings and per-temperature zero and gain DAC codes, and Step1, Step2 and Step3 then
 * refine gain and zero from measured outputs. The formulas live in protected delegates that
 * PriorCalc and Step2 call, so a derived class must assign them, and set Rt, Vref, Vsa, Vzmin,
 * Vzmax and the default register values, before PriorCalc runs. PriorCalc fills PgaSensor.Log and
 * the registers and calls CalcPoints. Step2 stores the measured zero in V0 and a DAC step in dKVz,
 * and Step3 reads both, so Step2 must precede Step3 for the same temperature index.
 */
using System;
using System.Linq;
using System.Text;
using log4net;
using log4net.Config;
using BaseSensor_ns;

namespace Oblador.AnalogCalibrator
{
    /// <summary>
    /// Extends CalculatorBase, which supplies DeviceType, LOG, ArrayToString and CalcPoints used
    /// throughout.
    /// </summary>
    public class PgaCalculatorBase : CalculatorBase
    {
        protected readonly bool defaultMuxControl;

        /// <summary>
        /// Formula signatures; the *lin variants take the extra nonlinearity inputs (Klin, Vexc,
        /// input voltages) and are used only when PGAout.useNelin and isCanNelin are both true.
        /// </summary>
        protected delegate double CalcVz(double Gf, double Gpga, double V0, double dV0);
        protected delegate double CalcdVz(double Gf, double G0);
        protected delegate double CalcGf(double Gpga, double G0, double Vd);
        protected delegate double CalcGpgaG0(double Vd);
        protected delegate double CalcVzlin(double Gf, double Gpga, double V0, double dV0, double Klin, double Vexc);
        protected delegate double CalcGflin(double Gpga, double G0, double Vd, double dV0, double V0, double Klin, double Vexc);
        protected delegate double CalcGpgaG0lin(double Vd, double V0, double dV0, double Klin, double Vexc);

        /// <summary>
        /// Invoked with no null checks by PriorCalc and Step2 (calcdVz), so each one a path uses
        /// must be assigned first.
        /// </summary>
        protected CalcVz calcVz;
        protected CalcdVz calcdVz;
        protected CalcGf calcGf;
        protected CalcGpgaG0 calcGpgaG0;

        protected CalcVzlin calcVzlin;
        protected CalcGflin calcGflin;
        protected CalcGpgaG0lin calcGpgaG0lin;

        /// <summary>
        /// Point count passed to CalcPoints; PriorCalc sets it to 17, so a Step method run on an
        /// instance before PriorCalc passes the int default of 0.
        /// </summary>
        protected int calcTempPointCalc;

        /// <summary>
        /// Applied only when OUTmnom is read; the setter stores the raw value, so with the default
        /// of 1 the value comes back unchanged.
        /// </summary>
        public double kdVout = 1;

        /// <summary>
        /// Read only by the Klin formula in PriorCalc's nonlinear branch.
        /// </summary>
        public double V0max;
        public double V0min;
        /// <summary>
        /// Window that every Vz must fall inside for PriorCalc's coarse correction loop to stop;
        /// that loop aims high values at 0.85 * Vzmax.
        /// </summary>
        protected double Vzmax;
        protected double Vzmin;
        protected double Vref;
        /// <summary>
        /// Headroom limit in PriorCalc's overflow loop (compared against Vsa - 0.1 and Vsa - 1.5);
        /// Step1 also substitutes it for tVsa when isProporc is false.
        /// </summary>
        protected double Vsa;
        /// <summary>
        /// Set by PriorCalc: Vref * Kexc (0.83) in nonlinear mode, plain Vref otherwise; it scales
        /// every voltage derived from the test data.
        /// </summary>
        public double Vexc;

        public double OUT0nom;
        protected double canNelin;

        public double OUT0nomReal { get; set; }

        public double OUTmnomReal { get; set; }

        /// <summary>
        /// Example: after OUTmnom = 20 with kdVout = 1.5, the getter returns 30, and OUTd and
        /// Step1's span ratio use that scaled 30.
        /// </summary>
        public double OUTmnom
        {
            get
            {
                return pOUTmnom * kdVout;
            }
            set
            {
                pOUTmnom = value;
            }
        }

        /// <summary>
        /// Nominal output span, scaled upper value minus lower; 30 - 4 gives 26.
        /// </summary>
        public double OUTd
        {
            get
            {
                return OUTmnom - OUT0nom;
            }
        }

        /// <summary>
        /// Обозначает, можно ли для данного типа датчика использовать нелинейность
        /// </summary>
        public bool isCanNelin { get; set; }

        // Регистры, не требующие пересчета
        protected ushort reg3DefaultValue;
        /// <summary>
        /// PriorCalc changes these fields in place and writes them to Reg3, Reg4 and Reg6, so bits
        /// set by one call persist into the next unless masked out.
        /// </summary>
        protected ushort reg4DefaultValue;
        protected ushort reg6DefaultValue;

        /// <summary>
        /// Numeric gain of the chosen Reg4.G0 setting, reassigned by PriorCalc whenever the setting
        /// changes; 1 when useLoopG0 is false.
        /// </summary>
        protected double G0;
        protected double Rt;
        protected double R0;
        protected double RD1;
        protected double RD2;
        protected double Kout;

        protected double offset;
        /// <summary>
        /// Starts at 1 and is recomputed only in nonlinear mode, where it is also stored to
        /// Reg3.LinearizationAdjust; Step1 reads it back from that register into a local of the
        /// same name.
        /// </summary>
        private double Klin = 1;
        /// <summary>
        /// Upper bound on the total gain GFo computed from the first processed test row.
        /// </summary>
        private double maxGpgaG0 = 1150;

        public bool isProporc;

        /// <summary>
        /// When true the total gain is split between Reg4.GL and Reg4.G0; when false GL carries it
        /// all and G0 is 1.
        /// </summary>
        protected bool useLoopG0;

        private double pOUTmnom;

        /// <summary>
        /// The flag is fixed here and cannot change afterwards because the field is readonly.
        /// </summary>
        public PgaCalculatorBase(bool dmc) 
        {
            defaultMuxControl = dmc;
        }

        public double VSA
        {
            get
            {
                return Vsa;
            }
        }

        /// <summary>
        /// Looks up the description attribute of the current DeviceType through the same helper
        /// PriorCalc uses in its log line.
        /// </summary>
        public string DeviceTypeDescription
        {
            get { return Oblador.PGASensor.Registers.EnumAttributeTools.GetDescription(GetDeviceType()); }
        }

        /// <summary>
        /// Проведение предварительной калибровки
        /// </summary>
        public void PriorCalc(ISensor outData, bool isDVFromForm)
        {
            // Only PgaSensor is accepted; any other ISensor throws before anything is written.
            calcTempPointCalc = 17;
            if (!(outData is PgaSensor))
                throw new ApplicationException("Тип датчика не соответствует вызываемой функции");

            PgaSensor PGAout = (PgaSensor)outData;
            // DV is captured before setInputMux and the writes below, and restored at the end of a
            // successful run.
            bool tempDV = PGAout.DV;

            PGAout.RT = (decimal)Rt;
            PGAout.R0 = (decimal)R0;
            PGAout.RD1 = (decimal)RD1;
            PGAout.RD2 = (decimal)RD2;
            PGAout.Kexc = 0.83M;
            PGAout.VRef = (decimal)Vref;
            double dV0 = 0;

            PGAout.DeviceType = DeviceType;

            PGAout.setInputMux(isDVFromForm);

            // These checks run after the resistor, Kexc, VRef, DeviceType and mux values have
            // already been written to PGAout, so a failure leaves those changes in place.
            if (Rt < 1)
                throw new Exception("PriorCalc error: Rt=" + Rt.ToString());

            if (Vref < 1)
                throw new Exception("PriorCalc error: Vref=" + Vref.ToString());

                // Установка выходного управляющего кода в регистре 6
            reg6DefaultValue &= 0xFF3F;

            // Bits 6 and 7 of reg6DefaultValue were just cleared by the 0xFF3F mask, so each call
            // sets at most one of 0x0040 (nonlinear) or 0x0080 (proportional) and never keeps one
            // left by an earlier call.
            if (PGAout.useNelin && isCanNelin)
            {
                // Nonlinear mode lowers the excitation to Vref * 0.83; example: Vref = 5 gives
                // Vexc = 4.15.
                Vexc = Vref * (double)PGAout.Kexc;
                // Использовать нелинейность
                reg3DefaultValue |= 0x0400;
                reg6DefaultValue |= 0x0040;
                           
            }
            else
            {
                // Запрет нелинейности
                Kout = 0;
                Vexc = Vref;
                // Clears the same 0x0400 bit that the nonlinear branch sets, undoing it if an
                // earlier call enabled it.
                reg3DefaultValue &= 0xFBFF;

                // Задание выходного кода для пропорциональности
                if (isProporc)
                    reg6DefaultValue |= 0x0080;
            }

            LOG.Info("Предварительная калибровка устройства " + Oblador.PGASensor.Registers.EnumAttributeTools.GetDescription(DeviceType) + " ТП - " + PGAout.TpNumber.ToString());
            LOG.Info("Vexc = " + Vexc.ToString() + "; Vref = " + Vref.ToString() + "; G0 = " + G0.ToString() + "; нижняя граница = " + OUT0nom.ToString() +
                "; диапазон = " + (OUTmnom - OUT0nom).ToString() + "; сдвиг = " + offset.ToString());

            // Запись в перерегистры
            PGAout.Reg3.SetRegister(reg3DefaultValue);
            LOG.Info("Регистр 3 - 0x" + reg3DefaultValue.ToString("X4"));

            PGAout.Reg4.SetRegister(reg4DefaultValue);
            LOG.Info("Регистр 4 - 0x" + reg4DefaultValue.ToString("X4"));

            PGAout.Reg5.SetRegister(0x3000);
            LOG.Info("Регистр 5 - 0x3000");

            PGAout.Reg6.SetRegister(reg6DefaultValue);
            LOG.Info("Регистр 6 - 0x" + reg6DefaultValue.ToString("X4"));

            LOG.Info("Первые испытания V0 - " + ArrayToString(from i in PGAout.FirstTestData select (double)i.U0));
            LOG.Info("Первые испытания Vm - " + ArrayToString(from i in PGAout.FirstTestData select (double)i.Um));
            LOG.Info("Первые испытания Rt - " + ArrayToString(from i in PGAout.FirstTestData select (double)i.Rtp));

            // One slot per test temperature; FirstTestData must hold at least three rows, read at
            // indices 0 to 2.
            double[] udsCurr = new double[3];
            double[] Vd = new double[3];
            double[] Gf = new double[3];
            double[] Vz = new double[3];

            double gpga = double.NaN;
            double GFo = double.NaN;

            // Runs backwards so row 2 is processed first: it alone sets GFo, gpga and G0, which
            // the other two rows then reuse.
            for (int i = 2; i >= 0; --i)
            {
                FirstTestDataRow inRow = PGAout.FirstTestData[i];
                // Scales a test reading by the resistor divider; example: U0 = 10, Vexc = 5, Rtp =
                // Rt gives 10 * 5 / (5 * 2) = 5.
                udsCurr[i] = inRow.U0 * Vexc * inRow.Rtp / (5 * (inRow.Rtp + Rt));
                Vd[i] = inRow.Ud * Vexc * inRow.Rtp / (5 * (inRow.Rtp + Rt));

                if (PGAout.useNelin && isCanNelin)
                {
                    // Example: Nelin = 1 gives NLperc = 0.01; with Vexc = 4.15, V0max = 100, V0min
                    // = 0 the result is 0.166 / 98 ≈ 0.0017, well inside the ±0.165 limit. It
                    // gives the same value on each pass since its inputs don't change.
                    double NLperc = (double)PGAout.Nelin / 100;
                    Klin = (4 * NLperc * Vexc) / (V0max - V0min - 2 * NLperc * (V0max + V0min));
                    if (Klin > 0.165 || Klin < -0.165)
                        throw new Exception("Слишком большая нелинейность " + PGAout.Nelin.ToString());
                    PGAout.Reg3.LinearizationAdjust = (float)Klin;
                }

                // По первому значению делаем определения параметров калибровки, работаем в линейной части
                if (i == 2)
                {

                    if (PGAout.useNelin && isCanNelin)
                    {
                        GFo = calcGpgaG0lin(Vd[i], udsCurr[i], 0, Klin, Vexc);
                    }
                    else
                    {
                        GFo = calcGpgaG0(Vd[i]);
                    }

                    // An infinite or NaN gain, for instance from a zero Vd in a formula that
                    // divides by it, is rejected here, as is any gain above maxGpgaG0.
                    if (double.IsInfinity(GFo) || double.IsNaN(GFo))
                        throw new Exception("Неверные исходные данные GpgaG0 = " + GFo.ToString());
                    if (GFo > maxGpgaG0)
                        throw new Exception("Требуется слишком большое усиление = " + GFo.ToString());

                    // SetEnumByValueMax writes the chosen setting into the ref register field and
                    // returns its gain. In loop mode GL is chosen for about half of GFo and G0
                    // covers the rest, so GFo = 300 asks for GL near 150 and G0 near 300 / gpga.
                    if (useLoopG0)
                    {
                        gpga = Oblador.PGASensor.Registers.ValueAttribute.SetEnumByValueMax(ref PGAout.Reg4.GL, GFo / 2);
                        G0 = Oblador.PGASensor.Registers.ValueAttribute.SetEnumByValueMax(ref PGAout.Reg4.G0, GFo / gpga);
                    }
                    else
                    {
                        gpga = Oblador.PGASensor.Registers.ValueAttribute.SetEnumByValueMax(ref PGAout.Reg4.GL, GFo);
                        G0 = 1;
                    }
                }

                // Калибровка

                if (PGAout.useNelin && isCanNelin)
                {
                    // dV0 is still 0 here, so these first Vz values carry no offset correction.
                    Gf[i] = calcGflin(gpga, G0, Vd[i], 0, udsCurr[i], Klin, Vexc);
                    Vz[i] = calcVzlin(Gf[i], gpga, udsCurr[i], dV0, Klin, Vexc);
                }
                else
                {
                    Gf[i] = calcGf(gpga, G0, Vd[i]);
                    Vz[i] = calcVz(Gf[i], gpga, udsCurr[i], dV0);
                }
            }

            LOG.Info("V0 - " + ArrayToString(udsCurr));
            LOG.Info("Vd - " + ArrayToString(Vd));
            LOG.Info("Gpga - " + gpga.ToString());
            LOG.Info("Gf - " + ArrayToString(Gf));
            LOG.Info("Vz - " + ArrayToString(Vz));

            // Every gain trim must lie strictly between 0.33 and 1; one value outside fails the
            // whole calibration.
            if (!Gf.All(v => v > 0.33 && v < 1))
            {
                LOG.Error("Одно или несколько значений Gf находятся в недопустимом диапазоне");
                throw new Exception("Одно или несколько значений Gf находятся в недопустимом диапазоне: " +
                    Gf.Aggregate(new StringBuilder(), (sb, v) => sb.Append(v.ToString() + " "))?.ToString());
            }

            double[] dV0s = new double[3];

            // Coarse correction: while any Vz is outside [Vzmin, Vzmax], an offset step dV0 is
            // chosen and all three Vz are recomputed with it.
            int counterFineCorrection = 0;
            //корректируем грубо параметры датчика
            while (!Vz.All(v => v >= Vzmin && v <= Vzmax))
            {
                // Корректировка V0
                // База 0.85 от максимального значения заложена в многих функциях
                counterFineCorrection++;
                LOG.Info("Vz вне допустимых пределов, вводим грубую корректировку");
                for (int i = 0; i < 3; ++i)
                {
                    // The first out-of-range point picks the direction, but dV0s is filled for all
                    // three points. Example: Vzmax = 2, Vz = 2.1, gpga = 64 gives -1000 * (1.7 -
                    // 2.1) / 64 = 6.25 for that point.
                    if (Vz[i] > Vzmax * 0.85)
                    {
                        for (int j = 0; j < 3; ++j)
                            dV0s[j] = -1000 * (Vzmax * 0.85 - Vz[j]) / gpga;
                        break;
                    }
                    else if (Vz[i] < Vzmin)
                    {
                        for (int j = 0; j < 3; ++j)
                            dV0s[j] = 1000 * (Vz[j] - Vzmin) / gpga;
                        break;
                    }
                }
                // The smallest per-point step is taken, divided by Vref * 0.85, snapped to an OS
                // setting of Reg4, and converted back to volts, so dV0 is a realizable step rather
                // than the computed one.
                dV0 = dV0s.Min();
                LOG.Info("dV0 - " + ArrayToString(dV0s) + " min - " + dV0.ToString());
                double dmVz = dV0 / (Vref * 0.85);
                dV0 = Oblador.PGASensor.Registers.ValueAttribute.SetEnumByValueMaxOne(ref PGAout.Reg4.OS, dmVz) * Vref * 0.85;
                LOG.Info("dV0 выбранное из ряда - " + dV0.ToString());
                // Дальше то же самое (Заново провести расчеты)
                if (PGAout.useNelin && isCanNelin)
                {
                    for (int i = 0; i < 3; ++i)
                    {
                        Vz[i] = calcVzlin(Gf[i], gpga, udsCurr[i], dV0, Klin, Vexc);
                    }
                }
                else
                {
                    for (int i = 0; i < 3; ++i)
                    {
                        Vz[i] = calcVz(Gf[i], gpga, udsCurr[i], dV0);
                    }
                }

                LOG.Info("Vz - " + ArrayToString(Vz));
                // The counter is checked after the recompute, so the fifth pass throws even if its
                // new Vz values are inside the window.
                if (/*счетчик попыток корректировки достиг предела*/ counterFineCorrection >= 5)
                    throw new Exception("Не получается корректно расчитать Vz на одной из температур");
            }

            //перерасчитываем параметры G0, Gpga  в связи с изменением корректировкиVz, переходим за предел
            double[] Vrt = new double[3];
            // i1 counts adjustments made in one pass and keeps the loop running while nonzero; ii
            // counts passes and throws on the tenth.
            double Vrtmax;
            int i1 = 1;
            //счетчик числа пересчета 
            int ii = 0;
            //счетчик числа ошибок, сколько раз не получается настроить датчик
            while (i1 > 0)
            {
                i1 = 0;
                ii = ii + 1;
                if (ii >= 10)
                    throw new Exception("Не получается настроить датчик, пытался 10раз");
                for (int i = 0; i < 3; ++i)
                {
                    // Overflow check on the amplified input plus zero offset against Vsa - 0.1;
                    // dV0s is still all zeros unless coarse correction ran.
                    if (((udsCurr[i] + Vd[i] + dV0s[i]) * 0.001 * gpga + Vz[i]) > Vsa - 0.1)
                    {
                        // Сначала уменьшаем Gpga, если дошли до предела Gpga, то пошли на изменение G0, если G0 и Gpga не смогло разрешить проблему вывалились с ошибкой
                        if (gpga > 120)
                        {
                            // Each hit steps gpga down one GL setting (128 falls to 64, 50 to 32),
                            // then G0 is re-snapped to GFo / gpga to keep the total gain near GFo.
                            gpga = 64;
                            PGAout.Reg4.GL = Oblador.PGASensor.Registers.GL.Set64;
                        }
                        else if (gpga > 60)
                        {
                            gpga = 42.67;
                            PGAout.Reg4.GL = Oblador.PGASensor.Registers.GL.Set42d67;
                        }
                        else if (gpga > 40)
                        {
                            gpga = 32;
                            PGAout.Reg4.GL = Oblador.PGASensor.Registers.GL.Set32;
                        }
                        else if (gpga > 30)
                        {
                            gpga = 23.27;
                            PGAout.Reg4.GL = Oblador.PGASensor.Registers.GL.Set23d27;
                        }
                        else if (gpga > 20)
                        {
                            gpga = 16;
                            PGAout.Reg4.GL = Oblador.PGASensor.Registers.GL.Set16;
                        }
                        else if (gpga > 10)
                        {
                            gpga = 8;
                            PGAout.Reg4.GL = Oblador.PGASensor.Registers.GL.Set8;
                        }
                        else if (gpga > 5)
                        {
                            gpga = 4;
                            PGAout.Reg4.GL = Oblador.PGASensor.Registers.GL.Set4;
                        }
                        else throw new Exception("Gpga=4 и уменьшать его некуда");

                        G0 = Oblador.PGASensor.Registers.ValueAttribute.SetEnumByValueMax(ref PGAout.Reg4.G0, GFo / gpga);
                        if (PGAout.useNelin && isCanNelin)
                        {
                            for (int j = 0; j < 3; ++j)
                            {
                                Gf[j] = calcGflin(gpga, G0, Vd[j], 0, udsCurr[j], Klin, Vexc);
                                Vz[j] = calcVzlin(Gf[j], gpga, udsCurr[j], dV0, Klin, Vexc);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 3; ++j)
                            {
                                Gf[j] = calcGf(gpga, G0, Vd[j]);
                                Vz[j] = calcVz(Gf[j], gpga, udsCurr[j], dV0);
                            }
                        }
                        // Only the first failing point is handled per pass; the break and i1 force
                        // another pass that rechecks all three with the new gains.
                        i1 = i1 + 1;
                        break;
                    }
                }
                // Second check includes the gain trim Gf against Vsa - 1.5; here G0 steps up and
                // gpga is re-snapped to GFo / G0, the reverse of the first check.
                for (int i = 0; i < 3; ++i)
                {
                    //перерасчет если вышли за предел
                    if ((((udsCurr[i] + Vd[i] + dV0s[i]) * 0.001 * gpga + Vz[i]) * Gf[i]) > Vsa - 1.5)
                    {
                        // G0 is 1 when useLoopG0 is false, so a failure of this check always
                        // throws in that mode. Example: G0 = 2.4 steps to 3, 4 steps to 4.5.
                        if (G0 < 2)//если G0 меньше своего минимума, то вывали с ошибкой, датчик не настроился 
                        {
                            throw new Exception("G0 надо увеличить, но тип датчика это не позволяет");
                        }
                        else if (G0 < 2.4)
                        {
                            G0 = 2.4;
                            PGAout.Reg4.G0 = Oblador.PGASensor.Registers.GO.Set2d4;

                        }
                        else if (G0 < 3)
                        {
                            G0 = 3;
                            PGAout.Reg4.G0 = Oblador.PGASensor.Registers.GO.Set3;
                        }
                        else if (G0 < 3.6)
                        {
                            G0 = 3.6;
                            PGAout.Reg4.G0 = Oblador.PGASensor.Registers.GO.Set3d6;
                        }
                        else if (G0 < 4.5)
                        {
                            G0 = 4.5;
                            PGAout.Reg4.G0 = Oblador.PGASensor.Registers.GO.Set4d5;
                        }
                        else if (G0 < 6)
                        {
                            G0 = 6;
                            PGAout.Reg4.G0 = Oblador.PGASensor.Registers.GO.Set6;
                        }
                        else if (G0 < 9)
                        {
                            G0 = 9;
                            PGAout.Reg4.G0 = Oblador.PGASensor.Registers.GO.Set9;
                        }
                        else throw new Exception("G0=9 и увеличивать его некуда");
                        //пересчет параметров
                        gpga = Oblador.PGASensor.Registers.ValueAttribute.SetEnumByValueMax(ref PGAout.Reg4.GL, GFo / G0);
                        //пересчет параметров работы
                        if (PGAout.useNelin && isCanNelin)
                        {
                            for (int j = 0; j < 3; ++j)
                            {
                                Gf[j] = calcGflin(gpga, G0, Vd[j], 0, udsCurr[j], Klin, Vexc);
                                Vz[j] = calcVzlin(Gf[j], gpga, udsCurr[j], dV0, Klin, Vexc);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 3; ++j)
                            {
                                Gf[j] = calcGf(gpga, G0, Vd[j]);
                                Vz[j] = calcVz(Gf[j], gpga, udsCurr[j], dV0);
                            }
                        }
                        i1 = i1 + 1;
                        break;
                    }
                }
                
            }
            
            // Проверка по Vrt
            for (int i = 0; i < 3; ++i)
            {
                // Temperature channel voltage of each row's divider; example: Rtp = Rt gives Vexc
                // / 2.
                Vrt[i] = (Vexc * Rt) / (PGAout.FirstTestData[i].Rtp + Rt);
            }
            // The temperature ADC gain chosen below is the last value GetValues returns for Reg6.G
            // that keeps Vrtmax * gain under 0.95 * Vexc; Last throws if none does.
            Vrtmax = Vrt.Max();
            LOG.Info("Vrt - " + ArrayToString(Vrt) + " max - " + Vrtmax.ToString());
            // КУ температурного канала
            int calcGadcT = Oblador.PGASensor.Registers.EnumAttributeTools.GetValues<int>(PGAout.Reg6.G).Last(v => v * Vrtmax < 0.95 * Vexc);
            Oblador.PGASensor.Registers.ValueAttribute.SetEnumByValue(ref PGAout.Reg6.G, calcGadcT);
            LOG.Info("Выбранное GadcT - " + calcGadcT.ToString());

            // Checked only after the gain has been written to Reg6.G, so a failure leaves that
            // setting changed.
            if (Vrt.Min() < 0.1)
            {
                LOG.Error("Минимальное значение Vrt меньше 0.1");
                throw new Exception("Минимальное значение Vrt меньше 0.1");
            }

            LOG.Info("Лог калибровки:");
            //устанавливается наклон и нуль калибровки каждой температуры
            for (int i = 0; i < 3; ++i)
            {
                // Index is the expected ADC code for each temperature; example: Vrt = Vexc / 2,
                // gain 1 and 13 bits give 0.5 * 8192 = 4096.
                PGAout.Log[i].Index = (ushort)Math.Round(Vrt[i] * calcGadcT * Math.Pow(2, calcBits(PGAout.Reg6)) / Vexc);
                // Zero DAC code from each point's Vz relative to Vref, and gain DAC code from each
                // point's Gf.
                PGAout.Log[i].ZeroAdjustmentDAC = Oblador.PGASensor.Registers.Register1.GetZeroDac(Vz[i] , Vref);
                PGAout.Log[i].GainAdjustmentDAC = Oblador.PGASensor.Registers.Register2.GetGainDac(Gf[i]);
                // Both flags start false here; Step1 sets SetRange and Step3 sets SetNull for the
                // point they adjust.
                PGAout.Log[i].SetNull = false;
                PGAout.Log[i].SetRange = false;
                LOG.InfoFormat("Температура {0}: T {1}, Z {2}, G {3}", i, PGAout.Log[i].Index, PGAout.Log[i].ZeroAdjustmentDAC, PGAout.Log[i].GainAdjustmentDAC);
            }
            //Заносим данные калибровки в регистры
            PGAout.Reg1.ZeroDAC = PGAout.Log[1].ZeroAdjustmentDAC;
            // Together with Reg1.ZeroDAC, the live gain register is loaded from point index 1,
            // while all three points stay in Log for CalcPoints.
            PGAout.Reg2.GainDAC = PGAout.Log[1].GainAdjustmentDAC;
            PGAout.DV = tempDV;

            // расчет всех параметров
            CalcPoints(PGAout, calcTempPointCalc);
            // Set only after CalcPoints returns, so any exception earlier in PriorCalc leaves the
            // flag unchanged.
            PGAout.PredvCalibr = true;
        }

        /// <summary>
        /// Определяет кол-во битов по 6 регистру
        /// </summary>
        /// <param name="r6"></param>
        /// <returns>Кол-во битов</returns>
        private double calcBits(Oblador.PGASensor.Registers.Register6 r6)
        {
            // Stays 0 for a resolution code not listed, which makes the 2^bits factor in PriorCalc
            // equal 1.
            double ret = 0;
            switch ((Oblador.PGASensor.Registers.AdcPgaResolution)r6.R)
            {
                case Oblador.PGASensor.Registers.AdcPgaResolution.Res10:
                    // A set TEN flag gives fewer bits at every resolution, for example 12-bit
                    // gives 10 instead of 13.
                    ret = r6.TEN ? 9 : 11;
                    break;
                case Oblador.PGASensor.Registers.AdcPgaResolution.Res12:
                    ret = r6.TEN ? 10 : 13;
                    break;
                case Oblador.PGASensor.Registers.AdcPgaResolution.Res14:
                    ret = r6.TEN ? 11 : 14;
                    break;
                case Oblador.PGASensor.Registers.AdcPgaResolution.Res16:
                    ret = r6.TEN ? 12 : 15;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Выставление 0 и верх предела 
        /// </summary>
        public string Step1(ISensor outData, double OUT0, double OUTm, int TemperatureIndex, double tVsa)
        {
            StringBuilder sb = new StringBuilder();
            if (!(outData is PgaSensor))
                throw new ApplicationException("Тип датчика не соответствует вызываемой функции");

            PgaSensor PGAout = (PgaSensor)outData;

            // In proportional mode the caller's tVsa is kept; otherwise it is replaced by Vsa.
            if (!isProporc)
                tVsa = Vsa;

            int tempEvent = TemperatureIndex;
            // Starts from the gain actually encoded in the logged DAC code for this temperature,
            // not from a recomputed Gf.
            double tempRealGf = Oblador.PGASensor.Registers.Register2.GetGain(PGAout.Log[tempEvent].GainAdjustmentDAC);

            sb.Append("Step1 -------------------------------------------\n");
            sb.Append("1. Gf = " + tempRealGf.ToString("F4") + "\n");

            if (PGAout.useNelin && isCanNelin)
            {
                // This local Klin shadows the field and is only logged; the new gain below uses no
                // nonlinear term.
                double Klin = PGAout.Reg3.LinearizationAdjust;
                double Kexc = Vref * (double)PGAout.Kexc;
                sb.Append("LinearizationAdjust = " + PGAout.Reg3.LinearizationAdjust.ToString("F4") + "\n");
                sb.Append("Klin = " + Klin.ToString("F5") + "\n");
                sb.Append("Kexc = " + Kexc.ToString("F4") + "\n");
                sb.Append("Vref = " + Vref.ToString("F4") + "\n");
                sb.Append("Vexc = " + Kexc.ToString("F4") + " (Vref * Kexc)\n");

                // Gain is rescaled by nominal span over measured span; example: span 16 nominal,
                // 15.5 measured, Gf 0.6 gives about 0.619.
                tempRealGf *= (OUTmnom - OUT0nom) / (OUTm - OUT0);
            }
            else
            {
                tempRealGf *= (OUTmnom - OUT0nom) / (OUTm - OUT0);
            }
                

            sb.Append("(OUTmnom - OUT0nom) / (OUTm - OUT0):\n");
            sb.Append("OUTmnom = " + OUTmnom.ToString("F4") + "\n");
            sb.Append("OUT0nom = " + OUT0nom.ToString("F4") + "\n");
            sb.Append("OUTm = " + OUTm.ToString("F4") + "\n");
            sb.Append("OUT0 = " + OUT0.ToString("F4") + "\n");
            sb.Append("k = " + ((OUTmnom - OUT0nom) / (OUTm - OUT0)).ToString("F6") + "\n");
            sb.Append("2. новый Gf = " + tempRealGf.ToString("F4") + "\n");

            // An equal OUTm and OUT0 makes the factor infinite, an unmeasured OUTm (NaN) makes it
            // NaN, and this stops both before they reach the DAC.
            if (Double.IsInfinity(tempRealGf) || Double.IsNaN(tempRealGf))
                throw new Exception("Ошибка в расчетах");

            //Регистр устанавливает новое значения усиления

            PGAout.Reg2.GainDAC = PGAout.Log[tempEvent].GainAdjustmentDAC = Oblador.PGASensor.Registers.Register2.GetGainDac(tempRealGf);
            sb.Append("3. новый GainDAC:" + PGAout.Reg2.GainDAC.ToString() + "\n");
            // The new gain code goes to both the live register and the Log entry before CalcPoints
            // runs, so recomputed points see it.
            CalcPoints(PGAout, calcTempPointCalc);
            PGAout.Log[tempEvent].SetRange = true;

            sb.Append("-------------------------------------------\n");
            return sb.ToString();
        }

        /// <summary>
        /// Выставление 0
        /// </summary>
        public string Step2(ISensor outData, double OUT0, int TemperatureIndex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Step2 -------------------------------------------\n");
            if (!(outData is PgaSensor))
                throw new ApplicationException("Тип датчика не соответствует вызываемой функции");

            // The measured zero is stored in PGAout.V0, which Step3 uses as its reference output.
            PgaSensor PGAout = (PgaSensor)outData;

            // ТО что сняли в V0
            PGAout.V0 = OUT0;

            int tempEvent = TemperatureIndex;
           
            // Gain and zero voltages are decoded from this temperature's logged DAC codes.
            double tempGf = Oblador.PGASensor.Registers.Register2.GetGain(PGAout.Log[tempEvent].GainAdjustmentDAC);
            double tempVz = Oblador.PGASensor.Registers.Register1.GetZero(PGAout.Log[tempEvent].ZeroAdjustmentDAC, Vref);
            
            sb.Append("Gf = " + tempGf.ToString("F6") + "\n");
            sb.Append("Vz = " + tempVz.ToString("F4") + "\n");

            double tempG0 = 0;
            // Maps the Reg4.G0 setting to its numeric gain; an unset or unlisted setting throws.
            switch (PGAout.Reg4.G0)
	        {
                case Oblador.PGASensor.Registers.GO.Set2: tempG0 = 2; break;
		        case Oblador.PGASensor.Registers.GO.Set2d4: tempG0 = 2.4; break;
                case Oblador.PGASensor.Registers.GO.Set3: tempG0 = 3; break;
                case Oblador.PGASensor.Registers.GO.Set3d6: tempG0 = 3.6; break;
                case Oblador.PGASensor.Registers.GO.Set4d5: tempG0 = 4.5; break;
                case Oblador.PGASensor.Registers.GO.Set6: tempG0 = 6; break;
                case Oblador.PGASensor.Registers.GO.Set9: tempG0 = 9; break;
                // Set1 is the unity setting.
                case Oblador.PGASensor.Registers.GO.Set1: tempG0 = 1; break;
		        default: throw new ApplicationException("Не задан G0 в Step2");
	        }

            // Zero shift from calcdVz, converted to a DAC step in dKVz using its magnitude; the
            // sign comes from defInputMux below.
            double tempdVz = calcdVz(tempGf, tempG0);

            PGAout.dKVz = Oblador.PGASensor.Registers.Register1.GetZeroDac(Math.Abs(tempdVz), Vref);

            // The step is added or subtracted according to defInputMux, and only Reg1 receives the
            // shifted code; the Log entry keeps the unshifted one that Step3 starts from.
            ushort tempZed;

            if (PGAout.defInputMux)
                tempZed = (ushort)(PGAout.Log[tempEvent].ZeroAdjustmentDAC - PGAout.dKVz);
            else
                tempZed = (ushort)(PGAout.Log[tempEvent].ZeroAdjustmentDAC + PGAout.dKVz);
            sb.Append("dkVz = " + PGAout.dKVz.ToString() + "\n");
            sb.Append("ZeroDAC4 = " + tempZed.ToString() + "\n");

            PGAout.Reg1.ZeroDAC = tempZed;

            sb.Append("-------------------------------------------\n");
            return sb.ToString();
        }

        /// <summary>
        /// Установка V01 как 0
        /// </summary>
        public string Step3(ISensor outData, double V01, int TemperatureIndex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Step3 -------------------------------------------\n");
            if (!(outData is PgaSensor))
                throw new ApplicationException("Тип датчика не соответствует вызываемой функции");

            PgaSensor PGAout = (PgaSensor)outData;
            int tempEvent = TemperatureIndex;
          
            // Output change caused by Step2's dKVz offset, measured as V01 minus the zero Step2
            // recorded.
            double dOut = V01 - PGAout.V0 ;
            sb.Append("dOUT = " + dOut.ToString("F4") + "\n");

            // Output volts per volt of zero voltage; example: dKVz worth 0.01 V and dOut = 0.2
            // give Gz = 20.
            double zeroGain = dOut / Oblador.PGASensor.Registers.Register1.GetZero(PGAout.dKVz, Vref);
            sb.Append("Gz = " + zeroGain.ToString("F4") + "\n");

            double tVn;

            // The logged zero voltage is moved so the output lands on OUT0nom, with the sign
            // matching Step2's defInputMux choice; example: OUT0nom = 4, V0 = 3.9, Gz = 20 shift
            // it by 0.005 V.
            tVn = Oblador.PGASensor.Registers.Register1.GetZero(PGAout.Log[tempEvent].ZeroAdjustmentDAC, Vref);
            sb.Append("Vz = " + tVn.ToString("F4") + "\n");

            if (PGAout.defInputMux)
                tVn -= (OUT0nom - PGAout.V0) / zeroGain;
            else
                tVn += (OUT0nom - PGAout.V0) / zeroGain;
            sb.Append("Vz скорректированное = " + tVn.ToString("F4") + "\n");
            // Unlike Step2, both the Log entry and the live Reg1 receive the corrected code.
            PGAout.Log[tempEvent].ZeroAdjustmentDAC = Oblador.PGASensor.Registers.Register1.GetZeroDac(tVn, Vref);
            sb.Append("ZeroAdjustmentDAC = " + PGAout.Log[tempEvent].ZeroAdjustmentDAC.ToString() + "\n");

            PGAout.Reg1.ZeroDAC = PGAout.Log[tempEvent].ZeroAdjustmentDAC;

            // Only temperature index 1 records Kkvz, the DAC step per output unit, truncated to
            // ushort.
            if (TemperatureIndex == 1)
            {
                PGAout.Kkvz = (ushort)(PGAout.dKVz / dOut);
            }

            // Points are recomputed first so firstkVz takes the refreshed zero code of
            // TempPoints[0].
            CalcPoints(PGAout, calcTempPointCalc);

            PGAout.firstkVz = PGAout.TempPoints[0].ZeroAdjustmentDAC;
            PGAout.zeroCount = 0;
            // The counter is reset and the time is stored in Windows file-time format.
            PGAout.date = DateTime.Now.ToFileTime();

            PGAout.Log[tempEvent].SetNull = true;

            sb.Append("-------------------------------------------\n");
            return sb.ToString();
        }

        /// <summary>
        /// Method form of the same DeviceType value that DeviceTypeDescription describes.
        /// </summary>
        public BaseSensor_ns.DeviceType GetDeviceType()
        {
            return DeviceType;
        }
    }
}
