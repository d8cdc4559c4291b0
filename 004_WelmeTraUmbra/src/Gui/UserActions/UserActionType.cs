namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// The location of the user action
    /// </summary>
    public enum UserActionType
    {
        /// <summary>
        /// No action
        /// </summary>
        None,

        /// <summary>
        /// Saves a view
        /// </summary>
        ViewSave,

        /// <summary>
        /// A view-action
        /// </summary>
        ViewRefresh,

        /// <summary>
        /// A refresher for an entity
        /// </summary>
        EntityRefresh,

        /// <summary>
        /// Saving of the entire project
        /// </summary>
        ProjectSave
    }
}
