/*
 * Checks item pickup, stacking by name and the quest log on a started scene that is driven one
 * Engine.Frame at a time, plus one test on a bare Inventory. The pickup and quest tests share the
 * helpers PickNextFeather and Rows, so a change to how the player reaches feathers or how quest
 * rows are read affects both.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests
{
    /// <summary>
    /// Two frames of Down and then Space. A second call carries on from where the first ended, so
    /// the tests need the next feather on that downward path.
    /// </summary>
    static void PickNextFeather()
    {
        Engine.Frame(KeyCode.DownArrow);
        Engine.Frame(KeyCode.DownArrow);
        Engine.Frame(KeyCode.Space);
    }

    /// <summary>
    /// texts can hold null slots, so those are skipped and only filled quest rows are compared.
    /// </summary>
    static string[] Rows(Scene scene) => scene.QuestLog.texts.Where(t => t != null).Select(t => t.GetComponent<Text>().text).ToArray();

    [Fact]
    public void SpacePicksUpTheTouchedItemStackedByName()
    {
        var scene = StartTests.Started();
        PickNextFeather();
        PickNextFeather();
        // Both pickups carry the name Feather. They merge into one entry with StackCount 2, and no
        // Feather object is left in the scene.
        var feather = Assert.Single(scene.Inventory.ItemList);
        Assert.Equal("Feather", feather.ItemData.Name);
        Assert.Equal(2, feather.StackCount);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Feather");
        Assert.Equal("Feather added to inventory", scene.Inventory.Notification.GetComponent<Text>().text);
    }

    [Fact]
    public void SpaceTouchingNothingPickableChangesNothing()
    {
        var scene = StartTests.Started();
        for (int i = 0; i < 3; i++) Engine.Frame(KeyCode.RightArrow);
        Engine.Frame(KeyCode.Space);
        Assert.Empty(scene.Inventory.ItemList);
        // Unity's bool conversion shows the bird still exists, so Space does not pick it up.
        Assert.True(scene.Bird);
    }

    [Fact]
    public void InventoryFindsCountsAndRemovesByName()
    {
        var inventory = new Scene().Inventory;
        var feather = new ItemData { Name = "Feather" };
        // The nested initializer sets Name on the ItemData the new Item already holds. That
        // instance differs from feather, so the FindItem match shows that lookup is by name.
        inventory.ItemList.Add(new Item { ItemData = { Name = "Feather" }, StackCount = 3 });
        Assert.Same(inventory.ItemList[0], inventory.FindItem(feather));
        Assert.Equal(0, inventory.ItemCount(new ItemData { Name = "Stone" }));
        inventory.RemoveItem(new Item { ItemData = feather, StackCount = 1 });
        Assert.Equal(2, inventory.ItemCount(feather));
        inventory.RemoveItem(new Item { ItemData = feather, StackCount = 2 });
        Assert.Empty(inventory.ItemList);
        inventory.ItemList.Add(new Item { ItemData = feather, StackCount = 3 });
        // Removing 5 from a stack of 3 empties the entry instead of leaving a negative count.
        inventory.RemoveItem(new Item { ItemData = feather, StackCount = 5 });
        Assert.Empty(inventory.ItemList);
    }

    [Fact]
    public void QuestLogCountsTheQuestItemsUntilTheQuestIsCompleted()
    {
        var scene = StartTests.Started();
        Assert.Equal("Collect feathers", scene.QuestLog.Title.text);
        Assert.Equal(new[] { "Feather: 0/2" }, Rows(scene));
        PickNextFeather();
        Assert.Equal(new[] { "Feather: 1/2" }, Rows(scene));
        PickNextFeather();
        // Completion is only asserted after one more frame following the second pickup.
        Engine.Frame();
        Assert.True(scene.QuestLog.QuestManager.QuestList[0].isCompleted);
        Assert.False(scene.QuestLog.BG.enabled);
        Assert.Equal("", scene.QuestLog.Title.text);
        Assert.Empty(Rows(scene));
    }
}
