using System;
using System.Windows.Controls;
using WelmeTra.Umbra.Gui.UserActions;
using System.Windows.Input;

namespace WelmeTra.Umbra.Plugins.Default.Common
{
    /// <summary>
    /// Base view that tracks a dirty flag and can add a save action to the menu.
    /// </summary>
    public abstract class CommonView : IView, IDisposable
    {
        bool isDirty = false;

        public event EventHandler IsDirtyChanged;

        /// <summary>
        /// Gets or sets, if saving should be added to entity
        /// </summary>
        /// <returns>true, if an entity shall be saved, false otherwise</returns>
        public bool AddEntitySaving { get; set; }

        /// <summary>
        /// Gets or sets the UmbraCore
        /// </summary>
        public UmbraCore Core { get; set; }

        /// <summary>
        /// Gets or sets the panel
        /// </summary>
        public ContentControl Panel { get; set; }
            
        /// <summary>
        /// Gets or sets the project
        /// </summary>
        public IProject Project { get; set; }

        /// <summary>
        /// Gets or sets the entity
        /// </summary>
        public IEntity Entity { get; set; }

        /// <summary>
        /// Gets or sets, if content is dirty
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            // The event fires only on a real change, so setting the same value twice raises it
            // once.
            set
            {
                var oldDirty = this.isDirty;
                this.isDirty = value;

                if (oldDirty != value)
                {
                    OnIsDirtyChanged();
                }
            }
        }

        /// <summary>
        /// Fills the panel
        /// </summary>
        public abstract void FillPanel();

        /// <summary>
        /// Saves the changes
        /// </summary>
        public virtual void SaveChanges()
        {
            // nothing to do
        }

        /// <summary>
        /// Disposes the view
        /// </summary>
        public virtual void Dispose()
        {
            // Clearing the panel's content detaches the view's control from the panel; Panel must
            // still be set at this point.
            this.Panel.Content = null;
        }

        /// <summary>
        /// Gets the viewuseractions
        /// </summary>
        /// <param name="collection">Collection to be filled</param>
        public virtual void GetViewUserActions(UserActionCollection collection)
        {
            // Only views that set AddEntitySaving get the save action, bound to Ctrl+S and placed
            // in the "_Datei" menu to the left of the item titled "Umbra _Schließen".
            if (AddEntitySaving)
            {
                collection.Add(
                    new UserAction("Entity_Save")
                    {
                        Title = "_Speichern",
                        Action = () => this.SaveChanges(),
                        ActionType = UserActionType.ViewSave
                    }.Add(new MenuBinding("_Datei")
                        .Add(new MenuBindingConstraint() {Position = MenuBindingConstraintPosition.BeforeReference , ReferenceTitle = "Umbra _Schließen"}))
                    .Add(new ShortCutBinding() { Key = Key.S, Modifier = ModifierKeys.Control }));
            }
        }

        /// <summary>
        /// Called when IsDirty changes
        /// </summary>
        protected void OnIsDirtyChanged()
        {
            // The handler is copied first so that a subscriber removed between the null check and
            // the call cannot cause a null call.
            var handler = this.IsDirtyChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the opened project
        /// </summary>
        /// <returns>The opened project</returns>
        public OpenedProject GetOpenedProject()
        {
            return this.Core.GetOpenedProject(this.Project);
        }
    }
}
