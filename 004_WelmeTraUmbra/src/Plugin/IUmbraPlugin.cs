namespace WelmeTra.Umbra.Plugin
{
	/// <summary>
	/// This is a basic interface of a plugin
	/// </summary>
	public interface IUmbraPlugin
	{
		#region Methods
		/// <summary>
		/// The plugin is to be started
		/// </summary>
		void Start(UmbraCore core);
		#endregion
	}
}
