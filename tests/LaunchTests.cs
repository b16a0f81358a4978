using Xunit;

namespace Tests
{
    public class LaunchTests
    {
        [Fact]
        public void SplashscreenLoadsThePreloader()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("wait 1; show");
                Assert.Contains("scene: Preloader", output);
            }
        }
    }
}
