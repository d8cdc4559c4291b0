using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Collections;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using System.Windows.Media;
using WelmeTra.Umbra.Plugins.Default.ProjectView;
using WelmeTra.Umbra.Events;

namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
	/// <summary>
	/// Wraps one entity for the project tree, mirroring its children and title changes so the view
	/// updates live.
	/// </summary>
	public class ProjectTreeItem : INotifyPropertyChanged
	{
        #region Cached images
        /// <summary>
        /// Gets or sets the cached project icon image
        /// </summary>
        public static BitmapImage ProjectIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the cached object icon image
        /// </summary>
        public static BitmapImage ObjectIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Loads the shared icons once; a plugin calls this only when a GUI exists, so without one
        /// both icons stay null.
        /// </summary>
        public static void PreloadImages()
        {
            ProjectTreeItem.ProjectIcon = new BitmapImage(new Uri("pack://application:,,,/WelmeTra.Umbra.Plugins.Default;component/projectview/resources/project.png"));
            ProjectTreeItem.ObjectIcon = new BitmapImage(new Uri("pack://application:,,,/WelmeTra.Umbra.Plugins.Default;component/projectview/resources/object.png"));
        }
        #endregion

		/// <summary>
		/// changed event
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Built lazily on first access of Children; stays null until then, and the change handler
        /// leaves it so, since the first access reads the entity's children as they are then.
        /// </summary>
        private ObservableCollection<ProjectTreeItem> cachedChildren;

		/// <summary>
		/// Raise the property changed
		/// </summary>
		/// <param name="propertyName">The property name</param>
		protected void OnPropertyChanged(string propertyName)
		{
			// Copying is not done here, so a handler removed between the check and the call can
			// still race on another thread.
			if (this.PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Gets or sets the title
		/// </summary>
		public string Title
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the additional text which will be displayed after the Title
		/// </summary>
		public string AdditionalText
		{
			get;
			set;
		}

        /// <summary>
        /// Gets or sets the icon
        /// </summary>
        public ImageSource Icon
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the state
		/// </summary>
		public ProjectTreeItemState State
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets if children has be created
		/// </summary>
		public bool HasChildrenBeCreated
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the project
		/// </summary>
		public IProject Project
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the entity
		/// </summary>
		public IEntity Entity
		{
			get;
			set;
		}

        /// <summary>
        /// Gets or sets the umbra core
        /// </summary>
        public UmbraCore UmbraCore
        {
            get;
            set;
        }

		/// <summary>
		/// Initializes a new instance of the ProjectTreeItem class
		/// </summary>
		/// <param name="core">The umbra core</param>
		/// <param name="project">The project</param>
		/// <param name="entity">The entity</param>
		public ProjectTreeItem(UmbraCore core, IProject project, IEntity entity)
		{
			this.Project = project;
			this.Title = entity.Title; 
			this.Entity = entity;
            this.UmbraCore = core;
            // Show is the default; a modifier may change State to hide the item or to replace it
            // with its first child.
            this.State = ProjectTreeItemState.Show;

            this.AdditionalText = string.Empty;
            // Set before the modifiers run so any modifier can override the default object icon.
            this.Icon = ProjectTreeItem.ObjectIcon;
			
			// Modify the item
			foreach (var modifier in this.UmbraCore.GetInstances<IProjectTreeItemModifier>())
			{
				// Every registered modifier runs in registration order, so a later one overwrites
				// the icon or text set by an earlier one.
				modifier.Modify(this, this.Entity);
			}

			// Register
			if (this.Entity.Children != null)
			{
				(this.Entity.Children as INotifyCollectionChanged).CollectionChanged += this.OnEntityChildrenCollectionChanged;
                (this.Entity.Children as INotifyPropertyChanged).PropertyChanged += this.OnEntityChildrenPropertyChanged;
			}

            // Entities that do not raise property changes are still shown, but their title never
            // updates.
            var npc = this.Entity as INotifyPropertyChanged;
            if (npc != null)
            {
                npc.PropertyChanged += OnEntityPropertyChanged;
            }
		}

        /// <summary>
        /// Unregistering from any event
        /// </summary>
        public void Unregister()
        {
			// Must detach the same handlers the constructor attached, or the entity keeps this
			// item alive and keeps feeding it events.
			if (this.Entity.Children != null)
			{
				(this.Entity.Children as INotifyCollectionChanged).CollectionChanged -= this.OnEntityChildrenCollectionChanged;
			    (this.Entity.Children as INotifyPropertyChanged).PropertyChanged -= this.OnEntityChildrenPropertyChanged;
			}

            var npc = this.Entity as INotifyPropertyChanged;
            if (npc != null)
            {
                npc.PropertyChanged -= OnEntityPropertyChanged;
            }

            // All cached children unregistering
            if (this.cachedChildren != null)
            {
                // Children unregister concurrently; each touches only its own entity, and the
                // order does not matter.
                Parallel.ForEach(cachedChildren, (item) =>
                    {
                        item.Unregister();
                    });
            }
        }

		/// <summary>
		/// Event handler for the entity event appears
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The arguments</param>
		private void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Title")
			{
                // The event is raised even without an entity, so bindings still refresh.
                if (this.Entity != null)
                {
                    this.Title = this.Entity.Title;
                }
				this.OnPropertyChanged("Title");
			}
		}

        /// <summary>
        /// Will be fired if properties of children has changed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args</param>
        private void OnEntityChildrenPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

		/// <summary>
		/// Collection of children has changed
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The event args</param>
		private void OnEntityChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Before Children is first read there is nothing to keep in sync; the first read
			// builds the items from the entity, which already holds this change.
			if (this.cachedChildren == null)
			{
				return;
			}

			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Items are inserted one after another from the starting index, so a batch of
					// three at index 2 lands at 2, 3 and 4.
					int index = e.NewStartingIndex;
					foreach (var entity in e.NewItems.Cast<IEntity>())
					{
						var projectOfNewEntity = this.Project;
						// An opened project carries its own project, so its subtree belongs to
						// that project rather than to this one.
						if (entity is OpenedProject)
						{
							projectOfNewEntity = (entity as OpenedProject).Project;
						}

						this.Children.Insert(index, new ProjectTreeItem(this.UmbraCore, projectOfNewEntity, entity));
						index++;
					}

					break;
				case NotifyCollectionChangedAction.Move:
					// Moves one item only, using the event's indices directly.
					this.Children.Move(e.OldStartingIndex, e.NewStartingIndex);
					break;
				case NotifyCollectionChangedAction.Remove:
					// The removal position stays fixed because each removal shifts the next item
					// into that index.
					foreach (var _entity in e.OldItems.Cast<IEntity>().ToList())
					{
                        this.cachedChildren[e.OldStartingIndex].Unregister();
                        this.Children.RemoveAt(e.OldStartingIndex);
					}

					break;
				case NotifyCollectionChangedAction.Replace:
					var newItem = e.NewItems[0] as IEntity;
					if(newItem != null)
					{
                        this.cachedChildren[e.OldStartingIndex].Unregister();
                        this.cachedChildren[e.OldStartingIndex] = new ProjectTreeItem(this.UmbraCore, this.Project, newItem);
					}

					break;
				// On reset the tree is rebuilt from the entity, so every old child is detached
				// first to stop stale events.
				case NotifyCollectionChangedAction.Reset:
                    foreach (var projectTreeItem in this.cachedChildren)
                    {
                        projectTreeItem.Unregister();
                    }

                    this.cachedChildren.Clear();
                    foreach (var item in this.RealChildren)
                    {
                        this.cachedChildren.Add(item);
                    }

					break;
			}
		}

		/// <summary>
		/// Gets the children
		/// </summary>
		public ObservableCollection<ProjectTreeItem> Children
		{
			get
			{
                // First access builds the cache from the entity; later calls return the same
                // collection, which the change handlers keep in sync.
                if (this.cachedChildren == null)
                {
                    this.cachedChildren = new ObservableCollection<ProjectTreeItem>();
                    foreach (var item in this.RealChildren)
                    {
                        this.cachedChildren.Add(item);
                    }
                }

                return this.cachedChildren;
			}
		}

		/// <summary>
		/// Gets the children, but not the cached ones
		/// </summary>
		public IEnumerable<ProjectTreeItem> RealChildren
		{
			// Builds fresh items on each enumeration, so every pass registers new handlers on the
			// child entities.
			get
			{
				if (this.Entity.Children != null)
				{
					// A child that is itself a project becomes its own project; otherwise it
					// inherits this item's project.
					return from child in this.Entity.Children
						   let childProject = ((child as IProject) ?? this.Project)
						   let projectItem = child is OpenedProject && childProject == null
                               ? (child as OpenedProject).Project
							   : childProject
						   let item = new ProjectTreeItem(this.UmbraCore, projectItem, child)
						   select item.State == ProjectTreeItemState.Show
                               ? item
							   : item.State == ProjectTreeItemState.Propagate
                                   ? item.Children.FirstOrDefault()
								   : null into x
								   where x != null
								   select x;
				}

				// Entities without children yield an empty sequence rather than null.
				return new ProjectTreeItem[] {};
			}
		}
	}
}
