using System.Windows;
using System.Windows.Controls;

namespace WelmeTra.Umbra
{
	/// <summary>
	/// This is a general factory which can be declared for
	/// creating views.
	/// </summary>
	public interface IViewFactory
	{
        #region Properties
        /// <summary>
        /// The title of the factory
        /// </summary>
        string Title { get; }
        #endregion

        #region Methods
        /// <summary>
		/// Returns, if the view factory is able to create a view
		/// </summary>
		/// <param name="Project"></param>
		/// <param name="project"></param>
		/// <returns></returns>
		bool CanCreate(IProject project, IEntity entity);

		/// <summary>
		/// Creates a view for a specified project and an entity
		/// </summary>
		/// <param name="project"></param>
		/// <param name="entity"></param>
		/// <returns></returns>
		IView CreateView(ContentControl panel, IProject project, IEntity entity);
        #endregion
    }
}
