using Xunit;

namespace Tests
{
    public class LaunchTests
    {
        [Fact]
        public void SplashscreenLoadsThePreloader()
        {
            using (var run = new GameRun())
                Assert.Contains("scene: Preloader", run.Play("wait 1; show"));
        }

        [Fact]
        public void LaterLaunchGoesStraightToTheTitleAndStartShowsTheHub()
        {
            using (var run = new GameRun().Seed(null))
            {
                string output = run.Play("wait 3; show; call TitleStartButton.StartGame; wait 1; show");
                Assert.Contains("scene: Menu\nmenus: TitleMenu", output);
                Assert.DoesNotContain("PLAY AS GUEST", output);
                Assert.Contains("menus: MainHubMenu, NavigationMenu", GameRun.After(output, "show"));
            }
        }
    }
}
