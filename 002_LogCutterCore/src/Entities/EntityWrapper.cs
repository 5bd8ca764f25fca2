namespace LogCutter.Core.Entities
{
	/// <summary>
	/// Base of the typed views over an entity; holds the entity it wraps, a new one by default.
	/// </summary>
	public abstract class EntityWrapper
	{
		private readonly Entity m_Entity = new Entity();

		public Entity Entity
		{
			get
			{
				return m_Entity;
			}
		}
	}
}
