/*
 * Tests for the main menu, the game-over buttons, the scene loads and the menu scene's animation,
 * running through Game and Engine. Printed captures Console output during an action, and the tests
 * use it to check for sound cues and the game-over message. GameOver forces the end of a game by
 * dealing the full MaxHealth as damage.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The menu's jobs and the scene loads, through the example's scenes.
public class MenuTests
{
    // What the run prints (sounds, logs) during the action.
    public static string Printed(Action action)
    {
        var screen = Console.Out;
        var printed = new StringWriter();
        // Console.SetOut is process-wide, which is one reason the tests must not run in parallel.
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so an assertion or exception inside the action cannot leave
            // later output captured.
            Console.SetOut(screen);
        }
        return printed.ToString();
    }

    static void GameOver()
    {
        // Damage equal to MaxHealth empties health in one call. One run then lets the game react
        // and show the panel.
        Game.Stats.GetDamage(Game.Stats.MaxHealth);
        Game.Run("");
        Assert.True(Game.GameOverPanel.activeSelf);
    }

    [Fact]
    public void CreditsHidesTheMainButtonsAndBackRestoresThem()
    {
        Game.Start(0);
        Assert.Contains("♪ Conferma_Menu", Printed(() => Game.Run("click CreditsBut")));
        Assert.True(Game.Menu.CreditsPan.activeSelf);
        Assert.False(Game.Menu.PlayBut.activeSelf || Game.Menu.CreditsBut.activeSelf || Game.Menu.QuitBut.activeSelf);
        Assert.Contains("♪ Indietro_menu", Printed(() => Game.Run("click Back")));
        Assert.False(Game.Menu.CreditsPan.activeSelf);
        Assert.True(Game.Menu.PlayBut.activeSelf && Game.Menu.CreditsBut.activeSelf && Game.Menu.QuitBut.activeSelf);
    }

    [Fact]
    public void PlayLoadsTheGameAndTheMenusAudioMgrLivesOn()
    {
        Game.Start(0);
        var speaker = AudioMgr.FXOutsideShip;
        Game.Run("click PlayBut");
        Assert.Equal("Game", Engine.Scene);
        Assert.True(speaker);
        // The same AudioMgr speaker survives the load of Game, and the game's Fire sound then
        // plays through it.
        Assert.Same(speaker, AudioMgr.FXOutsideShip);
        Assert.Contains("♪ Cannone_laser", Printed(() => Game.Run("Fire")));
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Game.Start(0);
        Game.Run("click QuitBut");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void AfterGameOverRetryRebuildsTheGameAndMenuReturnsToTheMenu()
    {
        Game.Start(1);
        GameOver();
        Game.Run("click Retry");
        Assert.Equal("Game", Engine.Scene);
        Assert.False(Game.GameOverPanel.activeSelf);
        Assert.Equal(1, Game.Health.fillAmount);
        // Retry must also restore timeScale, which game over had set to 0; Menu must do the same.
        Assert.Equal(1, Time.timeScale);
        GameOver();
        Game.Run("click Menu");
        Assert.Equal("MainMenu", Engine.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheFlyerTurnsBackPastTwoHundredAndThePlanetTurnsEachFrame()
    {
        Game.Start(0);
        Game.Run("9");
        // Only the z component of the quaternion is compared. Nine runs bring the planet to the
        // rotation of 10 degrees about Z.
        Assert.Equal(Quaternion.Euler(0, 0, 10).z, Game.Planet.transform.localRotation.z, 4);
        var x = Game.Flyer.transform.position.x;
        // The 2000-run cap stops the loop if the flyer never passes -200. Every step inside it
        // must move the flyer further left.
        for (var frame = 0; frame < 2000 && x >= -200; frame++)
        {
            Game.Run("");
            Assert.True(Game.Flyer.transform.position.x < x);
            x = Game.Flyer.transform.position.x;
        }
        Game.Run("");
        // The run after the flyer passes -200 is the first to move it right.
        Assert.True(Game.Flyer.transform.position.x > x);
    }
}
