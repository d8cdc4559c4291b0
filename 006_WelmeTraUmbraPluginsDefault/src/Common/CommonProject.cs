using System.Collections.ObjectModel;
using WelmeTra.Umbra.Common;

namespace WelmeTra.Umbra.Plugins.Default.Common
{
	/// <summary>
	/// Base for project roots; every project is also an entity, so it can sit in the tree.
	/// </summary>
	public abstract class CommonProject : CommonEntity, IProject
	{
		/// <summary>
		/// Gets the default view for an entity
		/// </summary>
		/// <param name="entity">The entity</param>
		/// <returns>The factory or null, if none is needed</returns>
		public abstract IViewFactory GetDefaultView(IEntity entity);

		/// <summary>
		/// Initializes a new instance of the CommonProject class
		/// </summary>
		public CommonProject()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CommonProject class
		/// </summary>
		/// <param name="title">The title</param>
		public CommonProject(string title)
			: base(title)
		{
		}

		/// <summary>
		/// Initializes a new instance of the CommonProject class
		/// </summary>
		/// <param name="children">The sub children</param>
		public CommonProject(ObservableCollection<IEntity> children)
			: base(children)
		{
		}

		/// <summary>
		/// Initializes a new instance of the CommonProject class
		/// </summary>
		/// <param name="title">The title</param>
		/// <param name="children">The sub children</param>
		public CommonProject(string title, ObservableCollection<IEntity> children)
			: base(title, children)
		{
		}

        /// <summary>
        /// All initialisation is done, project is created
        /// </summary>
        /// <param name="core">The umbra core</param>
        public virtual void OnProjectCreated(UmbraCore core)
        {
        }
	}
}
