using System;
using System.Windows;
using System.Windows.Controls;
using WelmeTra.Umbra.Gui.UserActions;

namespace WelmeTra.Umbra
{
	/// <summary>
	/// This is a view which shows a project
	/// </summary>
	public interface IView : IDisposable
	{
        #region Methods
        /// <summary>
		/// Gets the application
		/// </summary>
		UmbraCore Core
		{
			// IsDirty has a setter so the host can clear it, for example after saving;
			// implementers should raise IsDirtyChanged when it changes.
			get;
		}

		/// <summary>
		/// Returns the list of special actions
		/// </summary>
		/// <returns></returns>
		void GetViewUserActions(UserActionCollection collection);

        /// <summary>
        /// Is the view dirty
        /// </summary>
        bool IsDirty { get; set; }

        /// <summary>
        /// Event is sent when the view changes its state
        /// regarding dirtiness
        /// </summary>
        event EventHandler IsDirtyChanged;

		/// <summary>
		/// The associated project
		/// </summary>
		IProject Project
		{
			// Project and Entity are read-only and identify what this view was created for.
			get;
		}

		/// <summary>
		/// The entity of this view
		/// </summary>
		IEntity Entity
		{
			get;
		}
        #endregion
	}
}
