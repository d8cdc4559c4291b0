using System;

namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// Stores the information about where to get a list of user actions
    /// 
    /// Perhaps sometimes obsolete
    /// </summary>
    public class UserActionCollectionEventArgs : EventArgs
    {
        /// <summary>
        /// The user actions
        /// </summary>
        private UserActionCollection userActions = new UserActionCollection();

        /// <summary>
        /// The list of actions 
        /// </summary>
		public UserActionCollection UserActions
		{
			// The collection is created with the arguments and never replaced, so handlers add
			// actions to this same instance rather than assigning a new one.
			get
			{
				return this.userActions;
			}
		}

        /// <summary>
        /// The project containing the data
        /// </summary>
        public IProject Project
        {
            get;
            set;
        }

        /// <summary>
        /// The entity which has been selected
        /// </summary>
        public IEntity Entity
        {
            // Project and Entity may be left null when no project or entity is selected.
            get;
            set;
        }

        /// <summary>
        /// The place to this action afterwards
        /// </summary>
        public UserActionLocation Location
        {
            get;
            set;
        }
    }
}
