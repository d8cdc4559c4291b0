/*
 * A mutable collection of user actions that forwards each ICollection member to a private list.
 * Order of addition is kept, duplicates and null are accepted, and Contains and Remove compare by
 * reference because UserAction does not override Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelmeTra.Umbra.Gui.UserActions
{
    public class UserActionCollection : ICollection<UserAction>
    {
        /// <summary>
        /// The underlying user actions
        /// </summary>
        private List<UserAction> userActions = new List<UserAction>();

        #region ICollection<UserAction> Members

        public void Add(UserAction item)
        {
            this.userActions.Add(item);
        }

        public void Clear()
        {
            this.userActions.Clear();
        }

        public bool Contains(UserAction item)
        {
            return this.userActions.Contains(item);
        }

        public void CopyTo(UserAction[] array, int arrayIndex)
        {
            this.userActions.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.userActions.Count; }
        }

        public bool IsReadOnly
        {
            // Always false, matching that Add, Clear and Remove always change the list.
            get { return false; }
        }

        public bool Remove(UserAction item)
        {
            // Removes only the first matching entry; returns false when none matches.
            return this.userActions.Remove(item);
        }

        #endregion

        #region IEnumerable<UserAction> Members

        public IEnumerator<UserAction> GetEnumerator()
        {
            return this.userActions.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns the same list enumerator, so changing the collection during a foreach throws
        /// InvalidOperationException.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.userActions.GetEnumerator();
        }

        #endregion
    }
}
