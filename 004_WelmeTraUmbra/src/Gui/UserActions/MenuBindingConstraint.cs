namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// Specifies where to insert a menu binding
    /// </summary>
    public class MenuBindingConstraint
    {
        /// <summary>
        /// The position of this user action relatively to the
        /// reference user action.
        /// </summary>
        public MenuBindingConstraintPosition Position
        {
            // Defaults to BeforeReference, the first enum member, when not set.
            get;
            set;
        }
        /// <summary>
        /// The title of the referenced user action
        /// </summary>
        public string ReferenceTitle
        {
            // The reference can be given by title, identifier or menu group; nothing here requires
            // any of them to be set.
            get;
            set;
        }
        /// <summary>
        /// The identifier of the referenced user action
        /// </summary>
        public string ReferenceIdentifier
        {
            get;
            set;
        }
        /// <summary>
        /// The menu group of the referneced user action
        /// </summary>
        public string ReferenceMenuGroup
        {
            get;
            set;
        }
    }
}
