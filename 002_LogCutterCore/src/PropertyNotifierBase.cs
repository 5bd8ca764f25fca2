using System.ComponentModel;

namespace LogCutter.Core
{
	/// <summary>
	/// Raises PropertyChanged for the settings classes, so bindings and commands see each change.
	/// </summary>
	public abstract class PropertyNotifierBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
