/*
 * Registers the bit error rate tools with the Umbra core. Start puts a BeraProjectFactory and a
 * ProjectViewFactory into the core's instance registry and fills the static view factories for
 * Monte Carlo analyses and their results. Once plugin loading has finished, it creates one new
 * project from that factory and selects it if a user interface is registered. The factory can
 * create projects but cannot open them from files.
 */
namespace WelmeTra.Bera.Umbra {
    using WelmeTra.Umbra;
    using WelmeTra.Umbra.Plugin;
    using WelmeTra.Test;
    using System;
    using System.Linq;
    using WelmeTra.Umbra.Gui.UserInterface;
    using WelmeTra.Bera.Umbra.Entities;
    using System.Windows;
    using WelmeTra.Umbra.Plugins.Default.Common;
    using WelmeTra.Bera.Umbra.Views;

    [UmbraPlugin]
    public class Plugin : IUmbraPlugin {
        /// <summary>
        /// Factory for Project-Views
        /// </summary>
        public static ProjectViewFactory ProjectViewFactory { get; set; }

        /// <summary>
        /// Assigned in Start, so null until Start has run.
        /// </summary>
        public static IViewFactory MonteCarloViewFactory { get; set; }

        public static IViewFactory MonteCarloResultViewFactory { get; set; }

        /// <summary>
        /// does the startup stuff
        /// </summary>
        /// <param name="core"></param>
        public void Start(UmbraCore core) {
            BeraProjectFactory projectFactory = new BeraProjectFactory();
            core.AddInstance<BeraProjectFactory>(projectFactory);

            ProjectViewFactory = new ProjectViewFactory(core); 
            MonteCarloViewFactory = new CommonViewFactory<MonteCarloView, MonteCarloEntity>(core, "Monte Carlo Analysis");
            MonteCarloResultViewFactory = new CommonViewFactory<MonteCarloResultView, MonteCarloResultEntity>(core, "Monte Carlo Result");
            core.AddInstance<ProjectViewFactory>(ProjectViewFactory);

            // This handler runs later, when the core raises PluginLoadFinished; if no
            // IUserInterface is registered by then, the project is still created but not selected.
            core.PluginLoadFinished += delegate {
                // Create new Project
                OpenedProject project = core.CreateProject(projectFactory, null);

                // Select project
                IUserInterface ui = core.GetInstance<IUserInterface>();
                if ( ui != null ) {
                    ui.Select(project);
                }
            };

            WelmeTra.Ping.Perform.Ping("BeraUmbra");
        }
    }

    public class BeraProjectFactory : IProjectFactory {
        public ProjectFactoryProperties Properties {
            get {
                // A new properties object is built on every read.
                var properties = new ProjectFactoryProperties() {
                    Title = "Bit Error Rate Analysis",
                    Description = "Creation, Management and Evalutation of several CRC algorithms and their effectiveness to to detect bit-errors"
                };

                return properties;
            }
        }

        public bool CanCreateNew {
            get {
                return true;
            }
        }

        /// <summary>
        /// Open always throws, and CanOpen returns false for every file, so callers that check
        /// CanOpen never reach Open.
        /// </summary>
        public IProject Open(string path) {
            throw new NotSupportedException("Opening projects is not supported");
        }

        public bool CanOpen(string file) {
            return false;
        }

        /// <summary>
        /// The creation data is not used; each call returns a new BeraProject.
        /// </summary>
        public IProject Create(ProjectCreationData data) {
            var project = new BeraProject();

            return project;
        }
    }
}
