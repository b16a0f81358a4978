using System.IO;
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
        public void FirstLaunchAsGuestAsksThenGoesToTheIntro()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("wait 2; show; call Preloader.PlayAsGuest; show; call GenericPromptManager.RespondYes; wait 3; show");
                Assert.Contains("PLAY AS GUEST", output);
                Assert.Contains("GenericPrompt/titleText: GUEST ACCOUNT", GameRun.After(output, "call Preloader.PlayAsGuest"));
                string end = GameRun.After(output, "show");
                Assert.Contains("scene: Intro", end);
                Assert.DoesNotContain("GUEST ACCOUNT", end);
            }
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

        [Fact]
        public void CloudCopyComesBackWhenTheLocalSaveIsGone()
        {
            using (var run = new GameRun().Seed(p => p.gold = 1234))
            {
                Assert.Contains("Current CloudState: Done", run.Play("wait 3"));
                File.Delete(Path.Combine(run.DataDir, "PlayerSaveData"));
                Assert.Contains("goldText: 1234", run.Play("wait 3; show"));
            }
        }

        [Fact]
        public void OfflineLaunchRunsOnLocalData()
        {
            using (var run = new GameRun().Seed(p => p.gold = 777))
            {
                string output = run.Play("wait 3; show", offline: true);
                Assert.Contains("scene: Menu", output);
                Assert.Contains("goldText: 777", output);
            }
        }
    }
}
