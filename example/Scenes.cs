// The scenes of the build, by build index and name, as the game loads them. Each builder creates
// what the scene file would hold.
using UnityEngine.SceneManagement;

namespace Example
{
    public static partial class Scenes
    {
        public static void Register()
        {
            SceneManager.AddScene(0, "Loading", BuildLoading);
            SceneManager.AddScene(1, "Home", BuildHome);
            SceneManager.AddScene(2, "Practice", BuildPractice);
            SceneManager.AddScene(3, "Area_19", BuildArea19);
            SceneManager.AddScene(4, "LevelDesign", BuildLevelDesign);
            SceneManager.AddScene(5, "Sandbox", BuildSandbox);
        }
    }
}
