// Scene builders: Level.
namespace Example
{
    public static partial class Scenes
    {
        static void BuildPractice()
        {
        }
        static void BuildArea19()
        {
        }
    }
}
