/*
 * Checks the single rules beneath the jobs: each test plays a short route with JobTests.Play, then
 * presses keys, calls managers or reads dialogue nodes directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, on the demo scene.
/// </summary>
public class RuleTests
{
    [Fact]
    public void ButtonsActOnlyWhileStandingStill()
    {
        JobTests.Play("d d d");
        // w is still held when Fire1 comes in the same frame, so the Elder's talk must not start;
        // after s, e talks.
        Program.Press("w");
        Input.Buttons.Add("Fire1");
        Engine.Frame();

        Assert.Equal(QuestStatus.NotAvailable, JobTests.Find<QuestScript>().Status);

        Program.PlayLine("s e");

        Assert.Contains("[DialogueBox]", Engine.Screen());
    }

    [Fact]
    public void LaterPhaseStartsOnlyAfterTheEarlierCompletes()
    {
        JobTests.Play(JobTests.ToElder);
        var quest = JobTests.Find<QuestScript>();

        // The riddle answer arrives while phase 1 runs, so nothing moves on.
        JobTests.Find<QuestManager>().HandleAction(new GameActionHandledEvent { Action = "riddle", Parameter = "a candle" });

        Assert.Equal(new[] { QuestStatus.Started, QuestStatus.NotAvailable, QuestStatus.NotAvailable }, quest.Tasks.Select(x => x.Status));
        Assert.Equal(1, quest.ActivePhase);
    }

    [Fact]
    public void StartingAnUnknownOrStartedQuestChangesNothing()
    {
        JobTests.Play(JobTests.ToElder, JobTests.ElderToBush);
        var questManager = JobTests.Find<QuestManager>();
        var quest = JobTests.Find<QuestScript>();

        // Neither the unknown ID nor the herb quest already in phase 2 restarts anything.
        questManager.TryStartQuest("unknown");
        questManager.TryStartQuest("herbs");

        Assert.Equal(2, quest.ActivePhase);
        Assert.Equal(new[] { QuestStatus.Completed, QuestStatus.Started, QuestStatus.NotAvailable }, quest.Tasks.Select(x => x.Status));
    }

    [Fact]
    public void PhaseNodesDeferDownTheChainAndOneTimePhraseGivesWayToNext()
    {
        JobTests.Play();
        var elder = JobTests.Find<DialogueScript>();
        var welcome = JobTests.Find<OneTimePhrase>();

        Assert.Same(welcome, elder.GetValidDynamicDialogue());
        Assert.Equal("Welcome, traveller! Our village needs your help.", welcome.GetPhrase());
        // Reading the welcome once uses it up: the chain now yields its Next, and the welcome's
        // own phrase changes.
        Assert.Same(welcome.Next, elder.GetValidDynamicDialogue());
        Assert.Equal("The Elder smiles at you.", welcome.GetPhrase());
    }

    [Fact]
    public void RandomDialoguePicksEveryActiveNodeAndNoInactiveOne()
    {
        JobTests.Play();
        var random = JobTests.Find<RandomDialogueSystem>();

        // Distinct keeps the draw order, so both sides are sorted by phrase before they are
        // compared.
        var picked = Enumerable.Range(0, 60).Select(x => random.GetValidDialogue()).Distinct().ToList();

        Assert.Equal(random.AvailablePhrases.Where(x => x.ActivePhrases).OrderBy(x => x.GetPhrase()), picked.OrderBy(x => x.GetPhrase()));
    }

    [Fact]
    public void ListWrapsBothWaysAndEscapeClosesTheMenuWithoutQuitting()
    {
        var screens = JobTests.Play("a a a e", "i w", "s", "esc", "d");

        // w wraps from the first item, Herbs, to the last, Coins, and s wraps back; after escape,
        // d steps from -3 to -2.
        Assert.Contains("[Selected] Coins", screens[3]);
        Assert.Contains("[Selected] Herbs", screens[4]);
        Assert.DoesNotContain("Inventory", screens[5]);
        Assert.False(Engine.QuitRequested);
        Assert.StartsWith("-2, 0", screens[6]);
    }
}
