/*
 * Maps Sensor table rows for LINQ to SQL; id_sensor is the key and tp_num is declared
 * non-nullable.
 */
using System.Data.Linq.Mapping;

namespace Oblador.AnalogCalibrator.TpDataBase
{
	[Table(Name = "Sensor")]
	public class SensorDb
	{
		[Column(Name = "tp_num", CanBeNull = false)]
		public string Tp_Num
		{
			get;
			set;
		}
		[Column(IsPrimaryKey = true, Name = "id_sensor")]
		public long ID
		{
			get;
			set;
		}
	}
}
