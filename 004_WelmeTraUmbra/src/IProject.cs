namespace WelmeTra.Umbra
{
	/// <summary>
	/// This is a project with entities
	/// </summary>
	public interface IProject : IEntity
	{
        #region Methods
        /// <summary>
		/// The factory to create views to this type
		/// </summary>
		/// <param name="type"></param>
		IViewFactory GetDefaultView(IEntity entity);

        /// <summary>
        /// Triggered, if the project has been created
        /// </summary>
        void OnProjectCreated(UmbraCore core);
        #endregion
	}
}
