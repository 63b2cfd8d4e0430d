/*
 * Checks the game menu's Start and Quit controls and the intro dialogue. The dialogue types each
 * page, switches the live camera per page, shows arrows on set pages and finally loads
 * MasterScene.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MenuAndIntroTests
{
    [Fact]
    public void StartFiresTheTransitionThenLoadsTheNextScene()
    {
        Run("GameMenuScene", "click Start");
        Assert.True(Get<Animator>("LevelLoader").GetBool("Start"));
        // The scene index must stay 0 while the transition plays and reach 1 within a second.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Then("wait 1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void QuitButtonAndKeyXEndTheRun()
    {
        Run("GameMenuScene", "click Quit");
        Assert.True(Engine.quit);
        Run("GameMenuScene", "wait 1");
        // Waiting alone must not quit.
        Assert.False(Engine.quit);
        Then("key X");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void DialoguePagesFollowSpaceWithTheirCameraAndCardsThenTheRunLoads()
    {
        var pages = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "dialogue.txt"));
        Run("IntroScene", "wait 0.9");
        Assert.Equal("", Text("DialogueText"));
        Then("wait 0.3");
        // xUnit's StartsWith takes the expected start first, so the shown text must be a strict
        // prefix of the first page, still being typed at 1.2 s.
        Assert.StartsWith(Text("DialogueText"), pages[0]);
        Assert.NotEqual(pages[0], Text("DialogueText"));
        for (int page = 0; page < pages.Length; page++)
        {
            var screen = Then("wait 4", "screen");
            Assert.Contains($"DialogueText: {pages[page]}", screen);
            Assert.Contains($"live camera: Cam{page}", screen);
            Assert.Equal(page == 6, Obj("Arrow1").activeSelf);
            Assert.Equal(page == 10, Obj("Arrow2").activeSelf);
            Assert.Equal(page == 11, Obj("Arrow3").activeSelf);
            Then("key Space");
        }
        Assert.False(Obj("DialogueBox").activeSelf);
        Then("wait 1.6");
        Assert.Equal("MasterScene", SceneManager.GetActiveScene().name);
    }
}
