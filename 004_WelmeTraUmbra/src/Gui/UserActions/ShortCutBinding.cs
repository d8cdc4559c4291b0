using System.Windows.Input;

namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// This binding shall be used to set a shortcut for a user action
    /// </summary>
    public class ShortCutBinding : UserActionBinding
    {
        /// <summary>
        /// Key for the shortcut
        /// </summary>
        public Key Key
        {
            // Key and Modifier are independent; ModifierKeys.None gives a shortcut of the key
            // alone.
            get;
            set;
        }


        /// <summary>
        /// Modifier for shortcut
        /// </summary>
        public ModifierKeys Modifier
        {
            get;
            set;
        }
    }
}
