/*
 * Node of the application menu tree: it links to its parent and children and may hold the menu
 * binding and user action it shows; ToString returns its title.
 */
using System.Collections.Generic;

namespace WelmeTra.Umbra.Gui.UserActions
{
    public class MenuEntry
    {
        public List<MenuEntry> Children { get; } = new List<MenuEntry>();
        public string Title { get; set; }
        public MenuEntry Parent { get; set; }
        public MenuBinding MenuBinding { get; set; }
        public UserAction UserAction { get; set; }

        public override string ToString()
        {
            return this.Title;
        }
    }
}
