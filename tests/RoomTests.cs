/*
 * Plays the bedroom scene with mouse commands. It checks walking, hover markers and their timed
 * hiding, the look and take texts with their default fallbacks, the inventory grid and panel,
 * using an item on the cursor, and the wool-on-cat ending with its light flicker and fade.
 * Play.WithWool provides the state with the wool already taken.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
    /// <summary>
    /// This uses activeInHierarchy, so a marker icon counts as hidden whenever its parent marker is
    /// hidden.
    /// </summary>
    private static bool Active(string name)
    {
        return Play.Find(name).activeInHierarchy;
    }

    private static Vector3 Liam()
    {
        return Play.Find("Liam").transform.position;
    }

    [Fact]
    public void ClickingTheFloorWalksLiamThere()
    {
        // Liam is checked mid-walk, with y between -1.5 and -0.5 after 0.3 s, and again 1 s later,
        // when he has stopped at (0, 0, 10).
        Play play = new Play().Run("click Floor", "wait 0.3");
        Assert.InRange(Liam().y, -1.5f, -0.5f);
        play.Run("wait 1");
        Assert.Equal(new Vector3(0, 0, 10), Liam());
    }

    [Fact]
    public void HoverShowsTheMarkerAndItsIconsUntilTheMouseLeaves()
    {
        // Wool offers both Take and Look, while the cat offers only Look.
        Play play = new Play().Run("wait 0.1", "point Wool");
        Assert.True(Active("Wool/HotSpot/Marker"));
        Assert.True(Active("Wool/HotSpot/Marker/Take"));
        Assert.True(Active("Wool/HotSpot/Marker/Look"));

        play.Run("point Cat_001");
        Assert.True(Active("Cat_001/HotSpot/Marker"));
        Assert.False(Active("Cat_001/HotSpot/Marker/Take"));
        Assert.True(Active("Cat_001/HotSpot/Marker/Look"));

        // When the mouse leaves, a marker is still shown after 0.5 s but gone by 1.1 s, and both
        // markers are hidden then.
        play.Run("point Floor", "wait 0.5");
        Assert.True(Active("Cat_001/HotSpot/Marker"));
        play.Run("wait 0.6");
        Assert.False(Active("Wool/HotSpot/Marker"));
        Assert.False(Active("Cat_001/HotSpot/Marker"));
    }

    [Fact]
    public void LookingAtAnItemShowsItsTextOrTheDefaultOne()
    {
        Play play = new Play(playerWon: true).Run("wait 10", "point Wool", "click Wool/HotSpot/Marker/Look");
        play.Until(() => Play.Message == "It's an ordinary ball of wool...");
        // Looking first walks Liam to (-4, -2, 10), and the text clears by itself afterwards.
        Assert.Equal(new Vector3(-4, -2, 10), Liam());
        play.Until(() => Play.Message == "");

        // An item with no entry in LookAtTextList gets the default look text.
        Play.Get<LookAtAndTakeTextsAndActions>("GameFlowLogic").LookAtTextList.Remove("Cat_001");
        play.Run("point Cat_001", "click Cat_001/HotSpot/Marker/Look");
        play.Until(() => Play.Message == "So much useless stuff in my room");
    }

    [Fact]
    public void TakingTheWoolPutsItIntoTheInventoryAndShowsItsText()
    {
        Play play = Play.WithWool();
        // The wool leaves the room and becomes an icon using the Wool texture. The icon stays
        // hidden because the inventory panel is closed.
        Assert.False(Active("Wool"));
        Assert.Equal("Wool", Play.Get<Image>("Inventory_Wool").sprite.texture.name);
        Assert.False(Active("Inventory_Wool"));
        play.Until(() => Play.Message == "I don't know why.. But ok. I'll tear off a thread from the ball.", 3);
    }

    [Fact]
    public void InventoryIconsFillRowsOfThree()
    {
        new Play().Run("wait 0.1");
        InventoryController inventory = Play.Get<InventoryController>("InventoryManager");
        foreach (string item in new[] { "Wool", "Pizza", "Flower", "Picture" })
            inventory.AddToInventory(item);

        // Icons are laid out 150 units apart. The third item (index 2) sits at x 300, and the
        // fourth (index 3) starts a new row at y -150.
        Assert.Equal(new Vector3(300, 0, 0), Play.Find("Inventory_Flower").transform.localPosition);
        Assert.Equal(new Vector3(0, -150, 0), Play.Find("Inventory_Picture").transform.localPosition);
    }

    [Fact]
    public void TakingAnItemWithoutATextShowsTheDefaultOne()
    {
        Play play = new Play(playerWon: true).Run("wait 10");
        // An item with no entry in TakeTextList gets the default take text.
        Play.Get<LookAtAndTakeTextsAndActions>("GameFlowLogic").TakeTextList.Remove("Wool");
        play.Run("point Wool", "click Wool/HotSpot/Marker/Take").Until(() => Play.Message == "Ok..", 5);
    }

    [Fact]
    public void InventoryOpensLooksUsesAndDrops()
    {
        Play play = Play.WithWool().Until(() => Play.Message == "").Run("rightclick");
        Assert.True(Active("InventoryManager/Panel"));
        play.Run("rightclick");
        Assert.False(Active("InventoryManager/Panel"));

        play.Run("rightclick", "click Inventory_Wool/Look");
        play.Until(() => Play.Message == "It's an ordinary red thread...");

        // Use puts the wool on the cursor and closes the panel. The next right-click drops the
        // item instead of opening the panel, and a right-click 0.3 s later opens the panel again.
        play.Run("click Inventory_Wool/Use");
        Assert.Equal("Wool", Cursor.texture.name);
        Assert.False(Active("InventoryManager/Panel"));
        play.Run("rightclick");
        Assert.False(Active("InventoryManager/Panel"));
        Assert.Null(Cursor.texture);
        play.Run("wait 0.3", "rightclick");
        Assert.True(Active("InventoryManager/Panel"));
    }

    [Fact]
    public void UsingTheWoolOnTheCatLightsTheRoomAndEndsTheGame()
    {
        Play play = Play.WithWool().Run("rightclick", "click Inventory_Wool/Use", "point Cat_001", "click Cat_001");
        // Within 5 s the cat is swapped for Cat_002, and the wool is used up and leaves the
        // cursor.
        play.Until(() => !Active("Cat_001"), 5);
        Assert.True(Play.Get<SkinnedMeshRenderer>("Cat_002").enabled);
        Assert.Null(Play.Find("Inventory_Wool"));
        Assert.Null(Cursor.texture);

        Light light = Play.Get<Light>("l4");
        // The light first settles at 0.4 to 0.5, then flickers. Two readings 0.1 s apart must
        // differ and both stay within 0.1 to 0.9.
        play.Run("wait 0.5");
        Assert.InRange(light.intensity, 0.4f, 0.5f);
        play.Run("wait 1");
        float flicker = light.intensity;
        play.Run("wait 0.1");
        Assert.NotEqual(flicker, light.intensity);
        Assert.InRange(light.intensity, 0.1f, 0.9f);

        // The fade to black begins between 4.8 s and 5 s after the first light check, and the
        // closing text follows within 2 s.
        play.Run("wait 3.3");
        Assert.False(Play.Get<Animator>("BlackScreen").GetBool("blackScreenActive"));
        play.Run("wait 0.2");
        Assert.True(Play.Get<Animator>("BlackScreen").GetBool("blackScreenActive"));
        play.Until(() => Play.Message.StartsWith("This game was made"), 2);
    }

    [Fact]
    public void WithAnItemOnTheCursorHoverShowsNoIcons()
    {
        // With an item on the cursor the cat's marker still shows, but its Look icon does not.
        Play.WithWool().Run("rightclick", "click Inventory_Wool/Use", "point Cat_001");
        Assert.True(Active("Cat_001/HotSpot/Marker"));
        Assert.False(Active("Cat_001/HotSpot/Marker/Look"));
    }

    [Fact]
    public void CombinationsAreFoundInEitherNameOrderAndOnlyWhenRegistered()
    {
        new Play().Run("wait 0.1");
        CombinationObjectContainer combinations = Play.Get<CombinationObjectContainer>("GameFlowLogic");
        // The lookup is found in either argument order, and a pair with no registered combination
        // gives null.
        Assert.IsType<CatAction>(combinations.GetCombinationAction("Wool", "Cat_001"));
        Assert.IsType<CatAction>(combinations.GetCombinationAction("Cat_001", "Wool"));
        Assert.Null(combinations.GetCombinationAction("Wool", "Wool"));
    }

    [Fact]
    public void ShowCertainHotSpotsShowsTheNamedMarkersThenHidesThem()
    {
        Play play = new Play().Run("wait 0.1");
        // Only the named marker is shown, and with the arguments 0 and 1 it is hidden again by 3.1
        // s.
        Play.Get<HotSpotManager>("GameObjectManager").ShowCertainHotSpots(new[] { "Cat_001" }, 0, 1);
        Assert.True(Active("Cat_001/HotSpot/Marker"));
        Assert.False(Active("Wool/HotSpot/Marker"));
        play.Run("wait 3.1");
        Assert.False(Active("Cat_001/HotSpot/Marker"));
    }
}
