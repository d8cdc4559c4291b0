namespace WelmeTra.Umbra.Gui.UserActions
{
	/// <summary>
	/// This is the lifetime of the definition of the user
	/// action for an item.
	/// </summary>
	public enum UserActionLifeTime
	{
		/// <summary>
		/// Lifetime is get forever
		/// </summary>
		Ever,

		/// <summary>
		/// Lifetime is only valid for project
		/// </summary>
		ProjectSelection,

		/// <summary>
		/// Lifetime is only valid for entity
		/// </summary>
		EntitySelection,

		/// <summary>
		/// Lifetime is only valid for view
		/// </summary>
		ViewSelection
	}
}
