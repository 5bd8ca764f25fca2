using LogCutter.Core.Entities;

namespace LogCutter.Core.Search
{
	/// <summary>
	/// Matches what the wrapped matcher does not; the wrapped matcher still sees every entity.
	/// </summary>
	public class InvertMatcher : IMatcher
	{
		private readonly IMatcher m_Matcher;

		public InvertMatcher(IMatcher matcher)
		{
			m_Matcher = matcher;
		}

		public string[] GetProperties()
		{
			return m_Matcher.GetProperties();
		}

		public bool IsMatch(Entity entity)
		{
			return !m_Matcher.IsMatch(entity);
		}
	}
}
