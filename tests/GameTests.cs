using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static void Start(string scene)
    {
        SuitController.count = 0;
        ExitController._isLoading = false;
        Program.Load(scene);
        Run("wait 0");
    }

    static void Run(params string[] commands) => Array.ForEach(commands, Program.Run);

    [Fact]
    public void LeftClickOnTitlePlaysIntroThenLoadsGameScene()
    {
        Start("TitleScene");
        var graphics = GameObject.all.Select(g => g.GetComponent<Graphic>()).Where(g => g != null).ToList();
        Assert.Equal(0, graphics[0].color.a);
        Run("click", "wait 2");
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(new[] { 0, i }, Enumerable.Range(0, 6).Where(j => graphics[j].color.a > 0.5f));
            Run("wait 4.07");
        }
        Run("wait 1");
        Assert.Equal("GameScene", PlayerLoop.scene);
    }
}
