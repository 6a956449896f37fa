/*
 * Maps each FirstTrialLimit table row to an object for LINQ to SQL, keyed by id_first_trial_limit,
 * with a long id_measurand.
 */
using System.Data.Linq.Mapping;

namespace Oblador.AnalogCalibrator.TpDataBase
{
	[Table(Name = "FirstTrialLimit")]
	public class FirstTrialLimitDb
	{
		[Column(Name = "id_measurand")]
		public long id_measurand
		{
			get;
			set;
		}
		[Column(IsPrimaryKey = true, Name = "id_first_trial_limit")]
		public long id_first_trial_limit
		{
			get;
			set;
		}
	}
}
