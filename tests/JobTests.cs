/*
 * Drives the whole game with scripted key lines and checks the printed screens and the scene's
 * components. Play joins the lines into one input, runs Program.Play and splits what it printed
 * into one screen per line. Find then reads the live components, and Program.PlayLine keeps
 * playing the same game, so a test can attach listeners between steps. Each walk key moves the
 * player one unit, so "d d" from 0 prints "2, 0".
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, played from the start through the example's scene and keys.
/// </summary>
public class JobTests
{
    // Routes on the demo scene's line: herb bush -3, Hermit -6, Elder 3, gate 6.
    internal const string ToElder = "d d d e";
    internal const string ElderToBush = "a a a a a a e";
    internal const string BushToElder = "d d d d d d e";
    internal const string ElderToHermit = "a a a a a a a a a e";
    internal const string HermitToElderTwice = "d d d d d d d d d e e";
    internal const string ElderToGate = "d d d e";
    /// <summary>
    /// Each route ends with e: the player talks to the Elder, picks the herbs, reports back, visits
    /// the Hermit and then returns.
    /// </summary>
    internal static readonly string[] Walkthrough = { ToElder, ElderToBush, BushToElder, ElderToHermit, HermitToElderTwice };

    /// <summary>
    /// Plays the lines as the example does; the screens it printed, each after "-- Player at ":
    /// [1] the first frame's, then one a line.
    /// </summary>
    internal static string[] Play(params string[] lines)
    {
        var output = new StringWriter();
        Program.Play(new StringReader(string.Join("\n", lines)), output);
        // Splitting on the marker leaves the text before the first frame at [0], so screens[1] is
        // the first frame and screens[k] follows the k-th line.
        return output.ToString().Split("-- Player at ");
    }

    internal static T Find<T>() where T : UnityEngine.Object
    {
        return GameObject.FindObjectOfType<T>();
    }

    [Fact]
    public void WalkMovesThePlayerAndTheCameraAndEscapeQuits()
    {
        var screens = Play("d d", "esc", "d");

        Assert.StartsWith("2, 0", screens[2]);
        Assert.Equal(2f, Find<Camera>().transform.position.x);
        Assert.True(Engine.QuitRequested);
        // Escape quits, so the last "d" is never played: [0], the first frame and two lines make
        // four pieces.
        Assert.Equal(4, screens.Length);
    }

    [Fact]
    public void NpcInRangeShowsItsPromptUntilThePlayerLeaves()
    {
        var screens = Play("d d d", "a");

        Assert.Contains("Click E to talk with: Elder", screens[2]);
        // One step back, to 2, leaves the Elder's range, so the screen holds only the position.
        Assert.Equal("2, 0\n", screens[3]);
    }

    [Fact]
    public void TalkOpensTheDialogueAndMovingClosesIt()
    {
        Play("d d d");
        var elder = Find<DialogueScript>();
        string npcId = null;
        var completed = 0;
        var presented = 0;
        // The listeners are added after the walk, so they count only the talk and the move that
        // follow.
        elder.OnConversationStarted.AddListener(x => npcId = x.NpcId);
        elder.OnConversationCompleted.AddListener(x => completed++);
        Find<OneTimePhrase>().OnDialoguePresented.AddListener(x => presented++);

        Program.PlayLine("e");

        Assert.Contains("[DialogueBox]\n    Welcome, traveller!", Engine.Screen());
        Assert.Equal("elder", npcId);
        Assert.Equal(QuestStatus.Started, Find<QuestScript>().Status);

        Program.PlayLine("a");

        Assert.DoesNotContain("[DialogueBox]", Engine.Screen());
        Assert.Equal(1, completed);
        Assert.Equal(1, presented);
    }

    [Fact]
    public void DynamicDialogueWelcomesOnceThenFollowsTheQuestPhase()
    {
        var screens = Play(ToElder, "e");

        // screens[3] is the second talk: the first talk used up the one-time welcome, so the quest
        // phase's line follows.
        Assert.Contains("Please bring me two herbs", screens[3]);
        Assert.DoesNotContain("Welcome", screens[3]);
    }

    [Fact]
    public void DialogueActionsGiveTheRiddleAnswerTheSkillAndTakeTheHerbs()
    {
        // The walkthrough alone completes the herb quest: it takes both herbs, leaving none, and
        // climb is learned.
        Play(Walkthrough);

        Assert.Equal(QuestStatus.Completed, Find<QuestScript>().Status);
        Assert.Equal(new[] { "climb" }, Find<SkillManager>().Skills);
        Assert.Equal(0, Find<ItemScript>().Count);
    }

    [Fact]
    public void QuestsMovePhaseByPhaseAndComplete()
    {
        Play(ToElder);
        var quest = Find<QuestScript>();
        var phases = new System.Collections.Generic.List<int>();
        // Added after the first talk, so phase 1 is not recorded.
        Find<QuestManager>().QuestUpdatedEvent.AddListener(x => phases.Add(x.Phase));

        Assert.Equal(1, quest.ActivePhase);
        Assert.Equal(new[] { QuestStatus.Started, QuestStatus.NotAvailable, QuestStatus.NotAvailable }, quest.Tasks.Select(x => x.Status));

        Program.PlayLine(ElderToBush);
        Program.PlayLine(BushToElder);

        Assert.Equal(new[] { QuestStatus.Completed, QuestStatus.Completed, QuestStatus.Started }, quest.Tasks.Select(x => x.Status));
        Assert.Equal(QuestStatus.Started, quest.Status);

        Program.PlayLine(ElderToHermit);

        // The Elder's talk reaches the quests twice: NotifyConversation, then NpcManager.
        Assert.Equal(new[] { 2, 3, 3, 4 }, phases);
        Assert.Equal(QuestStatus.Completed, quest.Status);
    }

    [Fact]
    public void QuestLogShowsTheQuestsTasksAndRewardsAndCloses()
    {
        var errors = new StringWriter();
        // Anything written to standard error, such as while moving through the empty quest list
        // with s and w, collects here and must stay empty.
        System.Console.SetError(errors);
        var screens = Play("q s w", "q", ToElder, ElderToBush, "q .");

        Assert.Equal("0, 0\nQuests\n", screens[2]);
        Assert.Equal("", errors.ToString());
        Assert.Contains("[Selected] Herbs for the Elder", screens[6]);
        Assert.Contains("The Elder needs herbs", screens[6]);
        Assert.Contains("Collect 2 of Herbs\n      1\n      [Done]", screens[6]);
        Assert.Contains("Talk to the Elder\n      2\n    Learn how to: climb", screens[6]);
        // The task that is not yet available stays hidden in the log.
        Assert.DoesNotContain("Find riddle answer", screens[6]);

        Program.PlayLine("q");

        Assert.DoesNotContain("Quests", Engine.Screen());
        Assert.True(Find<PlayerController>().enabled);
    }

    [Fact]
    public void InventoryCapsAddsIgnoresAFullItemAndTooLargeRemovesAndTellsTheQuests()
    {
        Play(ToElder);
        var inventory = Find<InventoryManager>();
        var herbs = Find<ItemScript>();
        var collect = Find<CollectItems>();
        herbs.Count = 4;

        // 4 + 3 stops at the cap of 5, which meets the two herbs that the collect task wants.
        inventory.TryAddItem("herbs", 3);

        Assert.Equal(5, herbs.Count);
        Assert.Equal(QuestStatus.Completed, collect.Status);

        collect.Status = QuestStatus.Started;
        // At 5 the added herb is ignored, and taking 6 of 5 is refused, so the task is not
        // completed again.
        inventory.TryAddItem("herbs", 1);
        inventory.TryRemove("herbs", 6);

        Assert.Equal(5, herbs.Count);
        Assert.Equal(QuestStatus.Started, collect.Status);

        // 5 - 2 = 3 still meets the two needed, so the quests are told and the task completes.
        inventory.TryRemove("herbs", 2);

        Assert.Equal(3, herbs.Count);
        Assert.Equal(QuestStatus.Completed, collect.Status);
    }

    [Fact]
    public void InventoryScreenListsHeldItemsWithTheirDetailsAndCloses()
    {
        // Only held items are listed, so Herbs appears only after the pick-up at -3, and s then
        // moves the selection to Coins.
        var screens = Play("i .", "q", "a a a e", "i .", "s");

        Assert.Contains("[Selected] Coins", screens[2]);
        Assert.DoesNotContain("Herbs", screens[2]);
        Assert.DoesNotContain("Inventory", screens[3]);
        Assert.Contains("[Selected] Herbs\n    Coins\n  2 / 5\n  Herbs\n  Fragrant herbs for the Elder.\n  [Picture: herbs]", screens[5]);
        Assert.Contains("[Selected] Coins\n  3 / 10\n  Coins\n  A few copper coins.\n  [Picture: coins]", screens[6]);
    }

    [Fact]
    public void RestrictorsKeepTheHermitAndTheGateInactiveUntilTheirNeedIsMet()
    {
        // Six a's reach the Hermit at -6 and twelve d's reach the gate at 6, before either need is
        // met.
        var screens = Play("a a a a a a e", "d d d d d d d d d d d d e");

        Assert.Contains("The Hermit ignores you: bring two herbs first.", screens[2]);
        Assert.DoesNotContain("[DialogueBox]", screens[2]);
        Assert.StartsWith("6, 0\n  The gate is too high", screens[3]);

        var learn = Find<SkillLearnedAction>();
        // Learning twice keeps one climb; "a d" steps off and back, so the gate's prompt is shown
        // again.
        learn.Execute(new ExecuteGameAction());
        learn.Execute(new ExecuteGameAction());
        Program.PlayLine("a d");

        Assert.Equal(new[] { "climb" }, Find<SkillManager>().Skills);
        Assert.Contains("Click E to enter: Gate", Engine.Screen());
    }

    [Fact]
    public void MapItemPromptsAndItsPickUpAddsTheHerbsAndVanishes()
    {
        // e at the bush adds two herbs and removes its action, so no prompt is left.
        var screens = Play("a a a", "e");

        Assert.Contains("Click E to talk interact with: Herb bush", screens[2]);
        Assert.Equal("-3, 0\n", screens[3]);
        Assert.Equal(2, Find<ItemScript>().Count);
        Assert.Null(Find<MapItemAction>());
    }

    [Fact]
    public void PortalMovesThePlayerToItsTarget()
    {
        var screens = Play(Walkthrough.Append(ElderToGate).ToArray());

        Assert.StartsWith("20, 0\n  Click E to enter: Far portal", screens.Last());
    }

    [Fact]
    public void CongratulationsTriggerStopsPlayAndShowsTheEndCanvas()
    {
        // From the portal's 20, three d's reach 23; after that, d no longer moves the player and
        // escape no longer quits.
        var screens = Play(Walkthrough.Append(ElderToGate).Append("d d d").Append("d esc").ToArray());

        Assert.Equal("23, 0\nCongratulations! You have finished the adventure.\n", screens.Last());
        Assert.False(Engine.QuitRequested);
    }
}
