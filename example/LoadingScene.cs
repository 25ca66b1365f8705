// Scene builders: Loading.
namespace Example
{
    public static partial class Scenes
    {
        static void BuildLoading()
        {
        }
    }
}
