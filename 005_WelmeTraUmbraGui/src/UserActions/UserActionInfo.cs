namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// Information about a registered user action
    /// </summary>
    public class UserActionInfo
    {
        /// <summary>
        /// Gets or sets the useraction
        /// </summary>
        public UserAction Definition { get; set; }

        /// <summary>
        /// Gets or sets the scope
        /// </summary>
        public UserActionLifeTime LifeTime { get; set; }
    }
}
