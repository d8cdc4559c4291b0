namespace WelmeTra.Umbra.Common
{
	/// <summary>
	/// This is basic interface which is a wrapper around
	/// a view.
	/// </summary>
	public interface IViewContainer
	{
		/// <summary>
		/// The assigned view
		/// </summary>
		IView View
		{
			// The view is settable, so one container can have its view swapped without being
			// replaced.
			get;
			set;
		}
	}
}
