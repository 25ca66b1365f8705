// The levels of each session (ArcheryData's sessionsRequiredScore) and what the level scenes load.
// A session has one level per layout file Data/<Session>_<n>.json.
using System;
using System.Collections.Generic;
using System.IO;
using PathCreation;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the per-session level lists once and caches them in sessionLevels. Session scans
        /// numbered layout files beside the executable and makes one LevelRequiredData per file,
        /// and a callback adds the session's own configuration. Practice levels share one path
        /// prefab built on first use; Area_19 levels get a configuration from their level number.
        /// </summary>
        static List<RequiredScore> sessionLevels;
        static PathCreator levelPathPrefab;

        /// <summary>One RequiredScore per session, each with its levels.</summary>
        internal static List<RequiredScore> SessionLevels()
        {
            if (sessionLevels != null)
                return sessionLevels;
            // Practice needs 25 points and loads scene 2. Path speed equals the level number, so
            // level 0's target has speed 0 and level 2's has speed 2.
            RequiredScore practice = Session(Sessions.Practice, 25, 2, level =>
            {
                level.levelConfiguration = ScriptableObject.CreateInstance<LevelConfiguration>();
                level.levelConfiguration.Path = LevelPath();
                level.levelConfiguration.PathSpeed = level.levelNo;
            });
            var message = ScriptableObject.CreateInstance<LevelMessage>();
            message.MessageText = "Hold the screen, drag to aim, let go to shoot.";
            // Only the first practice level shows the message. This needs a Practice_0.json to
            // exist, or indexing [0] fails.
            practice.sessionLevelData[0].UseLevelMessage = true;
            practice.sessionLevelData[0].LevelMessgae = message;
            RequiredScore area19 = Session(Sessions.Area_19, 40, 3,
                level => level.LevelConfigurationArea19 = Area19Configuration(level.levelNo));
            return sessionLevels = new List<RequiredScore> { practice, area19 };
        }

        static RequiredScore Session(Sessions session, int required, int scene, Action<LevelRequiredData> configure)
        {
            var levels = ScriptableObject.CreateInstance<RequiredScore>();
            levels.session = session;
            string file;
            // Indices are tried from 0 upward, and the first missing file ends the scan. With
            // files _0, _1 and _3, only levels 0 and 1 load.
            for (int i = 0; File.Exists(file = Path.Combine(AppContext.BaseDirectory, "Data", session + "_" + i + ".json")); i++)
            {
                var level = ScriptableObject.CreateInstance<LevelRequiredData>();
                level.name = session + "_" + i;
                level.session = session;
                level.levelNo = i;
                level.RequiredScore = required;
                level.SceneToLoad = scene;
                level.DataToBuildLevel = new TextAsset(File.ReadAllText(file)) { name = level.name };
                configure(level);
                levels.sessionLevelData.Add(level);
            }
            return levels;
        }

        /// <summary>The practice target's path: side to side, 8 units wide, at the origin.</summary>
        static PathCreator LevelPath()
        {
            // Built on first use and then shared by every practice level's configuration.
            if (levelPathPrefab == null)
                levelPathPrefab = EngineLoop.BuildPrefab(() =>
                {
                    var path = Build.Make("Path", null, typeof(PathCreator));
                    path.GetComponent<PathCreator>().bezierPath = new BezierPath(new[] { new Vector3(-4, 0, 0), new Vector3(4, 0, 0) });
                    return path;
                }).GetComponent<PathCreator>();
            return levelPathPrefab;
        }
    }
}
