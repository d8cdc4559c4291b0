namespace WelmeTra.Umbra.Gui.UserInterface
{
    /// <summary>
    /// The place where a view is shown
    /// </summary>
    public enum UIPosition
    {
        /// <summary>
        /// The main area
        /// </summary>
        Main,

        /// <summary>
        /// The panel at the left
        /// </summary>
        LeftPanel,

        /// <summary>
        /// The panel at the bottom
        /// </summary>
        BottomPanel
    }
}
