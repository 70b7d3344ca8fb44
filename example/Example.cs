using HarmonyLib;
using OldMarinerDialogue;
using StardewModdingAPI;
using StardewValley;
using StardewValley.Locations;
using StardewValley.Menus;
using StardewValley.Triggers;

// Plays the game, its loader and the add-on BrareRo.VendorPortraits.
public static class Example
{
    // Once per process: a second Entry would patch twice.
    static ModHost host;

    // args: the game's line ("$y Yes_No" makes it the offer), the price, the money.
    public static void Main(string[] args)
    {
        host ??= new ModHost(new ModEntry());
        Game1.content["Strings\\Locations:Beach_Mariner"] = args[0];
        Game1.content["Characters\\Dialogue\\OldMariner:PendantQuestion"] = "Will ye buy me pendant?$y Aye_Nay";
        Game1.content["Data\\TriggerActions"] = new List<StardewValley.GameData.TriggerActionData> { new("BrareRo.VendorPortraits-MarinerPendant", new() { ["AlroRo.OldMarinerDialogue_PendantPrice"] = args[1] }) };
        Game1.player = new Farmer { Money = int.Parse(args[2]) };
        new Beach(new NPC { Name = "Old Mariner", Portrait = new(), TilePoint = new(30, 34) }).checkAction(new(30, 34));
        var box = (DialogueBox)Game1.activeClickableMenu!;
        Console.WriteLine($"{box.characterDialogue.speaker?.displayName}: {box.dialogues[0]} ({box.responses.Join()})");
        host.Click(100, 230, SButton.MouseRight);
        host.Click(100, 230, SButton.MouseLeft);
        Console.WriteLine($"special items: {Game1.player.specialItems.Join()}; raised: {TriggerActionManager.Raises.Join()}");
    }
}
