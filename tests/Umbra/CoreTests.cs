/*
 * Drives UmbraCore together with an EntityEvents hub started on it. Each handler appends a short
 * text to a shared list, so tests can compare the exact order of tree, creation and dirty
 * notifications. Projects are created or opened through factories and then unloaded. The tests
 * also cover looking up registered instances by interface and how entity selection turns into
 * project selection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelmeTra.Bera.Umbra;
using WelmeTra.Umbra;
using WelmeTra.Umbra.Events;
using WelmeTra.Umbra.Plugins.Default.FileSystem;
using Xunit;

namespace WelmeTra.Tests.Umbra
{
    public class CoreTests
    {
        private readonly UmbraCore core = new UmbraCore();
        private readonly EntityEvents events = new EntityEvents();
        private readonly List<string> raised = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with a fresh core, hub
        /// and list. The hub is started on the core before handlers subscribe.
        /// </summary>
        public CoreTests()
        {
            this.events.Start(this.core);
            this.events.EntityTreeHasChanged += (x, y) => this.raised.Add("tree " + y.Change);
            this.events.ProjectCreated += (x, y) => this.raised.Add("created " + y.Project.Title);
            this.events.ProjectIsDirtyChanged += (x, y) => this.raised.Add("dirty " + y.Project.Title);
        }

        [Fact]
        public void CreateProjectAddsTheOpenedProjectAndTellsTheEvents()
        {
            var bera = this.core.CreateProject(new BeraProjectFactory(), null);
            var fileSystem = this.core.CreateProject(new FileSystemProjectFactory(this.core), null);

            Assert.Equal(new[] { bera, fileSystem }, this.core.OpenedProjects);
            Assert.IsType<BeraProject>(bera.Project);
            Assert.Equal("Bit Error Rate Analysis", bera.Title);
            Assert.Equal(ProjectState.Loaded, bera.State);
            // Each created project first raises a tree AddChild and then a creation event, in the
            // order the projects were created.
            Assert.Equal(new[] { "tree AddChild", "created Bit Error Rate Analysis", "tree AddChild", "created FileSystem" }, this.raised);
        }

        [Fact]
        public void OpenProjectOfAFolderListsItsFoldersAndFilesUntilUnloaded()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(folder, "a"));
            File.WriteAllText(Path.Combine(folder, "b.txt"), "b");
            try
            {
                // OpenProject raises a tree AddChild but, unlike CreateProject, no creation event,
                // as the list checked below shows.
                var opened = this.core.OpenProject(new FileSystemProjectFactory(this.core), folder);
                var project = Assert.IsType<FileSystemProject>(opened.Project);
                // Subfolders come before files, so "a" is listed ahead of "b.txt".
                Assert.Equal(new[] { "a", "b.txt" }, project.Children.Select(x => x.Title));
                Assert.Same(project.Children, opened.Children);

                opened.IsDirty = true;
                this.core.UnloadProject(opened);
                // Once the project is unloaded, changing IsDirty raises nothing more, so only one
                // dirty entry appears before DeleteChild.
                opened.IsDirty = false;

                Assert.Empty(this.core.OpenedProjects);
                Assert.Equal(new[] { "tree AddChild", "dirty " + project.Title, "tree DeleteChild" }, this.raised);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InstancesAreFoundByTheirInterfaces()
        {
            var fileSystem = new FileSystemProjectFactory(this.core);
            var bera = new BeraProjectFactory();
            this.core.AddInstance(fileSystem);
            this.core.AddInstance(bera);

            // GetInstance returns the first instance registered for the interface, GetInstances
            // returns all of them in the order added, and an interface with no instance gives
            // null.
            Assert.Same(fileSystem, this.core.GetInstance<IProjectFactory>());
            Assert.Equal(new IProjectFactory[] { fileSystem, bera }, this.core.GetInstances<IProjectFactory>());
            Assert.Null(this.core.GetInstance<IViewFactory>());
        }

        [Fact]
        public void SelectionChangesTheProjectOnlyWhenItDiffers()
        {
            var first = new BeraProject();
            var second = new BeraProject();
            var selected = new List<IEntity>();
            var projects = new List<IProject>();
            this.events.EntitySelected += (x, y) => selected.Add(y.Entity);
            this.events.ProjectSelectionChanged += (x, y) => projects.Add(y.Project);

            // The first argument is the project and the second the entity. EntitySelected fires on
            // every call, even with a null entity, but ProjectSelectionChanged fires only when the
            // project differs from the previous one, so the repeated first project is reported
            // once.
            this.events.OnEntitySelected(first, first);
            this.events.OnEntitySelected(first, null);
            this.events.OnEntitySelected(second, second);

            Assert.Equal(new IEntity[] { first, null, second }, selected);
            Assert.Equal(new IProject[] { first, second }, projects);
        }
    }
}
