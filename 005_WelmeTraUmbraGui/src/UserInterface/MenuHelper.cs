/*
 * Rebuilds a WPF menu from user actions in two stages. RefreshApplicationMenu first turns every
 * MenuBinding of every action into a MenuEntry tree, creating groups on first use through
 * FindMenuEntry. It then reorders that tree in rounds by the bindings' constraints, judged by
 * IsPositionOk. Finally RecreateWpfMenu drops the control's old items and renders the first two
 * levels of the tree as MenuItems. The tree is built anew on each call, so nothing carries over
 * between refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WelmeTra.Umbra.Gui.UserActions;

namespace WelmeTra.Umbra.Gui.UserInterface
{
    /// <summary>
    /// Helps recreating the applicationmenu
    /// </summary>
    public class MenuHelper
    {
        /// <summary>
        /// Recreates the applicationmenu
        /// </summary>
        /// <param name="userActions">The useractions</param>
        public static void RefreshApplicationMenu(ItemsControl menu, IEnumerable<UserAction> userActions)
        {
            var internalMenu = RecreateInternalMenu(userActions);
            RecreateWpfMenu(menu, internalMenu);
        }

        /// <summary>
        /// Recreates the internal menu
        /// </summary>
        /// <param name="userActions">The useractions</param>
        /// <returns>The created applicationmenu</returns>
        private static MenuEntry RecreateInternalMenu(IEnumerable<UserAction> userActions)
        {
            // Create new and empty mainmenu
            var mainMenuEntry = new MenuEntry();
            // Maps each binding to the entry made for it, so the constraint pass can find that
            // entry again after entries have been moved. A binding that appears twice maps to its
            // last entry, though both entries stay in the tree.
            var menuDictionary = new Dictionary<MenuBinding, MenuEntry>();

            foreach (var userAction in userActions)
            {
                // Entries are appended in the order of the actions and then of their bindings, and
                // this is the order that holds before any constraint moves an entry.
                foreach (var binding in userAction.Bindings.OfType<MenuBinding>())
                {
                    // An empty MenuGroup makes the main menu itself the parent, so the entry sits
                    // next to the groups at the top level.
                    var parent = FindMenuEntry(mainMenuEntry, binding.MenuGroup);

                    var entry = new MenuEntry()
                    {
                        Title = userAction.Title,
                        MenuBinding = binding,
                        UserAction = userAction,
                        Parent = parent
                    };

                    parent.Children.Add(entry);

                    menuDictionary[binding] = entry;
                }
            }

            // Fix it up with constraints
            for (int i = 0; i < 10; i++)
            {
                // Rounds continue while a round still moves something, up to ten rounds.
                // Constraints that pull against each other therefore stop after ten rounds instead
                // of looping forever.
                var somethingMoved = false;

                // Flattens the data into one item per action, binding and constraint. ToList fixes
                // this list before any entry is moved.
                foreach (var item in
                    (from userAction in userActions
                    from binding in userAction.Bindings.OfType<MenuBinding>()
                    select new { userAction = userAction, binding = binding } into a
                    from constraint in a.binding.Constraints
                    select new { userAction = a.userAction, Binding = a.binding, Constraint = constraint }).ToList())
                { 
                    var currentMenuEntry = menuDictionary[item.Binding];

                    // A group reference reorders whole top-level groups, so the entry's parent is
                    // moved, not the entry itself.
                    if (!string.IsNullOrEmpty(item.Constraint.ReferenceMenuGroup))
                    {
                        var referencedMenu = mainMenuEntry.Children.Where(x => x.Title == item.Constraint.ReferenceMenuGroup).FirstOrDefault();

                        if (referencedMenu != null)
                        {
                            var mypos = mainMenuEntry.Children.IndexOf(currentMenuEntry.Parent);
                            var refpos = mainMenuEntry.Children.IndexOf(referencedMenu);

                            // When this check passes, continue goes straight to the next
                            // constraint, so the title and identifier references of the same
                            // constraint are not checked.
                            if (IsPositionOk(mypos, refpos, item.Constraint.Position))
                                continue;

                            // Move down or up
                            mainMenuEntry.Children.Remove(currentMenuEntry.Parent);
                            // The reference index is read again after the removal, because
                            // removing an entry that stood in front of the reference shifts it
                            // down by one. Example: mine at 1, reference at 3; after removal the
                            // reference is at 2, so AfterReference inserts at 3.
                            refpos = mainMenuEntry.Children.IndexOf(referencedMenu);

                            if (item.Constraint.Position == MenuBindingConstraintPosition.AfterReference)
                                refpos++;

                            // Example with BeforeReference: mine at 4, reference at 1; 4 < 1
                            // fails, so mine is removed, the reference is still at 1, and mine is
                            // inserted at 1, which pushes the reference to 2.
                            mainMenuEntry.Children.Insert(refpos, currentMenuEntry.Parent);
                            somethingMoved = true;
                        }
                    }

                    // A title reference reorders the entry among its siblings inside the same
                    // group.
                    if (!string.IsNullOrEmpty(item.Constraint.ReferenceTitle))
                    {
                        var parent = currentMenuEntry.Parent;

                        var referencedMenu = parent.Children.Where(x => x.Title == item.Constraint.ReferenceTitle).FirstOrDefault();

                        if (referencedMenu != null)
                        {
                            var mypos = parent.Children.IndexOf(currentMenuEntry);
                            var refpos = parent.Children.IndexOf(referencedMenu);

                            if (IsPositionOk(mypos, refpos, item.Constraint.Position))
                                continue;

                            // Move down or up
                            parent.Children.Remove(currentMenuEntry);
                            // Read again after the removal for the same reason as with groups,
                            // because the index may have shifted by one.
                            refpos = parent.Children.IndexOf(referencedMenu);

                            if (item.Constraint.Position == MenuBindingConstraintPosition.AfterReference)
                                refpos++;

                            parent.Children.Insert(refpos, currentMenuEntry);
                            somethingMoved = true;
                        }
                    }

                    if (!string.IsNullOrEmpty(item.Constraint.ReferenceIdentifier))
                    {
                        var parent = currentMenuEntry.Parent;

                        // Finds the sibling whose action has the given identifier, so the
                        // reference still works when titles are repeated or changed.
                        var referencedMenu = parent.Children.Where(x => x.UserAction.Identifier == item.Constraint.ReferenceIdentifier).FirstOrDefault();

                        if (referencedMenu != null)
                        {
                            var mypos = parent.Children.IndexOf(currentMenuEntry);
                            var refpos = parent.Children.IndexOf(referencedMenu);

                            if (IsPositionOk(mypos, refpos, item.Constraint.Position))
                                continue;

                            // Move down or up
                            parent.Children.Remove(currentMenuEntry);
                            refpos = parent.Children.IndexOf(referencedMenu);

                            if (item.Constraint.Position == MenuBindingConstraintPosition.AfterReference)
                                refpos++;

                            parent.Children.Insert(refpos, currentMenuEntry);
                            somethingMoved = true;
                        }
                    }
                }

                if (!somethingMoved)
                {
                    break;
                }
            }

            return mainMenuEntry;
        }

        /// <summary>
        /// Unknown positions always count as satisfied, so they never trigger a move.
        /// </summary>
        private static bool IsPositionOk(int myPosition, int referencePosition, MenuBindingConstraintPosition menuBindingConstraintPosition)
        {
            switch (menuBindingConstraintPosition)
            {
                case MenuBindingConstraintPosition.BeforeReference:
                    // Equal positions pass neither check, so an entry only counts as placed when
                    // it stands strictly on the required side of its reference.
                    return myPosition < referencePosition;
                case MenuBindingConstraintPosition.AfterReference:
                    return myPosition > referencePosition;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Recreates the wpf menu
        /// </summary>
        /// <param name="menu">The menu</param>
        /// <param name="mainMenuEntry">The internal menu</param>
        private static void RecreateWpfMenu(ItemsControl menu, MenuEntry mainMenuEntry)
        {
            // Every old item is discarded, so the control shows only what the newly built tree
            // holds.
            menu.Items.Clear();

            foreach (var menuEntry in mainMenuEntry.Children)
            {
                var item = new System.Windows.Controls.MenuItem
                {
                    Header = menuEntry.Title
                };

                // Only the direct children of each top-level entry become clickable items; deeper
                // levels of the tree are not rendered. A top-level entry with no group gets a
                // header and no click handler.
                foreach (var myMenuEntry in menuEntry.Children)
                {
                    // Read into a local so the handler calls the delegate that was set at build
                    // time; a later change to the action's property does not reach this menu item.
                    var action = myMenuEntry.UserAction.Action;

                    var menuItem = new System.Windows.Controls.MenuItem();
                    menuItem.Header = myMenuEntry.Title;
                    menuItem.Click +=
                        (x, y) => action();

                    item.Items.Add(menuItem);
                }

                menu.Items.Add(item);
            }
        }

        /// <summary>
        /// Search menu entry
        /// </summary>
        /// <param name="parentMenuEntry">The parent menu entry</param>
        /// <param name="menuTitleName">The name of the menu</param>
        /// <returns>The found menuentry or a new one</returns>
        private static MenuEntry FindMenuEntry(MenuEntry parentMenuEntry, string menuTitleName)
        {
            // A null or empty group name means there is no group, so the caller attaches to the
            // given parent directly.
            if (string.IsNullOrEmpty(menuTitleName))
            {
                return parentMenuEntry;
            }
            else
            {
                // The first sibling with that exact title wins, which merges all bindings that
                // name the same group into one submenu.
                var subEntry = parentMenuEntry.Children.Where(x =>
                    x.Title == menuTitleName).FirstOrDefault();

                if (subEntry != null)
                {
                    return subEntry;
                }
                else
                {
                    var newEntry = new MenuEntry();
                    newEntry.Title = menuTitleName;

                    // New groups are appended, so the order of groups follows the order in which
                    // they were first named, until constraints move them.
                    parentMenuEntry.Children.Add(newEntry);

                    return newEntry;
                }
            }
        }
    }
}
