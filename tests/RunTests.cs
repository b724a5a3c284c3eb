/*
 * Plays the single-player path: the console menu run by Program.Main, the menu's record text,
 * steering, jumping, seasons, coins, the speed pickup, hits and the saved record. Each test starts
 * from Play's empty save folder, so any record comes only from what the test saves itself. Scene 1
 * is the run and scene 2 the game over screen with its Menu button.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    [Fact]
    public void TheMenuHidesTheStoreWithoutARecordAndExitEndsTheProgram()
    {
        // Main reads the scripted commands from Console.In and writes to the StringWriter; finally
        // puts stdout back even if Main throws.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("show\nclick Store\nclick Exit\nshow\n"));
        try
        {
            Program.Main();
        }
        finally
        {
            Console.SetOut(console);
        }

        // With no save, MenuText is empty.
        Assert.Contains("  MenuText (0.00, 0.00, 0.00) y 0 \"\"\n", output.ToString());
        Assert.Contains("no such button: Store\n", output.ToString());
        // The scene line appears once, so the second show after Exit never ran and Main had ended.
        Assert.Single(output.ToString().Split("MainMenu, skybox").Skip(1));
    }

    [Fact]
    public void TheMenuShowsTheRecordAndPlayStartsTheRun()
    {
        // The record is saved before the menu loads, so the menu reads it.
        DataSaver.saveData(new PlayerInfo { highScore = 700, coinsCollected = 1200 }, "saveData");
        Load(0);
        Assert.Equal("Highscore: 700\nCoins: 1200", TextOf("MenuText"));

        Click("Play");
        Run(1);
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void TheRunnerSteersJumpsAndTheSeasonsTurnEvery1500()
    {
        Load(1);
        GameManager gameManager = Find("GameManager").GetComponent<GameManager>();
        Transform runner = Find("Player").transform;
        Steer(KeyCode.A, 30);
        // Thirty frames of A reach the left lane at x = -5, within 0.01.
        Assert.Equal(-5, runner.position.x, 0.01);
        Engine.Press(KeyCode.W);
        Run(10);
        Assert.True(runner.position.y > 0.5);

        // Each season follows the last after 1400 to 1510 of distance, in the order Spring,
        // Winter, Summer.
        foreach (string season in new[] { "Spring", "Winter", "Summer" })
        {
            float start = gameManager.distanceTravelled;
            RunUntil(() => RenderSettings.skybox.name == season + "Skybox");
            Assert.InRange(gameManager.distanceTravelled - start, 1400, 1510);
        }
        Run(600);
        // After 600 more frames only three tiles remain, and the last is a Summer one.
        string[] tiles = Engine.objects.Where(o => o.name.EndsWith("Tile0(Clone)") || o.name.EndsWith("Tile1(Clone)")).Select(o => o.name).ToArray();
        Assert.Equal(3, tiles.Length);
        Assert.StartsWith("Summer", tiles[2]);
        // Coins stay 0 while the distance is somewhere from 4500 to 4699.
        Assert.Matches("^Coins: 0\nDistance:4[56][0-9][0-9]m$", TextOf("UI"));
    }

    [Fact]
    public void CoinsOnTheLaneAdd100AndDisappear()
    {
        Load(1);
        Run(150);
        // Left unsteered, the runner picks up two coins in 150 frames, 100 each.
        Assert.Equal(200, Find("GameManager").GetComponent<GameManager>().score);
        // Both coins can still be found but lie past z 100, so a pickup moves a coin ahead rather
        // than removing it.
        Assert.True(Find("Coin").transform.position.z > 100);
        Assert.True(Find("Coin2P").transform.position.z > 100);
    }

    [Fact]
    public void ASpecialCoinPastDistance1500ChangesTheSpeedFor10Seconds()
    {
        Load(1);
        GameManager gameManager = Find("GameManager").GetComponent<GameManager>();
        Steer(KeyCode.A, 30);
        RunUntil(() => gameManager.distanceTravelled >= 1500);
        Steer(KeyCode.D, 30);
        RunUntil(() => Speed("Player") != 10, dodge: true);
        // The test does not know beforehand which pickup it will meet; green records whether the
        // speed went to 15.
        bool green = Speed("Player") == 15;
        Assert.Equal(green ? 15 : 5, Speed("Player"));

        Steer(KeyCode.A, 30);
        // Counting the 30 steering frames, the changed speed still holds 590 frames later and is
        // back to 10 by 610.
        Run(560);
        Assert.Equal(green ? 15 : 5, Speed("Player"));
        Run(20);
        Assert.Equal(10, Speed("Player"));
    }

    [Fact]
    public void TheThirdHitStopsTheRunnerAndSavesAFirstRecord()
    {
        Load(1);
        GameManager gameManager = Find("GameManager").GetComponent<GameManager>();
        RunUntil(() => gameManager.life == 2);
        Run(1);
        // One frame after a hit, no obstacle is left behind the runner.
        Assert.DoesNotContain(Engine.objects, o => o.tag == "Obstacle" && o.transform.position.z < Find("Player").transform.position.z);

        RunUntil(() => gameManager.life == 0);
        Run(1);
        float stoppedAt = Find("Player").transform.position.z;
        Assert.False(gameManager.inGameMusic.isPlaying);
        // At zero lives the music has stopped and the runner stays where it stopped for 170
        // frames.
        Run(170);
        Assert.Equal(stoppedAt, Find("Player").transform.position.z);
        int score = gameManager.score, distance = (int)gameManager.distanceTravelled;
        Run(20);

        Assert.Equal("GameOver", Scene);
        PlayerInfo record = DataSaver.loadData<PlayerInfo>("saveData");
        // With no earlier save, coins, previous score and high score all equal the run's score;
        // the distance is truncated to an int.
        Assert.Equal((score, score, score, distance), (record.coinsCollected, record.previousScore, record.highScore, record.endDistance));
    }

    [Fact]
    public void GameOverShowsTheRunAndALaterRecordAddsItsCoins()
    {
        // The saved high score of 90000 beats any run, so only the coins should change.
        DataSaver.saveData(new PlayerInfo { coinsCollected = 1000, highScore = 90000 }, "saveData");
        Load(1);
        GameManager gameManager = Find("GameManager").GetComponent<GameManager>();
        RunUntil(() => Scene == "GameOver");
        int score = gameManager.score, distance = (int)gameManager.distanceTravelled;
        Assert.Equal($"Score: {score}\nDistance: {distance}m", TextOf("ScoreText"));

        Click("Retry");
        Run(1);
        Assert.Equal("Game", Scene);
        Load(2);
        Click("Menu");
        Run(1);
        Assert.Equal($"Highscore: 90000\nCoins: {1000 + score}", TextOf("MenuText"));
        // Restarting the game shows the same text, so the coins reached the save file.
        Scenes.Start();
        Assert.Equal($"Highscore: 90000\nCoins: {1000 + score}", TextOf("MenuText"));
    }
}
