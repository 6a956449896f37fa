/*
 * Maps TrialLimits table rows for LINQ to SQL, keyed by a string id_trial_limits and carrying a
 * long id_first_trial_limit.
 */
using System.Data.Linq.Mapping;

namespace Oblador.AnalogCalibrator.TpDataBase
{
	[Table(Name = "TrialLimits")]
	public class TrialLimitsDb
	{
		[Column(IsPrimaryKey = true, Name = "id_trial_limits")]
		public string id_trial_limits
		{
			get;
			set;
		}
		[Column(Name = "id_first_trial_limit")]
		public long id_first_trial_limit
		{
			get;
			set;
		}
	}
}
