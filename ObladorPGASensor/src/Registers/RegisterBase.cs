/*
 * Supports declarative register layouts: RegisterBase packs fields tagged with Bits into a 16-bit
 * value and unpacks them again by reflection, in GetFields order. Description attributes on
 * classes, fields and enum members drive a readable text dump. Enum members may also carry a
 * ValueAttribute with a physical value. EnumAttributeTools reads these values, and
 * ValueAttribute's static helpers pick an enum member for a requested number through Tools.MinItem
 * or Tools.MinItemMoreValue.
 */
namespace Oblador.PGASensor.Registers
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Reflection;
    using System.ComponentModel;
    using System.Windows.Forms;

    [AttributeUsage(AttributeTargets.Field)]
    public class Bits : Attribute
    {
        /// <summary>
        /// Width in bits, one by default; values travel as byte, so widths above 8 cannot be
        /// carried.
        /// </summary>
        public byte len = 1;
        public byte pos;

        public Bits(byte pos)
        {
            this.pos = pos;
        }
    }

    public static class EnumAttributeTools
    {
        /// <summary>
        /// Collects the ValueAttribute value of every member of the enum's type, in Enum.GetValues
        /// order, cast to T; members without the attribute contribute null.
        /// </summary>
        public static T[] GetValues<T>(this Enum enumvalue)
        {
            return (from Enum v in Enum.GetValues(enumvalue.GetType()) select (T)v.GetValue()).ToArray();
        }

        /// <summary>
        /// Finds the member's field by its name; a combined or undefined value has no field and
        /// returns null, as does a member without ValueAttribute.
        /// </summary>
        public static object GetValue(this Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return null;

            var attributes = fi.GetCustomAttributes(typeof(ValueAttribute), false) as ValueAttribute[];
            if (attributes.Length >0)
                return attributes[0].Value;

            return null;
        }

        /// <summary>
        /// Falls back in order: the Description text, then the Value text, then the member name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return value.ToString(); 

            var attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            if (attributes.Length >0)
                return attributes[0].Description;

            var attributesValue = fi.GetCustomAttributes(typeof(ValueAttribute), false) as ValueAttribute[];
            if (attributesValue.Length > 0)
                return attributesValue[0].Value.ToString();

            return value.ToString();
        }
    }

    public class ValueAttribute: Attribute
    {
        public object Value;

        public ValueAttribute(object value)
        {
            Value = value;
        }

        /// <summary>
        /// Ranks every member by the absolute distance between its Value and newValue through
        /// Tools.MinItem, stores the chosen member in value and returns its Value as a double.
        /// </summary>
        public static double SetEnumByValue<T>(ref T value, double newValue)        {
            var e = Tools.MinItem(Enum.GetValues(value.GetType()).Cast<Enum>(), v => Math.Abs(newValue - Convert.ToDouble(v.GetValue())));
            
            value = (T) (object) e;
            return Convert.ToDouble(e.GetValue());
        }

        /// <summary>
        /// Same ranking, but the target is first pushed half a unit away from zero: 2.3 is compared
        /// as 2.8 and -2.3 as -2.8.
        /// </summary>
        public static double SetEnumByValueMaxOne<T>(ref T value, double newValue)        {
            var e = Tools.MinItem(Enum.GetValues(value.GetType()).Cast<Enum>(), v => Math.Abs( (newValue>=0?newValue+0.5:newValue-0.5) - Convert.ToDouble(v.GetValue())));
            
            value = (T) (object) e;
            return Convert.ToDouble(e.GetValue());
        }

        /// <summary>
        /// Passes the signed difference newValue minus member Value to Tools.MinItemMoreValue
        /// instead of a distance.
        /// </summary>
        public static double SetEnumByValueMax<T>(ref T value, double newValue)
        {
            var e = Tools.MinItemMoreValue(Enum.GetValues(value.GetType()).Cast<Enum>(), v => newValue - Convert.ToDouble(v.GetValue()));

            value = (T)(object)e;
            return Convert.ToDouble(e.GetValue());
        }
    }
    public abstract class RegisterBase
    {
        // ReSharper disable InconsistentNaming
        protected ushort reg;

        public abstract byte Index { get; }

        /// <summary>
        /// Clears reg and then ORs in each Bits field; e.g. a true bool at pos 10 adds 0x0400.
        /// Convert.ToByte turns bools and enums into their byte codes.
        /// </summary>
        public virtual ushort GetRegister()
        {
            reg = 0;
            foreach (FieldInfo fi in GetType().GetFields())
            {
                Bits b = GetBitsAttr(fi);
                if (b != null)
                {
                    byte value = Convert.ToByte(fi.GetValue(this));
                    SetBits(value, b.pos, b.len);
                }
            }
            return reg;
        }

        /// <summary>
        /// Extracts each Bits field from reg. Enums are rebuilt with Enum.ToObject, which keeps
        /// codes with no named member. Other fields go through Convert.ChangeType, which turns any
        /// nonzero code into true for a bool.
        /// </summary>
        public virtual void SetRegister(ushort reg)
        {
            this.reg = reg;
            foreach (FieldInfo fi in GetType().GetFields())
            {
                Bits b = GetBitsAttr(fi);
                if (b != null)
                {
                    byte value = GetBits(b.pos, b.len);

                    if (fi.FieldType.IsEnum)
                        fi.SetValue(this, Enum.ToObject(fi.FieldType, value));
                    else
                        fi.SetValue(this, Convert.ChangeType(value, fi.FieldType));
                }
            }
        }

        /// <summary>
        /// Lists only fields that have a Description and are bool or enum; add comes after them,
        /// and the raw value line comes last when showReg is set.
        /// </summary>
        public string ToString(bool showReg, string add)
        {
            var sb = new StringBuilder();
            string name = GetName();
            sb.Append(name).AppendLine(":");

            Type t = GetType();
            foreach (FieldInfo fi in t.GetFields())
            {
                string description = GetDescription(fi);

                if (description != null)
                {
                    if (fi.FieldType == typeof(bool))
                        sb.Append(description)
                            .Append(": ")
                            .Append(BoolToStr((bool)fi.GetValue(this)))
                            .AppendLine();
                    else if (fi.FieldType.IsEnum)
                        sb.Append(description)
                            .Append(": ")
                            .Append(((Enum)fi.GetValue(this)).GetDescription())
                            .AppendLine();
                }
            }

            sb.Append(add);
            if (showReg)
                sb.AppendFormat("Значение регистра - b{0} (0x{1:X4})\r\n", ShortToBinString(reg), reg);

            return sb.ToString();
        }

        public override string ToString()
        {
            return ToString(true, String.Empty);
        }

        protected static string BoolToStr(bool value)
        {
            return value ? "Включен" : "Выключен";
        }

        #region Flags operations

        protected bool GetBit(byte pos)
        {
            return (reg & (1 << pos)) != 0;
        }

        protected void SetBit(byte pos)
        {
            reg = (ushort)(reg | (1 << pos));
        }

        /// <summary>
        /// ~(0xFF &lt;&lt; count) keeps the low count bits; e.g. pos 8 and count 3 on 0x0500 give
        /// 0x05 &amp; 0x07 = 5.
        /// </summary>
        protected byte GetBits(byte pos, byte count)
        {
            return (byte)((reg >> pos) & ~(0xFF << count));
        }

        /// <summary>
        /// Only ORs bits in, so reg must already be clear at those positions; value is masked to
        /// count bits first.
        /// </summary>
        protected void SetBits(byte value, byte pos, byte count)
        {
            reg |= (ushort)(((value & ~(0xFF << count)) << pos));
        }

        #endregion

        /// <summary>
        /// Pads to 16 digits and groups them by four: 0x0405 becomes 0000 0100 0000 0101.
        /// </summary>
        private static string ShortToBinString(ushort val)
        {
            string s = Convert.ToString(val, 2);
            s = new string('0', 16 - s.Length) + s;
            s = s.Insert(4, " ");
            s = s.Insert(9, " ");
            s = s.Insert(14, " ");
            return s;
        }

        private static Bits GetBitsAttr(FieldInfo f)
        {
            var attributes = f.GetCustomAttributes(typeof(Bits), false);
            if (attributes.Length == 0)
                return null;
            return (Bits)attributes[0];
        }

        private static string GetDescription(FieldInfo f)
        {
            var attributes = f.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
                return null;
            return (attributes[0] as DescriptionAttribute).Description;
        }

        /// <summary>
        /// Uses the class Description, e.g. "Регистр №3", or falls back to the type name.
        /// </summary>
        private String GetName()
        {
            var t = GetType();
            var attributes = t.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
                return t.Name;
            return (attributes[0] as DescriptionAttribute).Description;
        }
    }
}
