/*
 * Offers the log view only when neither a project nor an entity is selected.
 */
namespace WelmeTra.Umbra.Plugins.Default.LogView
{
    public class LogViewFactory : Common.CommonViewFactory<LogView>
    {
        public override string Title { get { return "Protokoll"; } }

        public LogViewFactory(UmbraCore core)
            : base(core)
        {
        }

        public override bool CanCreate(IProject project, IEntity entity)
        {
            // Example: a null project with a non-null entity returns false.
            return project == null && entity == null;
        }
    }
}
