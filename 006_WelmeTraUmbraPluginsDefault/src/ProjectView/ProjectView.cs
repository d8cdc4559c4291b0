using System.Linq;
using System.Windows.Controls;
using WelmeTra.Umbra.Plugins.Default.Common;
using WelmeTra.Umbra.Events;

namespace WelmeTra.Umbra.Plugins.Default.ProjectView
{
	/// <summary>
	/// Tool view that shows the open projects as a tree and marks itself dirty when any project is.
	/// </summary>
	public class ProjectView : CommonView
	{
		/// <summary>
		/// The control
		/// </summary>
		private ProjectViewControl viewControl;

		/// <summary>
		/// Initializes a new instance of the ProjectView class.
		/// </summary>
		public ProjectView()
			: base()
		{
		}

        /// <summary>
        /// Filling the content
        /// </summary>
        public override void FillPanel()
        {
            // The core must be set before RefreshContent, which reads it.
            this.viewControl = new ProjectViewControl();
            this.viewControl.UmbraCore = this.Core;
            this.viewControl.RefreshContent();

            // Register event
            this.Core.GetInstance<EntityEvents>().EntityTreeHasChanged += this.OnEntityTreeHasChanged;
            // Both handlers are removed again in Dispose; otherwise the events keep this view
            // alive.
            this.Core.GetInstance<EntityEvents>().ProjectIsDirtyChanged += this.UpdateIsDirty;

            this.Panel.Content = this.viewControl;
        }

        /// <summary>
        /// Entity tree has changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void OnEntityTreeHasChanged(object sender, EntityTreeChangedEventArgs e)
        {
            this.viewControl.RefreshContent();
        }

        /// <summary>
        /// Disposes the view
        /// </summary>
        public override void Dispose()
        {
            this.Core.GetInstance<EntityEvents>().EntityTreeHasChanged -= this.OnEntityTreeHasChanged;
            this.Core.GetInstance<EntityEvents>().ProjectIsDirtyChanged -= this.UpdateIsDirty;
            base.Dispose();
        }

        /// <summary>
        /// Updates the IsDirty flag
        /// </summary>
        public void UpdateIsDirty(object sender, EntityEventArgs e)
        {
            // The view is dirty whenever at least one open project is dirty.
            this.IsDirty = this.viewControl.UmbraCore.OpenedProjects.OfType<OpenedProject>().Any(x => x.IsDirty);
        }
	}
}
