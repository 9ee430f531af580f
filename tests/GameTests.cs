/*
 * Drives the game through the same typed commands as Program.Run, then checks position, prompts,
 * scene changes and SuitController.count. Start resets that static count, which survives scene
 * loads, then loads a scene and runs one frame so Start methods have run. Reroll turns the
 * generator off and on, which in the stub reruns its OnEnable. Roll repeats that until the Anomary
 * flag matches the wanted value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static void Start(string scene)
    {
        SuitController.count = 0;
        Program.Load(scene);
        Run("wait 0");
    }

    static void Run(params string[] commands) => Array.ForEach(commands, Program.Run);

    static void AssertAt(string position) => Assert.Equal(position, Program.Player.transform.position.ToString());

    static bool Reroll()
    {
        Program.Generator.SetActive(false);
        Program.Generator.SetActive(true);
        return Program.Generator.GetComponent<AnomaryGenerator>().Anomary;
    }

    static void Roll(bool anomaly)
    {
        while (Reroll() != anomaly)
        {
        }
    }

    [Fact]
    public void LeftClickOnTitlePlaysIntroThenLoadsGameScene()
    {
        Start("TitleScene");
        var graphics = GameObject.all.Select(g => g.GetComponent<Graphic>()).Where(g => g != null).ToList();
        Assert.Equal(0, graphics[0].color.a);
        // Holding the button before the wait puts the press edge on the first waited frame, so the
        // click that follows only releases it.
        Input.buttons[0] = true;
        Run("wait 2", "click");
        for (int i = 1; i <= 5; i++)
        {
            // Graphics are in build order, Image then Text1 to Text5, so each 4.07 s step should
            // show the image and exactly the i-th text.
            Assert.Equal(new[] { 0, i }, Enumerable.Range(0, 6).Where(j => graphics[j].color.a > 0.5f));
            Run("wait 4.07");
        }
        Run("wait 1");
        Assert.Equal("GameScene", PlayerLoop.scene);
    }

    [Fact]
    public void WalkingFollowsTheAxesButNotWhileLoading()
    {
        Start("GameScene");
        Run("move 0 1 1");
        AssertAt("(-0.07, -0.18, -1.97)");
        // Speed 2 for one second moves the player 2 units ahead, into the door area. After the
        // right-click there, the player is back at the start, and the next second of walking
        // leaves it there.
        Run("rclick", "move 0 1 1");
        AssertAt("(-0.07, -0.18, -3.97)");
    }

    [Fact]
    public void LookingTurnsTheCameraAndWalkingFollowsIt()
    {
        Start("GameScene");
        // A 90 degree turn makes forward point along +x, so the same walk reaches x 1.93, the
        // chair.
        Run("look 90 0", "move 0 1 1");
        AssertAt("(1.93, -0.18, -3.97)");
    }

    [Fact]
    public void PromptsShowOnlyInsideTheirAreas()
    {
        Start("GameScene");
        Run("move 1 0 1");
        Assert.True(Program.Suit.activeSelf);
        Run("move -1 0 1", "move 0 1 1");
        Assert.False(Program.Suit.activeSelf);
        Assert.True(Program.Exit.activeSelf);
        Run("move 0 -1 1");
        Assert.False(Program.Exit.activeSelf);
    }

    [Theory]
    [InlineData("move 0 1 1", false)]
    [InlineData("move 1 0 1", true)]
    public void RightAnswerAtDoorOrChairAddsOneAndAWrongOneResets(string walk, bool anomaly)
    {
        Start("GameScene");
        SuitController.count = 1;
        Roll(anomaly);
        Run(walk, "rclick", "rclick");
        Assert.Equal(2, SuitController.count);
        AssertAt("(-0.07, -0.18, -3.97)");
        Assert.Equal("sign 2", Program.Sign.GetTexture("_MainTex").name);
        Run("wait 7");
        Assert.False(Program.Suit.activeSelf || Program.Exit.activeSelf || ExitController._isLoading);
        Roll(!anomaly);
        Run(walk, "rclick");
        Assert.Equal(0, SuitController.count);
    }

    [Theory]
    [InlineData("move 0 1 1", false)]
    [InlineData("move 1 0 1", true)]
    public void NinthRightAnswerLoadsClearSceneAndCountStartsAgain(string walk, bool anomaly)
    {
        Start("GameScene");
        SuitController.count = 8;
        Roll(anomaly);
        Run(walk, "rclick");
        Assert.Equal("ClearScene", PlayerLoop.scene);
        Assert.Equal(0, SuitController.count);
        Start("GameScene");
        Assert.False(ExitController._isLoading);
    }

    [Fact]
    public void EachRollHoldsAtMostOneAnomalyAndNoneOnTheFirstLoop()
    {
        Start("GameScene");
        string State() => Camera.main.farClipPlane + Program.Button.GetTexture("_MainTex").name + string.Concat(Program.Corridor
            .Select(o => $"{o.activeSelf}{o.transform.rotation.eulerAngles}{o.transform.localScale}{o.transform.position}"));
        var corridor = State();
        var seen = new HashSet<string>();
        for (int i = 0; i < 400; i++)
        {
            // With count 0, a roll must leave everything unchanged even when the flag is set.
            SuitController.count = i < 30 ? 0 : 1;
            Assert.Equal(Reroll() && i >= 30, State() != corridor);
            seen.Add(State());
        }
        // Ten distinct states are expected: the plain corridor and nine others.
        Assert.Equal(10, seen.Count);
    }
}
