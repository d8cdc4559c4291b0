namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// Specifies different locations where to place 
    /// the action for the entity
    /// </summary>
    public enum UserActionLocation
    {
        /// <summary>
        /// Entity may be saved somehow
        /// </summary>
        Application,

        /// <summary>
        /// Content specific actions
        /// </summary>
        EntityContext
    }
}
