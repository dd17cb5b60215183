namespace CustomExplorer
{
    /// <summary>
    /// Brings settings saved by older versions up to date. Runs at every start and changes nothing
    /// once done.
    /// </summary>
    public static class ChangeOnOldVersionn
    {
        /// <summary>
        /// 1.5.1: items inside a group carry that group's name. Items saved without a UID get one
        /// when they are loaded, from their constructor.
        /// </summary>
        public static void On1_5_1versino()
        {
            foreach (Profile profile in SettingsExplorer.Profiles)
            {
                foreach (GroupFavoriteFolder group in profile.FavoriteGroups)
                {
                    foreach (FavoriteFolder folder in group.Paths)
                    {
                        folder.GroupName = group.Name;
                    }
                    foreach (FavoriteLink link in group.FavoriteLink)
                    {
                        link.GroupName = group.Name;
                    }
                }
            }
        }
    }
}
