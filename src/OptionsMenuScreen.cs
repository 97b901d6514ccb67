namespace PowerHour
{
    /// <summary>
    /// The options menu, with no options. MainMenuScreen's OptionsMenuEntrySelected would open
    /// it, but no entry is hooked to that handler.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        public OptionsMenuScreen()
            : base("")
        {
        }
    }
}
