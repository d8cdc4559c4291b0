using System;
using System.Collections.Generic;

namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// This user action is applyable anywhere, but may adjust depending
    /// on focused element (e.g. An file editor)
    /// </summary>
    public class UserAction
    {
        /// <summary>
        /// The list is created once and exposed directly through Bindings, so callers share and can
        /// modify this same instance.
        /// </summary>
        private List<UserActionBinding> bindings = new List<UserActionBinding>();

        /// <summary>
        /// Creates a new user action
        /// </summary>
        /// <param name="identifier"></param>
        public UserAction(string identifier)
        {
            // Identifier can only be set here, so it stays fixed for the lifetime of the action.
            this.Identifier = identifier;
        }

        /// <summary>
        /// Gets or sets the action type
        /// </summary>
        public UserActionType ActionType { get; set; }

        /// <summary>
        /// Gets or sets the caption for the action
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the key for the action
        /// </summary>
        public string Identifier { get; private set; }

        /// <summary>
        /// Gets the bindings for the user action
        /// </summary>
        public List<UserActionBinding> Bindings { get { return this.bindings; } }

        /// <summary>
        /// Gets or sets the action to perform
        /// </summary>
        public Action Action { get; set; }

        /// <summary>
        /// Adds a binding
        /// </summary>
        /// <param name="binding"></param>
        /// <returns></returns>
        public UserAction Add(UserActionBinding binding)
        {
            this.bindings.Add(binding);

            // Returning this lets several bindings be chained onto one action in a single
            // expression.
            return this;
        }

        /// <summary>
        /// Shows the caption followed by the identifier in parentheses; a null Title prints as an
        /// empty caption.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", this.Title, this.Identifier);
        }
    }
}
