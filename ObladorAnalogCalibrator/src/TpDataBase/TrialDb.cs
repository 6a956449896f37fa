/*
 * Maps rows of the Trials table for LINQ to SQL, keyed by id_trials and holding a sensor id, trial
 * type, date, limit set id, nominal value and measure id.
 */
using System;
using System.Data.Linq.Mapping;

namespace Oblador.AnalogCalibrator.TpDataBase
{
	[Table(Name = "Trials")]
	public class TrialDb
	{
		[Column(IsPrimaryKey = true, Name = "id_trials")]
		public long id_trials
		{
			get;
			set;
		}
		[Column(Name = "id_sensor")]
		public long id_sensor
		{
			get;
			set;
		}
		[Column(Name = "trial_type")]
		public int trial_type
		{
			get;
			set;
		}
		[Column(Name = "trial_date")]
		public DateTime trial_date
		{
			get;
			set;
		}
		/// <summary>
		/// A string with the same column name and type as the primary key of TrialLimitsDb.
		/// </summary>
		[Column(Name = "id_trial_limits")]
		public string id_trial_limits
		{
			get;
			set;
		}
		/// <summary>
		/// The property dPnom maps the column Pnom and is null when that column is NULL.
		/// </summary>
		[Column(Name = "Pnom", DbType = "float", CanBeNull = true)]
		public float? dPnom
		{
			get;
			set;
		}
		[Column(Name = "id_measure")]
		public int idMeasure
		{
			get;
			set;
		}
	}
}
