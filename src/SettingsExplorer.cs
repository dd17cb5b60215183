/*
 * Holds the program settings as mutable static fields with their defaults, read directly wherever
 * they are needed. For example, Performance.AdapterNetworkInterface.GetAdapters checks
 * RemoveSystemAdapter on each call, and Widget takes its row size, alignment, opacity and timer
 * interval from here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CustomExplorer
{
    /// <summary>
    /// Настройки программы. MainForm.LoadSettings and SaveSettigns store every public field;
    /// Profile is stored by its name.
    /// </summary>
    public static class SettingsExplorer
    {
        /// <summary>
        /// The list starts with one profile, so Profiles[0] exists; Widget.SetProfiles falls back
        /// to it whenever Profile is null.
        /// </summary>
        public static List<Profile> Profiles = new List<Profile> { new Profile { Name = "Основной" } };
        /// <summary>
        /// Stays null until something picks a profile.
        /// </summary>
        public static Profile Profile;
        public static bool FullPathCheckBox = false;
        // -1 - без ограничения
        public static int MaxFind = 1000;
        public static bool ViewImageFolder = false;
        public static bool ViewImageGroup = false;
        public static bool DrawGroupFirst = true;
        public static bool ExcludeFolderWindows = true;
        public static bool ExcludeFolderProgramFiles = true;
        public static bool ExcludeFolderProgramFilesx86 = true;
        public static bool ExcludeFolderTemp = true;
        public static bool ExcludeFolderAppData = true;
        public static bool ExcludeFolderPackages = true;
        public static bool ExcludeFolderMicrosoft = true;
        public static bool ExcludeFolderAllUsers = true;
        public static bool SaveCashFind = true;
        public static bool SearchBinary = false;
        public static bool WriteGroup = true;
        public static bool AskForDeleteFolder = true;
        public static bool AskForDeleteGroup = true;
        public static bool MultiTaskFind = true;
        public static bool ElapsedWindow = false;
        public static int ElapsedRadius = 20;
        public static bool UpdateCashFind = false;
        // UTC
        public static DateTime LastUpdateCashFind = DateTime.MinValue;
        public static bool CheckUpdateForStart = false;
        /// <summary>
        /// Read on every GetAdapters call, so a change takes effect at the next sample.
        /// </summary>
        public static bool RemoveSystemAdapter = true;
        public static bool SaveOnTray = false;
        public static bool EconomyMode = false;
        public static bool UseWidget = false;
        public static float SizeFontFolder = 10F;
        public static float SizeFontGroup = 10F;
        public static float SizeFontLink = 10F;
        /// <summary>
        /// Widget timer interval in milliseconds; the widget reapplies it on a tick where
        /// UpdateFavorite is set.
        /// </summary>
        public static int TimeDeltaWidget = 1000;
        public static float SizeFontWidget = 10F;
        /// <summary>
        /// Widget row height in pixels; row images are scaled to this value minus 4, so 25 gives 21
        /// by 21.
        /// </summary>
        public static int HeightFocusWidget = 25;
        // 0..1
        public static float OpacityWidget = 1F;
        /// <summary>
        /// Applied to both the image and the text alignment of widget rows.
        /// </summary>
        public static ContentAlignment AlignmentWidget = ContentAlignment.MiddleLeft;
        public static ContentAlignment FolderAlignment = ContentAlignment.MiddleCenter;
        public static ContentAlignment GroupAlignment = ContentAlignment.MiddleCenter;
        // 0..1
        public static float Opacity = 1F;
        public static int SelectedIconGroup = 0;
        public static int WidthFolder = 120;
        public static int HeightFolder = 60;
        public static int WidthGroup = 120;
        public static int HeightGroup = 60;
        public static int WidthLink = 120;
        public static int HeightLink = 60;
    }
}
