/*
 * Checks how each launch starts depending on the data folder. A new folder goes from the splash to
 * the preloader's guest choice and on to the intro. A seeded save goes to the title and then the
 * hub, and a local save deleted after a cloud sync is restored from the cloud. Other tests cover
 * running offline on local data, keeping a community sign-in in the prefs file, and signing out
 * back to a new player.
 */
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
                // Dumps before the choice, after the prompt appears and after accepting it, so the
                // last dump shows the Intro with the prompt gone.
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
                // Seed(null) only marks the launch as a later one, so the title appears with no
                // guest button.
                string output = run.Play("wait 3; show; call TitleStartButton.StartGame; wait 1; show");
                Assert.Contains("scene: Menu\nmenus: TitleMenu", output);
                Assert.DoesNotContain("PLAY AS GUEST", output);
                Assert.Contains("KTPlay: interstitial 100", output);   // no event open for a player at progress 1
                Assert.Contains("menus: MainHubMenu, NavigationMenu", GameRun.After(output, "show"));

                // A tap on start as the Menu scene opens, before its menus listen for show events.
                output = run.Play("wait 1.3; call TitleStartButton.StartGame; wait 1; show");
                Assert.Contains("scene: Menu", output);
                Assert.DoesNotContain("Exception", output);
            }
        }

        [Fact]
        public void CloudCopyComesBackWhenTheLocalSaveIsGone()
        {
            using (var run = new GameRun().Seed(p => p.gold = 1234))
            {
                // The first launch finishes its cloud sync. With the local save deleted, the
                // second launch shows the seeded 1234 gold.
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

        [Fact]
        public void KTPlaySignInIsKeptOnTheDeviceAndSigningOutStartsAgainAsANewPlayer()
        {
            using (var run = new GameRun())
            {
                Assert.Contains("KTPLAY: Logged In", run.Play("wait 3; call Preloader.LaunchKTPlay; wait 4"));
                // A successful sign-in stores a player id starting with "kt" in the prefs file.
                Assert.Contains("\"KTPlayerId\": \"kt", File.ReadAllText(Path.Combine(run.DataDir, "playerprefs.json")));
            }
            using (var run = new GameRun().Seed(p => p.gold = 1234))
            {
                // A stored signed-in user lets the launch go past sign-in, and signing out returns
                // it to the preloader.
                File.WriteAllText(Path.Combine(run.DataDir, "ktplay-user.json"), "{\"userId\":\"kt1\",\"nickname\":\"Hero\"}");
                string output = run.Play(GameRun.ToHub + "; call KTPlayButton.ShowKTPlayCommunityMenu; wait 1; call KTPlayWindow.SignOut; wait 5; show"
                    + "; call Preloader.PlayAsGuest; call GenericPromptManager.RespondYes; wait 3; show");
                Assert.Contains("KTPLAY: Logged Out", output);
                string[] shows = output.Split("> show");
                Assert.Contains("scene: Preloader", shows[1]);
                Assert.Contains("PLAY AS GUEST", shows[1]);
                // The preloader's gold shows 500 rather than the seeded 1234.
                Assert.Contains("goldText: 500", shows[1]);
                Assert.Contains("scene: Intro", shows[2]);   // a guest again, once PlayFab is logged in with the device id
                Assert.DoesNotContain("Retrying to launch game", output);
            }
        }
    }
}
