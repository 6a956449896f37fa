/*
 * Maps rows of the TempTrials table for LINQ to SQL. Each row is keyed by id_temp_trials and
 * carries an id_trials value, a temperature code, a temperature and a set of nullable float
 * readings.
 */
using System.Data.Linq.Mapping;

namespace Oblador.AnalogCalibrator.TpDataBase
{
	[Table(Name = "TempTrials")]
	public class TempTrialDb
	{
		[Column(IsPrimaryKey = true, Name = "id_temp_trials")]
		public long id_temp_trials
		{
			get;
			set;
		}
		[Column(Name = "id_trials")]
		public long id_trials
		{
			get;
			set;
		}
		[Column(Name = "id_temp_code")]
		public int id_temp_code
		{
			get;
			set;
		}
		/// <summary>
		/// Nullable, so a NULL in the temperature column loads as null instead of failing. LINQ
		/// queries use the property name temperatureValue, while the SQL uses temperature.
		/// </summary>
		[Column(Name = "temperature", DbType = "int", CanBeNull = true)]
		public int? temperatureValue
		{
			get;
			set;
		}
		/// <summary>
		/// Every reading column from here on accepts NULL and loads as a null property, so callers
		/// must check HasValue before using it.
		/// </summary>
		[Column(Name = "Rm", DbType = "float", CanBeNull = true)]
		public float? Rm
		{
			get;
			set;
		}
		[Column(Name = "U0p", DbType = "float", CanBeNull = true)]
		public float? U0p
		{
			get;
			set;
		}
		[Column(Name = "U2p", DbType = "float", CanBeNull = true)]
		public float? U2p
		{
			get;
			set;
		}
		[Column(Name = "U3p", DbType = "float", CanBeNull = true)]
		public float? U3p
		{
			get;
			set;
		}
		[Column(Name = "U4p", DbType = "float", CanBeNull = true)]
		public float? U4p
		{
			get;
			set;
		}
		/// <summary>
		/// The property Um maps to the column UM, so queries against the entity must use Um.
		/// </summary>
		[Column(Name = "UM", DbType = "float", CanBeNull = true)]
		public float? Um
		{
			get;
			set;
		}
		[Column(Name = "Pmeas0", DbType = "float", CanBeNull = true)]
		public float? Pmeas0
		{
			get;
			set;
		}
		[Column(Name = "Pmeas2", DbType = "float", CanBeNull = true)]
		public float? Pmeas2
		{
			get;
			set;
		}
		[Column(Name = "Pmeas3", DbType = "float", CanBeNull = true)]
		public float? Pmeas3
		{
			get;
			set;
		}
		[Column(Name = "Pmeas4", DbType = "float", CanBeNull = true)]
		public float? Pmeas4
		{
			get;
			set;
		}
		[Column(Name = "PmeasM", DbType = "float", CanBeNull = true)]
		public float? PmeasM
		{
			get;
			set;
		}
	}
}
