namespace WelmeTra.Umbra
{
	/// <summary>
	/// This is an action of a special entity type
	/// </summary>
	public interface IEntityAction
	{
        #region Methods
        /// <summary>
		/// Executes the action
		/// </summary>
		/// <param name="entity"></param>
		void Execute(IProject project, IEntity entity);
        #endregion
	}
}
