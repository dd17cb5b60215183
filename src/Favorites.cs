using System;
using System.Collections.Generic;

namespace CustomExplorer
{
    /// <summary>
    /// Избранная папка. GroupName is null at profile level; UID tells items with equal names apart.
    /// </summary>
    public class FavoriteFolder
    {
        public string Name;
        public string Path;
        public string GroupName;
        public string UID = Guid.NewGuid().ToString();
        public bool WidgetView;
        public int ID => 0;
    }

    /// <summary>
    /// Ярлык программы.
    /// </summary>
    public class FavoriteLink
    {
        public string Name;
        public string Path;
        public string GroupName;
        public string UID = Guid.NewGuid().ToString();
        public bool ViewIcon;
        public bool WidgetView;
        public int ID => 2;
    }

    /// <summary>
    /// Группа папок и ярлыков.
    /// </summary>
    public class GroupFavoriteFolder
    {
        public string Name;
        public List<FavoriteFolder> Paths = new List<FavoriteFolder>();
        public List<FavoriteLink> FavoriteLink = new List<FavoriteLink>();
        public bool WidgetView;
        public int ID => 1;
    }

    public class Profile
    {
        public string Name;
        public List<FavoriteFolder> FavoriteFolders = new List<FavoriteFolder>();
        public List<GroupFavoriteFolder> FavoriteGroups = new List<GroupFavoriteFolder>();
        public List<FavoriteLink> FavoriteLink = new List<FavoriteLink>();
    }
}
