// Scene builders: Home.
namespace Example
{
    public static partial class Scenes
    {
        static void BuildHome()
        {
        }
    }
}
