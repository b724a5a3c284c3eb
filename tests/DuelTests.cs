/*
 * Plays the two-player scene through Play's frame loop and checks each runner on its own: coins,
 * the HUD texts, pickup speed changes, lives and the win banners. Play's constructor runs first,
 * giving an empty save folder, a time scale of 1 and every key released. The DuelTests constructor
 * then loads scene 4 and keeps its GameManager2P, which every assertion reads.
 */
using UnityEngine;
using Xunit;

public class DuelTests : Play
{
    GameManager2P duel;

    public DuelTests()
    {
        Load(4);
        duel = Find("GameManager").GetComponent<GameManager2P>();
    }

    [Fact]
    public void ACoinCreditsItsRunnerAndAPickupChangesOnlyItsSpeed()
    {
        Steer(KeyCode.RightArrow, 30);
        Run(60);
        Assert.Equal((100, 0), (duel.score, duel.scoreP2));
        Assert.Equal("Coins: 100\nDistance:15m", TextOf("UI"));
        Assert.Equal("Coins: 0\nDistance:17m", TextOf("UIP2"));

        // Dodging lets both runners jump the obstacles ahead, so the run survives to 1500.
        RunUntil(() => duel.distanceTravelled >= 1500, dodge: true);
        Steer(KeyCode.D, 12);
        Assert.Equal("SpringSkybox", RenderSettings.skybox.name);
        RunUntil(() => Speed("Player") != 10, dodge: true);
        // Either pickup speed passes, so the test does not depend on which one the runner met.
        Assert.Contains(Speed("Player"), new[] { 5f, 15f });
        Assert.Equal(10, Speed("Player2"));
    }

    [Fact]
    public void AThirdHitStopsThatRunnerSlowsTheOtherAndTheOtherWins()
    {
        Steer(KeyCode.A, 30);
        // Player 1 took no hit and keeps all 3 lives; the winner slows to 0.5.
        RunUntil(() => duel.P2Life == 0);
        Assert.Equal(3, duel.life);
        Assert.True(Find("Player2").GetComponent<Animator>().GetBool("isDamagedP2"));
        Assert.False(Find("Player").GetComponent<Animator>().GetBool("isDamaged"));
        Assert.Equal(0.5f, Speed("Player"));
        // The banner appears between 170 and 190 frames after the third hit.
        Run(170);
        Assert.Null(Find("P1Win"));
        Run(20);
        Assert.Equal("Player 1 wins!", TextOf("P1Win"));
    }

    [Fact]
    public void ALeadOfOver200WinsFreezesTimeAndTheBannerLeadsToTheMenu()
    {
        Steer(KeyCode.RightArrow, 30);
        // A stays held through RunUntil; the next test's Play constructor releases it.
        Engine.Hold(KeyCode.A);
        RunUntil(() => Find("P1Win") != null);
        // The win is noticed within one frame of the lead passing 200, so the gap ends between 200
        // and 201.
        Assert.InRange(duel.distanceTravelled - duel.distanceTravelledP2, 200, 201);
        Assert.Null(Find("P2Win"));
        Assert.Equal(0, Time.timeScale);

        // Once a runner has won, Escape no longer opens the pause panel.
        Engine.Press(KeyCode.Escape);
        Run(1);
        Assert.Null(Find("PausePanel"));
        Click("P1Menu");
        Run(1);
        Assert.Equal(("MainMenu", 1f), (Scene, Time.timeScale));
    }
}
