/*
 * Drives the player through its dialog flows by sending command scripts to a fresh process and
 * checking the printed scene and UI dumps: the story intro, the first level's tutorial, the hub
 * dialog that a save trigger starts, skipping the tutorial, and an event dialog read from title
 * data. Ordered checks resume each search where the previous step matched. Final-state checks cut
 * the output to the part after the last "> show".
 */
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        /// <summary>The first tap finishes the typing of a line, the second moves on.</summary>
        const string Next = "call DialogRenderer.Interact; call DialogRenderer.Interact";
        /// <summary>
        /// A player with no save: choose guest play at the preloader, accept the prompt, then wait
        /// for the Intro scene to load.
        /// </summary>
        const string NewPlayerToIntro = "wait 2; call Preloader.PlayAsGuest; call GenericPromptManager.RespondYes; wait 3";

        [Fact]
        public void IntroStepsThroughItsScreensAndLeadsToTheFirstLevel()
        {
            using (var run = new GameRun())
            {
                const string next = "call IntroStoryController.LoadNextScene; wait 1; show";
                // Goes forward, back, then forward three times, so the screens read Story0,
                // Story1, Story0, Story1, Story2, and the last step loads the first level.
                string output = run.Play(NewPlayerToIntro + "; show; " + next + "; call IntroStoryController.LoadPreviousScene; wait 0.5; show; "
                    + next + "; " + next + "; " + next);
                // Each IndexOf starts where the previous step matched, so a step counts only if it
                // comes at or after the one before it. A miss returns -1, and the assertion
                // message names the missing step.
                int at = 0;
                foreach (string step in new[] { "Story0: Far out in space", "LoadNextScene", "Story1: Enemies hid", "LoadPreviousScene",
                    "Story0: Far out in space", "Story1", "Story2: Buddy took his war pod", "Loading C0L0" })
                    Assert.True((at = output.IndexOf(step, at)) >= 0, step);
                Assert.Contains("scene: Game", GameRun.After(output, "show"));

                // A second launch on the same data folder still opens on the Intro, and Skip goes
                // straight to the Game scene.
                output = run.Play("wait 3; show; call IntroStoryController.Skip; wait 1; show");
                Assert.Contains("scene: Intro", output);
                Assert.Contains("scene: Game", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void FirstLevelTutorialTakesTapsAChoiceAndTheAwaitedActionThenSavesItsTrigger()
        {
            using (var run = new GameRun())
            {
                // Skips the intro, taps through the lines, picks the second response, then makes
                // the aim-and-fire move that the tutorial waits for.
                string output = run.Play(NewPlayerToIntro + "; call IntroStoryController.Skip; wait 8; show; " + Next + "; wait 3; show; " + Next
                    + "; show; call DialogMenu.SecondResponse; wait 3; show; " + Next + "; wait 3; show; "
                    + "aim 0 6; call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 10; show; " + Next + "; show");
                int at = 0;
                // The dialog opens with its speaker, offers two responses, shows the line that the
                // second response leads to and then the instruction. The praise and the saved
                // trigger 0 come only after the shot.
                foreach (string step in new[] { "scene: Game", "menus: DialogMenu", "nameLabel: BUDDY", "dialogLabel: Enemies ahead!",
                    "dialogLabel: Drag to aim, then let go to fire.", "firstResponseLabel: Got it!", "secondResponseLabel: Tell me more",
                    "call DialogMenu.SecondResponse", "dialogLabel: Every hit breaks a block", "StatementRenderer(Clone)/dialogLabel: Aim at the blocks and enemies, then fire!",
                    "> fire", "dialogLabel: Nice shot!", "Saving Trigger at index :0" })
                    Assert.True((at = output.IndexOf(step, at)) >= 0, step);
                string end = GameRun.After(output, "show");
                // An empty menu list means the dialog menu closed when the tutorial ended.
                Assert.Contains("scene: Game\nmenus: \n", end);
                Assert.DoesNotContain("DialogMenu/", end);
            }
        }

        [Fact]
        public void SkipTutorialInTheMenuSetsTheTeamAndLoadsTheNextLevel()
        {
            using (var run = new GameRun().Seed(p => p.progress = 1))
            {
                // Skipping from the hub dialog saves trigger 1 and loads the C0L1 level instead of
                // returning to the hub.
                string output = run.Play(GameRun.ToHub + "; call DialogRenderer.SkipTutorial; wait 1; show");
                Assert.Contains("Using Level Data : C0L1", output);
                Assert.Contains("Saving Trigger at index :1", output);
                string end = GameRun.After(output, "show");
                Assert.Contains("scene: Game", end);
                Assert.Contains("chapterNameLabel: PUFF PLAINS 2", end);
                Assert.Contains("healthAmountText: 220 / 220", end);
            }
        }

        [Fact]
        public void MenuDialogStartedByItsTriggerRunsAndEnds()
        {
            using (var run = new GameRun().Seed(p => p.progress = 1))
            {
                string output = run.Play(GameRun.ToHub + "; show; " + Next + "; wait 3; show; " + Next + "; " + Next + "; show");
                Assert.Contains("menus: MainHubMenu, NavigationMenu, DialogMenu", output);
                Assert.Contains("DialogMenu/bottom/bottomDialogGroup/DialogRenderer(Clone)/nameLabel: CHLOE", output);
                Assert.Contains("dialogLabel: Then fly with us. Two pods hit harder than one.", output);
                string end = GameRun.After(output, "show");
                Assert.Contains("Saving Trigger at index :1", output);
                Assert.Contains("menus: MainHubMenu, NavigationMenu\n", end);
                Assert.DoesNotContain("DialogMenu/", end);
                // A later launch, with the trigger already saved, opens the hub without the
                // dialog.
                Assert.DoesNotContain("DialogMenu", run.Play(GameRun.ToHub + "; show"));
            }
        }

        [Fact]
        public void EventDialogJumpToAChoiceKeepsBothResponses()
        {
            // The operator's intro dialog for the event's first episode: a choice, then a jump to a sequence that opens with another choice.
            using (var run = CombatExtrasTests.Team())
            {
                // Entry has one line and a choice whose answers jump to Shop and Go. Shop has its
                // own choice, and both of its answers jump to Go, which ends the dialog.
                OnlineTests.TitleData(run, t => t["Data"]["EventDialog0"] = "<styles>\nstyle:C,speaker:Chloe,tagColor:Red,portrait:Chloe,textColor:black,textSize:30,orientation:Left;\n</styles>\n"
                    + "=== Entry ===\n-C:Sticky Week is on!\n&=Tell me more&&Let us fly;\n->Shop;\n->Go;\n=== End ===\n"
                    + "=== Shop ===\n&=Open the shop&&Later;\n->Go;\n->Go;\n=== End ===\n=== Go ===\n!~End;\n=== End ===\n");
                string output = run.Play(GameRun.ToHub + "; call SpecialEventButton.ShowSpecialEventMenu; wait 1; call Episode (1)/SpecialEventEpisodeNode.SelectLevel; "
                    + "call EventCombatSetupManager.LoadLevel; wait 8; " + Next + "; show; call DialogMenu.FirstResponse; wait 1; show; call DialogMenu.SecondResponse; wait 1; show");
                // shows[2] runs from the second dump to the third, so it also holds the "End
                // Dialog" log from the second response. shows[3] is the closed state.
                string[] shows = output.Split("> show");
                Assert.Contains("doubleOption/secondResponseLabel: Let us fly", shows[1]);
                Assert.Contains("doubleOption/firstResponseLabel: Open the shop", shows[2]);
                Assert.Contains("doubleOption/secondResponseLabel: Later", shows[2]);
                Assert.Contains("End Dialog", shows[2]);
                Assert.DoesNotContain("DialogMenu/", shows[3]);
            }
        }
    }
}
