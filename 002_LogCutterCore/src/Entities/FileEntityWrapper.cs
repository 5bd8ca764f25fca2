namespace LogCutter.Core.Entities
{
	/// <summary>
	/// Typed view of a file as an entity, so file filters match on the same key names as lines.
	/// </summary>
	public class FileEntityWrapper : EntityWrapper
	{
		public const string PropertyNameFile = "FileName";

		public string FileName
		{
			get
			{
				return this.Entity.GetValueString(PropertyNameFile);
			}
			set
			{
				this.Entity.SetValue(PropertyNameFile, value);
			}
		}
	}
}
