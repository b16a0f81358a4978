/*
 * Covers the settings page and nearby hub controls: audio and frame-rate toggles, game reset, the
 * Escape key in hub, intro and combat, analytics and online config, feedback and review, the
 * version and support id, and cloud sign-in. Each test seeds a GameRun, plays command scripts and
 * checks the printed output. A second Play on the same run starts again over the same saved data,
 * which is how persistence and resets are checked.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Path prefix of the settings page's controls inside the hub scroll view.
        /// </summary>
        const string Page = "Canvas/MainHubMenu/HubScroll/scrollRect/Content/SettingsPage/";

        [Fact]
        public void TogglesSwitchMusicSoundAndFrameRateAndAreKeptForTheNextLaunch()
        {
            using (var run = new GameRun().Seed(null))
            {
                // All three toggles flip from their defaults: music and sound go off, and power
                // save caps the frame rate at 30.
                string output = run.Play(GameRun.ToHub + "; call SettingsManager.ToggleMusic; call SettingsManager.ToggleSound; call SettingsManager.TogglePowerSave; show");
                Assert.Contains("Audio: music off", output);
                Assert.Contains("Audio: sound effects off", output);
                Assert.Contains("30fps", output);
                // A slash on the music button marks music as off.
                Assert.Contains(Page + "MusicButton/Slash: /", GameRun.After(output, "show"));

                // The next launch keeps the 30 fps cap and the sound off, and toggling music again
                // turns it back on and removes its slash.
                output = run.Play(GameRun.ToHub + "; call SettingsManager.ToggleMusic; show");
                Assert.Contains("30fps", output);
                Assert.Contains("Audio: music on", output);
                string shown = GameRun.After(output, "show");
                Assert.DoesNotContain("MusicButton/Slash", shown);
                Assert.Contains(Page + "SoundButton/Slash: /", shown);
            }
        }

        [Fact]
        public void ResetGameAsksThenDeletesEverythingAndStartsAsANewPlayer()
        {
            // The reset flow is checked both online and offline, each time with a fresh run
            // holding 1234 gold.
            foreach (bool offline in new[] { false, true })
                using (var run = new GameRun().Seed(p => p.gold = 1234))
                {
                    // Answering no keeps the save, so gold still reads 1234 five seconds later.
                    string output = run.Play(GameRun.ToHub + "; call ResetGameButton.OnClickResetGame; wait 0.5; show; call GenericPromptManager.RespondNo; wait 5; show", offline);
                    Assert.Contains("titleText: WARNING", output);
                    Assert.Contains("goldText: 1234", GameRun.After(output, "show"));

                    // Answering yes wipes the data and returns to the preloader, where a new guest
                    // starts with 500 gold.
                    output = run.Play(GameRun.ToHub + "; call ResetGameButton.OnClickResetGame; wait 0.5; call GenericPromptManager.RespondYes; wait 6; show", offline);
                    Assert.Contains("Data Reset Complete", output);
                    string shown = GameRun.After(output, "show");
                    Assert.Contains("scene: Preloader", shown);
                    Assert.Contains("PLAY AS GUEST", shown);
                    Assert.Contains("goldText: 500", shown);
                }
        }

        [Fact]
        public void EachResetInOneSessionStartsFromTheInitialDataAndShowsTheSoundOn()
        {
            // A combat turn, the full reset flow and the guest start, reused in the script below.
            const string turn = "aim -2 9; call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 15";
            const string reset = "call ResetGameButton.OnClickResetGame; wait 0.5; call GenericPromptManager.RespondYes; wait 6";
            const string newGame = "call Preloader.PlayAsGuest; call GenericPromptManager.RespondYes; wait 3";
            using (var run = new GameRun().Seed(p => p.gold = 1234))
            {
                // Resets once, starts over as a guest, skips the intro and tutorial, plays three
                // turns and quits. It then resets again and starts a new game, all in one session.
                string output = run.Play(GameRun.ToHub + "; " + reset + "; " + newGame + "; call IntroStoryController.Skip; wait 8; call DialogRenderer.SkipTutorial; wait 2; "
                    + turn + "; " + turn + "; " + turn + "; call CombatPauseMenu.Quit; wait 3; show; " + reset + "; show; " + newGame + "; show");
                string[] shows = output.Split("> show");
                // After the first reset's game, gold reads 600 instead of 500, and no button has a
                // slash, so music and sound show as on.
                Assert.Contains("goldText: 600", shows[1]);
                Assert.Contains(Page + "MusicButton", shows[1]);
                Assert.DoesNotContain("Slash", shows[1]);
                // The second reset brings gold back to 500 rather than keeping the 600 earned
                // since, and the new game opens the intro.
                Assert.Contains("goldText: 500", shows[2]);
                Assert.Contains("scene: Intro", shows[3]);
                Assert.DoesNotContain("Exception", output);
            }
        }

        [Fact]
        public void DemoResetStartsTheIntroAgain()
        {
            using (var run = new GameRun().Seed(p => { p.progress = 3; p.playerLevel = 4; }))
            {
                // Demo reset drops the level 4 player to level 1 and replays the intro.
                string shown = GameRun.After(run.Play(GameRun.ToHub + "; call DemoResetButton.ResetDemo; wait 1; show"), "show");
                Assert.Contains("scene: Intro", shown);
                Assert.Contains("levelText: 1", shown);
            }
        }

        [Fact]
        public void BackButtonClosesCreditsThenGoesToTheMainPageThenSavesAndQuits()
        {
            using (var run = new GameRun().Seed(p => { p.progress = 4; p.mainTriggers = new List<bool> { true, true, true, true, true }; }))
            {
                // Credits open and Escape closes them. From panel 4, Escape returns to the main
                // page and a second Escape asks to exit. Yes asks the player to wait for a save,
                // and yes again saves to the cloud and quits.
                string output = run.Play(GameRun.ToHub + "; call CreditsButton/Button.OnPointerClick null; show; key Escape; show; call ScrollSwipeManager.FocusPanel 4; wait 1"
                    + "; key Escape; wait 1; key Escape; wait 0.5; show; call GenericPromptManager.RespondYes; wait 0.5; show; call GenericPromptManager.RespondYes; wait 3; show");
                // The credits text appears only in the first snapshot, so Escape closed the
                // credits.
                Assert.Single(Regex.Matches(output, "Credits/Content/Text: CREDITS"));
                Assert.Contains("Audio: play event:/UI/Back", output);
                Assert.Contains("titleText: Exit Game", output);
                Assert.Contains("titleText: Wait a Moment", GameRun.After(output, "show"));
                // The cloud save is logged after the prompt answers.
                Assert.Contains("PlayerSaveData saved to cloud", GameRun.After(output, "call GenericPromptManager.RespondYes"));
                Assert.Equal(4, Regex.Matches(output, "> show").Count); // quit before the last show

                // Offline, the same exit ends after the first show and before the second, one
                // second later.
                output = run.Play(GameRun.ToHub + "; key Escape; wait 0.5; call GenericPromptManager.RespondYes; wait 0.5; call GenericPromptManager.RespondYes; wait 1.5; show; wait 1; show", offline: true);
                Assert.Single(Regex.Matches(output, "> show"));
            }
        }

        [Fact]
        public void BackButtonStepsTheIntroBack()
        {
            using (var run = new GameRun().Seed(p => p.progress = 0))
            {
                // From the second intro page, one Escape goes back to Story0, and the next Escape,
                // on the first page, plays the error sound.
                string output = run.Play("wait 3; call IntroStoryController.LoadNextScene; wait 1; key Escape; wait 1; show; key Escape");
                Assert.Contains("IntroStory/Story0:", GameRun.After(output, "show"));
                Assert.Contains("Audio: play event:/UI/Error", GameRun.After(output, "show"));
            }
        }

        /// <summary>
        /// Opens the hub's chapter, picks its level and starts combat. ToCombat also waits 3
        /// seconds so the Game scene is running.
        /// </summary>
        const string LoadCombat = GameRun.ToHub + "; call ChapterNode.OnSelectChapter; wait 1; call EpisodeNode.SelectLevel; wait 1; call CombatSetupManager.LoadLevel";
        const string ToCombat = LoadCombat + "; wait 3";

        [Fact]
        public void BackButtonTogglesThePauseMenuInCombat()
        {
            using (var run = new GameRun().Seed(p => p.progress = 4))
            {
                string output = run.Play(ToCombat + "; key Escape; wait 1; show; key Escape; wait 1; show");
                // The first Escape opens the pause menu and the second closes it, leaving no
                // menus.
                Assert.Contains("scene: Game\nmenus: CombatPauseMenu\n", output);
                Assert.Contains("scene: Game\nmenus: \n", GameRun.After(output, "show"));

                // Back pressed as the Game scene opens, before its menus listen for show events.
                output = run.Play(LoadCombat + "; wait 0.5; key Escape; wait 1; key Escape; wait 1; show");
                Assert.DoesNotContain("Exception", output);
                // Two presses made 0.5 s into loading must cause no exception and end with no menu
                // open.
                Assert.Contains("scene: Game\nmenus: \n", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void AnalyticsReportsEventsAndStatisticsAndGameConfigIsReadOnline()
        {
            using (var run = new GameRun().Seed(p => p.progress = 5))
            {
                // Entering combat and quitting reports Buddy's deployment, resources in buckets,
                // and a Hex Coins statistic of 500.
                string output = run.Play(ToCombat + "; call CombatPauseMenu.TogglePauseMenu; call CombatPauseMenu.Quit; wait 3; show");
                Assert.Contains("Analytics: onDeployForCombat {combatant=Buddy}", output);
                Assert.Contains("Analytics: onReportResources {hexCoin=<1k, hexCrystal=<1k}", output);
                Assert.Contains("UpdateStatistics stored {\"StatName\":\"Hex Coins\",\"StatValue\":500}", output);
                string menu = GameRun.After(output, "call CombatPauseMenu.Quit");
                // The config update is logged after the quit.
                Assert.Contains("Game Config Updated", menu);

                // Offline, no config update is logged.
                Assert.DoesNotContain("Game Config Updated", run.Play(GameRun.ToHub, offline: true));
            }
        }

        [Fact]
        public void FeedbackOpensAMailWithTheDeviceAndReviewOpensTheStoreOrSaysNoInternet()
        {
            using (var run = new GameRun().Seed(null))
            {
                // The feedback mail gets a subject and a URL-encoded body holding the version and
                // device identifier (%3A is a colon, %20 a space, %0A a newline). Review then asks
                // the player to rate, and yes opens the store page.
                string output = run.Play(GameRun.ToHub + "; call FeedbackMailer.EmailUs; call AppReviewButton.RequestReview; wait 0.5; show; call GenericPromptManager.RespondYes");
                Assert.Contains("OpenURL: mailto:support@gamestudio.example?subject=", output);
                Assert.Contains("Version%3A%201.0.0%0A%0AIdentifier%3A%20", output);
                Assert.Contains("titleText: Rate Us", GameRun.After(output, "show"));
                Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", output);

                // Offline, the review button shows a no-internet prompt instead.
                output = run.Play(GameRun.ToHub + "; call AppReviewButton.RequestReview; wait 0.5; show", offline: true);
                Assert.Contains("No internet connection", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void SettingsPageShowsVersionSupportIdAndCredits()
        {
            using (var run = new GameRun().Seed(null))
            {
                string output = run.Play(GameRun.ToHub + "; call CreditsButton/Button.OnPointerClick null; show");
                Assert.Contains(Page + "VersionCode/label: 1.0.0RC1", output);
                // The support id is shown as 16 uppercase hex digits in brackets.
                Assert.Matches("SupportID/label: \\[ ID: [0-9A-F]{16} \\]", output);
                Assert.Contains(Page + "Credits/Content/Text: CREDITS", output);
            }
        }

        [Fact]
        public void EnableCloudOpensTheCommunityWhereSigningInReloadsTheMenuWithThePlayersData()
        {
            using (var run = new GameRun().Seed(p => p.gold = 1234))
            {
                // The cloud button opens the community, where SignIn logs in and reloads the Menu
                // scene. A second click on the button is made after the reload.
                string output = run.Play(GameRun.ToHub + "; show; call CloudButton/Button.OnPointerClick null; wait 1; call KTPlayWindow.SignIn; wait 8; show; call CloudButton/Button.OnPointerClick null; wait 1");
                string[] shows = output.Split("> show");
                Assert.Contains(Page + "CloudButton/text: ENABLE CLOUD", shows[1]);
                Assert.Contains("KTPLAY: Logged In", shows[1]);
                Assert.Contains("LoginCallback: True", shows[1]);
                Assert.Contains("scene: Menu", shows[2]);
                Assert.Contains("goldText: 1234", shows[2]);
                Assert.Contains(Page + "CloudButton/text: CLOUD ENABLED", shows[2]);
                Assert.Single(Regex.Matches(output, "KTPlay: community shown"));   // the button is no longer interactable
                // The KTPlay player id, starting with kt, is stored in player prefs.
                Assert.Contains("\"KTPlayerId\": \"kt", System.IO.File.ReadAllText(System.IO.Path.Combine(run.DataDir, "playerprefs.json")));
            }
        }
    }
}
