using System;

namespace WelmeTra.Umbra.Gui.UserActions
{
    /// <summary>
    /// Single binding of a user action
    /// </summary>
    public class UserActionBinding
    {
    }
}
