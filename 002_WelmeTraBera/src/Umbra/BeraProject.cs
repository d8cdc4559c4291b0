using WelmeTra.Bera.Umbra.Entities;
using WelmeTra.Umbra;
using WelmeTra.Umbra.Plugins.Default.Common;

namespace WelmeTra.Bera.Umbra
{
    /// <summary>
    /// This class defines an project in Umbra that analsies Bit error rates
    /// </summary>
    public class BeraProject : CommonProject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BeraProject()
            : base("Bit Error Rate Analysis")
        {

        }

        /// <summary>
        /// Gets the default view
        /// </summary>
        /// <param name="entity">Entity that is to be displayed</param>
        /// <returns>View</returns>
        public override IViewFactory GetDefaultView(IEntity entity)
        {
            if (entity is OpenedProject)
            {
                // Checks run in order and the first matching type decides the view.
                return Plugin.ProjectViewFactory;
            }

            if (entity is MonteCarloEntity)
            {
                return Plugin.MonteCarloViewFactory;
            }

            if (entity is MonteCarloResultEntity)
            {
                return Plugin.MonteCarloResultViewFactory;
            }

            // Other entity types have no default view here.
            return null;
        }

        /// <summary>
        /// Called after creation of project
        /// </summary>
        /// <param name="core">Core</param>
        public override void OnProjectCreated(UmbraCore core)
        {
        }
    }
}
