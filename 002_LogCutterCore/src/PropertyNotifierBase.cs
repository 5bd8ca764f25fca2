using System.ComponentModel;

namespace LogCutter.Core
{
	/// <summary>
	/// Raises PropertyChanged for the settings classes, so bindings and commands see each change.
	/// </summary>
	public abstract class PropertyNotifierBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Internal as well as protected, so Arguments.CopyFrom can announce each value it copies
		/// into its sections.
		/// </summary>
		protected internal virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
