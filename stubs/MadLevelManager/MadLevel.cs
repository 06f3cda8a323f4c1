// Stand-in for Mad Level Manager, a Unity asset that can't be had here: the level look-ups that
// GamePlay calls, done over a configuration that the example fills as the level asset would, and
// loading through Application.LoadLevel.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type
        {
            Other,
            Level
        }

        public static MadLevelConfiguration activeConfiguration;
        // The level being played.
        public static string currentLevelName;

        public static string currentGroupName
        {
            get
            {
                int groupId = activeConfiguration.FindLevelByName(currentLevelName).groupId;
                return activeConfiguration.groups.First(group => group.id == groupId).name;
            }
        }

        // The configuration holds no extensions, so there is none to continue.
        public static bool hasExtension { get { return false; } }

        public static bool CanContinue()
        {
            return false;
        }

        public static void Continue()
        {
            throw new InvalidOperationException("The current level has no extension to continue.");
        }

        public static bool HasNextInGroup(Type type)
        {
            return NextInGroup(type) != null;
        }

        public static void LoadNextInGroup(Type type)
        {
            LoadLevelByName(NextInGroup(type).name);
        }

        public static void LoadLevelByName(string levelName)
        {
            if (activeConfiguration.FindLevelByName(levelName) == null)
                throw new ArgumentException("No level named " + levelName);
            currentLevelName = levelName;
            Application.LoadLevel(levelName);
        }

        // The level of that type that comes after the current one in its group.
        static MadLevelConfiguration.Level NextInGroup(Type type)
        {
            MadLevelConfiguration.Level current = activeConfiguration.FindLevelByName(currentLevelName);
            return activeConfiguration.levels
                .Where(level => level.groupId == current.groupId && level.type == type && level.order > current.order)
                .OrderBy(level => level.order)
                .FirstOrDefault();
        }
    }

    public class MadLevelConfiguration
    {
        public List<Group> groups = new List<Group>();
        public List<Level> levels = new List<Level>();

        public Level FindLevelByName(string levelName)
        {
            return levels.FirstOrDefault(level => level.name == levelName);
        }

        public Group FindGroupByName(string groupName)
        {
            return groups.FirstOrDefault(group => group.name == groupName);
        }

        public class Group
        {
            public int id;
            public string name;
        }

        public class Level
        {
            public string name;
            public MadLevel.Type type;
            public int order;
            public int groupId;
        }
    }
}
