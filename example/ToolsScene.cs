// Scene builders: Tools.
namespace Example
{
    public static partial class Scenes
    {
        static void BuildLevelDesign()
        {
        }
        static void BuildSandbox()
        {
        }
    }
}
