/*
 * Drives the intro and breakfast dialogues through the Play harness. It checks that each line and
 * its answer options appear in turn, that clicking an empty option changes nothing, and that
 * picking an option carries the dialogue on until the fight object turns up.
 */
using DialogSystem;
using UnityEngine.UI;
using Xunit;

public class DialogueTests
{
    [Fact]
    public void IntroChoiceLoadsTheFight()
    {
        Play play = new Play().Run("wait 1.5");
        Assert.StartsWith("Alex: Af", Play.Message);

        // Until runs 0.02 s frames, so this waits until the first option gets its text. The empty
        // ChoiceB that follows shows this question offers only one answer.
        play.Until(() => Play.Get<Text>("ChoiceA").text != "");
        Assert.Equal("Let's give it a  try", Play.Get<Text>("ChoiceA").text);
        Assert.Equal("", Play.Get<Text>("ChoiceB").text);
        // Clicking the empty second option must do nothing, so the first option is still on offer
        // afterwards.
        play.Run("click ChoiceB", "wait 1");
        Assert.Equal("Let's give it a  try", Play.Get<Text>("ChoiceA").text);

        play.Run("click ChoiceA", "wait 1");
        Assert.Equal("Alex: Yet I will give it a try", Play.Message);
        Assert.Equal("", Play.Get<Text>("ChoiceA").text);
        // A fight object appearing within 3 s of play is how the test sees that the chosen answer
        // led on to the fight.
        play.Until(() => Play.Find("Fight") != null, 3);
    }

    [Fact]
    public void ChoiceContinuesTheDialogueAndRunsItsCommand()
    {
        // Ten seconds into a won game pass the room's opening dialogue before the breakfast one is
        // loaded by its name.
        Play play = new Play(playerWon: true).Run("wait 10");
        SimpleDialogue.Instance.LoadOne("MomBreakfast1");
        play.Until(() => Play.Get<Text>("ChoiceB").text != "");
        Assert.Equal("Mom: Will you join me for breakfast today?", Play.Message);
        Assert.Equal("Hi mom, sorry I'm busy today. Maybe next week.", Play.Get<Text>("ChoiceA").text);

        play.Run("click ChoiceB", "wait 1");
        Assert.Equal("Alex: Oh hi!", Play.Message);
        play.Until(() => Play.Message.StartsWith("Mom: How rude of you!"));

        play.Until(() => Play.Get<Text>("ChoiceA").text != "");
        Assert.Equal("Mum: Do you want your pancakes with gummybears?", Play.Message);
        play.Run("click ChoiceA").Until(() => Play.Message == "Mum: I love you, honey. See you later.");
        // The fight appears only after the last line, which shows that the dialogue's command has
        // run.
        play.Until(() => Play.Find("Fight") != null, 3);
    }
}
