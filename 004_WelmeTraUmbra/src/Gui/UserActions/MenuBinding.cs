using System.Collections.Generic;

namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// Binding for a menu
    /// </summary>
    public class MenuBinding : UserActionBinding
    {
        /// <summary>
        /// The file menu entry (constant)
        /// </summary>
        public const string File = "_Datei";

        /// <summary>
        /// Write to file
        /// </summary>
        public const string FileSave = "_Speichern";

        /// <summary>
        /// Constant for info
        /// </summary>
        public const string Info = "_Info";

        /// <summary>
        /// Constant for project
        /// </summary>
        public const string Project = "_Project";

        /// <summary>
        /// Quits umbra
        /// </summary>
        public const string FileCloseApplication = "Umbra _Schließen";

        /// <summary>
        /// Shows an about dialog
        /// </summary>
        public const string InfoAbout = "_Über Umbra...";

        /// <summary>
        /// The menu group (e.g. Datei)
        /// </summary>
        public string MenuGroup { get; set; }

        /// <summary>
        /// The constructor already adds ordering constraints to this list, so it is never empty
        /// except for the File and Info groups themselves.
        /// </summary>
        private List<MenuBindingConstraint> constraints = new List<MenuBindingConstraint>();

        /// <summary>
        /// Creates the menu binding
        /// </summary>
        /// <param name="menuGroup"></param>
        public MenuBinding(string menuGroup)
        {
            this.MenuGroup = menuGroup;

            // Every group except File is placed after File.
            if (menuGroup != File)
            {
                this.Add(new MenuBindingConstraint()
                {
                    Position = MenuBindingConstraintPosition.AfterReference,
                    ReferenceMenuGroup = File
                });
            }

            // Every group except Info is placed before Info, so File always comes first and Info
            // always comes last. A group other than File or Info gets both constraints.
            if (menuGroup != Info)
            {
                this.Add(new MenuBindingConstraint()
                {
                    Position = MenuBindingConstraintPosition.BeforeReference,
                    ReferenceMenuGroup = Info
                });
            }
        }

        /// <summary>
        /// Gets the constraints for the item positioning
        /// </summary>
        public List<MenuBindingConstraint> Constraints { get { return this.constraints; } }

        /// <summary>
        /// Adds a constraint
        /// </summary>
        /// <param name="constraint">The constraint to add</param>
        /// <returns></returns>
        public MenuBinding Add(MenuBindingConstraint constraint)
        {
            this.constraints.Add(constraint);

            // Returning this lets constraints be chained onto a binding.
            return this;
        }

        /// <summary>
        /// Creates a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Bind to {0}", this.MenuGroup);
        }
    }
}
