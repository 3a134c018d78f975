/*
 * Plays the turn-based fight scene by sending key presses and waiting frames. It checks menu
 * navigation and submenus, damage ranges, multipliers and cooldowns, how the turn passes between
 * the two actors, and the scene loaded after a win or a loss. Each test starts from Play.Fight, so
 * each one gets a fresh seed-1 game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    /// <summary>
    /// An empty label leaves an empty field, so a two-entry submenu reads "Throw|Taunt|".
    /// </summary>
    private static string Menu()
    {
        return Play.Get<Text>("Choice0").text + "|" + Play.Get<Text>("Choice1").text + "|" + Play.Get<Text>("Choice2").text;
    }

    /// <summary>
    /// The highlighted entry is drawn in Color.yellow and the others in white, so the colour shows
    /// where the cursor is.
    /// </summary>
    private static Color Colour(int choice)
    {
        return Play.Get<Text>("Choice" + choice).color;
    }

    [Fact]
    public void MenuMovesOpensASubmenuAndEscapesBack()
    {
        Play play = Play.Fight();
        Assert.Equal("Attacks|Defend|Focus", Menu());
        Assert.Equal(Color.yellow, Colour(0));

        play.Run("key DownArrow");
        Assert.Equal(Color.yellow, Colour(1));
        Assert.Equal(Color.white, Colour(0));
        // The cursor wraps at both ends. Two Up presses from entry 1 go to 0 and then to 2, and
        // the Down press that follows wraps from 2 back to 0.
        play.Run("key UpArrow", "key UpArrow");
        Assert.Equal(Color.yellow, Colour(2));
        play.Run("key DownArrow");
        Assert.Equal(Color.yellow, Colour(0));

        play.Run("key Return");
        Assert.Equal("Punch|Heavy blow|Tricks", Menu());
        Assert.Equal("Attacks was selected!", TurnManager.message);
        // Up from Punch wraps to Tricks, and Return opens its two-entry submenu. Each Escape then
        // goes back one level, and Escape on the top menu changes nothing.
        play.Run("key UpArrow", "key Return");
        Assert.Equal("Throw|Taunt|", Menu());
        play.Run("key Escape");
        Assert.Equal("Punch|Heavy blow|Tricks", Menu());
        play.Run("key Escape");
        Assert.Equal("Attacks|Defend|Focus", Menu());
        play.Run("key Escape");
        Assert.Equal("Attacks|Defend|Focus", Menu());
    }

    [Fact]
    public void AttackHurtsTheEnemyCoolsDownAndTheEnemyHitsBack()
    {
        Play play = Play.Fight();
        HealthBarScript enemy = Play.Get<HealthBarScript>("Enemy");
        HealthBarScript player = Play.Get<HealthBarScript>("Player");
        CombatChoicePicker picker = Play.Get<CombatChoicePicker>("Player");

        // The presses open Attacks, move to Heavy blow and use it. The label then shows a count of
        // 2 in brackets, and the turn leaves the player.
        play.Run("key Return", "key DownArrow", "key Return");
        Assert.InRange(enemy.goalPercentage, 16, 33);
        Assert.Equal("Heavy blow\n(2)", Play.Get<Text>("Choice1").text);
        Assert.False(picker.GetTurn());

        play.Until(() => picker.GetTurn(), 3);
        Assert.Equal("Attacking!", TurnManager.message);
        // The enemy's reply, unguarded, leaves the player with a goal of 93 to 96 percent.
        Assert.InRange(player.goalPercentage, 93, 96);

        int goal = enemy.goalPercentage;
        // The cursor is still on Heavy blow. Pressing Return during the cooldown keeps the turn
        // with the player and leaves the enemy's goal unchanged.
        play.Run("key Return");
        Assert.True(picker.GetTurn());
        Assert.Equal(goal, enemy.goalPercentage);
    }

    [Fact]
    public void ADestroyedActorPassesItsTurnOnWithinTheRound()
    {
        // Attacks, then Punch, then a short wait puts the game on the enemy's turn.
        Play play = Play.Fight().Run("key Return", "key Return", "wait 0.1");
        Assert.True(Play.Get<EnemyAI>("Enemy").GetTurn());
        int round = TurnManager.turnNumber;

        // When the actor whose turn it is gets destroyed, the turn must return to the player while
        // turnNumber stays the same, so the round is not counted twice.
        Object.Destroy(Play.Find("Enemy"));
        play.Run("wait 0.1");
        Assert.True(Play.Get<CombatChoicePicker>("Player").GetTurn());
        Assert.Equal(round, TurnManager.turnNumber);
    }

    [Fact]
    public void WinningOpensTheRoomWithTheCatDialogue()
    {
        // The first Return opens Attacks, and each Return after it throws Punch. Each enemy reply
        // gets 2.5 s, and the loop allows at most 5 rounds and stops early once the fight object
        // is gone.
        Play play = Play.Fight().Run("key Return");
        for (int turn = 0; turn < 5 && Play.Find("Fight") != null; turn++)
            play.Run("key Return", "wait 2.5");

        Assert.Null(Play.Find("Fight"));
        Assert.True(TurnManager.playerWon);
        play.Until(() => Play.Message.Length > 10);
        Assert.StartsWith("Alex: Al", Play.Message);

        // After a win the screen starts black and must clear within 5 s.
        Animator fader = Play.Get<Animator>("BlackScreen");
        Assert.True(fader.GetBool("blackScreenActive"));
        play.Until(() => !fader.GetBool("blackScreenActive"), 5);
    }

    [Fact]
    public void LosingOpensTheRoomWithTheIntro()
    {
        Play play = Play.Fight();
        // Taking 100 damage at once ends the fight within 3 s as a loss, and the room then opens
        // with the intro line.
        Play.Get<HealthBarScript>("Player").Damage(100);
        play.Until(() => Play.Find("Fight") == null, 3);

        Assert.False(TurnManager.playerWon);
        play.Until(() => Play.Message.Length > 10);
        Assert.StartsWith("Alex: Af", Play.Message);
    }

    [Fact]
    public void DefendFocusAndTauntChangeTheNextHits()
    {
        Play play = Play.Fight();
        HealthBarScript player = Play.Get<HealthBarScript>("Player");
        HealthBarScript enemy = Play.Get<HealthBarScript>("Enemy");
        CombatChoicePicker picker = Play.Get<CombatChoicePicker>("Player");

        // Down and Return pick Defend, which halves the damage the player takes. The enemy's hit
        // then lands at 97 to 98 percent instead of 93 to 96, and the multiplier goes back to 1
        // afterwards.
        play.Run("key DownArrow", "key Return");
        Assert.Equal(0.5f, player.dmgMulti);
        play.Until(() => picker.GetTurn(), 3);
        Assert.Equal("Attacking!", TurnManager.message);
        Assert.InRange(player.goalPercentage, 97, 98);
        Assert.Equal(1f, player.dmgMulti);

        // The cursor stays where the last action left it. Down from Defend picks Focus, then Up
        // twice reaches Attacks, where Return opens the submenu and a second Return throws Punch.
        // After Focus, that Punch leaves the enemy at 26 to 50 percent.
        play.Run("key DownArrow", "key Return").Until(() => picker.GetTurn(), 3);
        play.Run("key UpArrow", "key UpArrow", "key Return", "key Return");
        Assert.InRange(enemy.goalPercentage, 26, 50);

        // The submenu is still on Punch. Up wraps to Tricks, Return opens it, and Down with Return
        // picks Taunt, which raises the damage the enemy takes to 1.5.
        play.Until(() => picker.GetTurn(), 3).Run("key UpArrow", "key Return", "key DownArrow", "key Return");
        Assert.Equal(1.5f, enemy.dmgMulti);
    }

    [Fact]
    public void EnemyCanHitEachOfItsTargets()
    {
        Play play = Play.Fight();
        EnemyAI enemyAI = Play.Get<EnemyAI>("Enemy");
        // Adding the enemy to its own target list means that, over 20 random attacks with seed 1,
        // at least one must land on itself.
        enemyAI.enemies.Add(enemyAI);
        for (int attack = 0; attack < 20; attack++)
            enemyAI.SendMessage("Attack");
        Assert.True(Play.Get<HealthBarScript>("Enemy").goalPercentage < 100);
    }
}
