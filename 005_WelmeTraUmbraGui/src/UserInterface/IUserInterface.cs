using System;
using WelmeTra.Umbra.Gui.UserActions;

namespace WelmeTra.Umbra.Gui.UserInterface
{
    /// <summary>
    /// The user interface, through which the plugins show views and offer user actions
    /// </summary>
    public interface IUserInterface
    {
        /// <summary>
        /// Event which is called when project user actions are requested
        /// </summary>
        event EventHandler<UserActionCollectionEventArgs> RequestProjectUserActions;

        /// <summary>
        /// Event which is called when entity user actions are requested
        /// </summary>
        event EventHandler<UserActionCollectionEventArgs> RequestEntityUserActions;

        /// <summary>
        /// Shows a view in the user interface
        /// </summary>
        /// <param name="position">Dock position of view</param>
        /// <param name="factory">Factory creating the view to show</param>
        /// <param name="project">Project of the entity</param>
        /// <param name="entity">Entity to show</param>
        IView Show(UIPosition position, IViewFactory factory, IProject project, IEntity entity);

        /// <summary>
        /// Adds a user action
        /// </summary>
        /// <param name="userAction">The user action</param>
        /// <param name="lifeTime">How long the user action stays</param>
        UserActionInfo AddUserAction(UserAction userAction, UserActionLifeTime lifeTime = UserActionLifeTime.Ever);

        /// <summary>
        /// Closes the application
        /// </summary>
        void CloseApplication();

        /// <summary>
        /// Gets the context menu for the given entity
        /// </summary>
        /// <param name="project">Project of the entity</param>
        /// <param name="entity">The entity</param>
        UserActionCollection GetContextMenu(IProject project, IEntity entity);

        /// <summary>
        /// Selects the entity
        /// </summary>
        /// <param name="entity">The entity</param>
        void Select(IEntity entity);
    }
}
