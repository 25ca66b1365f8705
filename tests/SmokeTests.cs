using Xunit;

namespace Tests
{
    public class SmokeTests
    {
        [Fact]
        public void TheGameStarts()
        {
            using var player = new Player();
            string output = player.Play("wait 1", "scene");
            Assert.Contains("> scene", output);
        }
    }
}
