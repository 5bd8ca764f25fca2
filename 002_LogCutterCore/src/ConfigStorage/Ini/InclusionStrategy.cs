/*
 * Choice between opt-in and opt-out inclusion, with OptIn as zero.
 */
namespace LogCutter.Core.ConfigStorage.Ini
{
	public enum InclusionStrategy
	{
		OptIn,
		OptOut
	}
}
