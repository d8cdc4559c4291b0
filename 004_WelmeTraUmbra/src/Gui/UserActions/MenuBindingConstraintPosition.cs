namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// The constraint position of a menu binding
    /// </summary>
    public enum MenuBindingConstraintPosition
    {
        /// <summary>
        /// Before the reference
        /// </summary>
        BeforeReference,

        /// <summary>
        /// After the reference
        /// </summary>
        AfterReference
    }
}
