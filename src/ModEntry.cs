/*
 * A Harmony postfix on the beach's action check rebuilds the dialogue box that opens when the Old
 * Mariner is clicked, and a click handler acts on the player's answer. The postfix sets the shared
 * static PendantPrice from trigger action data, and the click handler reads it later, so the price
 * stays zero until the Mariner has been talked to.
 */
using HarmonyLib;
using StardewModdingAPI;
using StardewModdingAPI.Events;
using StardewValley;
using StardewValley.GameData;
using StardewValley.Locations;
using StardewValley.Triggers;
using StardewValley.Menus;

namespace OldMarinerDialogue
{
    public class ModEntry : Mod
    {
        internal Harmony? Harmony;
        internal bool ShouldGivePendant;
        
        internal static int PendantPrice;

        public override void Entry(IModHelper helper)
        {
            Harmony = new Harmony(ModManifest.UniqueID);
            // The postfix runs after Beach.checkAction, so the dialogue box that call opened is
            // already the active menu.
            Harmony.Patch(original: AccessTools.Method(typeof(Beach), "checkAction"), postfix: new HarmonyMethod(AccessTools.Method(typeof(ModEntry), nameof(checkAction_Postfix))));
            
            Helper.Events.Input.ButtonPressed += OnButtonPressed;
            
            // Registering the name lets trigger actions listen for the Raise call in the click
            // handler.
            TriggerActionManager.RegisterTrigger(ModManifest.UniqueID + "_MarinerPendantTrigger");
        }

        // Raises the pendant trigger if the player accepts the offer and can afford it
        public void OnButtonPressed(object? sender, ButtonPressedEventArgs e)
        {
            if (Game1.activeClickableMenu is DialogueBox { characterDialogue.speaker: { } speaker } db)
            {
                // responseCC[0] is the first answer option, and the click must land inside its
                // bounds.
                if (e.Button == SButton.MouseLeft && db.responseCC?[0]?.containsPoint((int)e.Cursor.ScreenPixels.X,(int)e.Cursor.ScreenPixels.Y) == true && speaker.Name == "Old Mariner" && speaker.Portrait != null)
                {
                    if (Game1.player.Money >= PendantPrice)
                    {
                        TriggerActionManager.Raise(ModManifest.UniqueID + "_MarinerPendantTrigger");
                        Game1.player.specialItems.Add("460");
                    }
                }
            }
        }

        // Patches the method that gives dialogue to the Old Mariner
        public static void checkAction_Postfix(ref NPC ___oldMariner, xTile.Dimensions.Location tileLocation)
        {
            // The triple underscore makes Harmony pass in Beach's private oldMariner field, and
            // the clicked tile must be the Mariner's own tile.
            if (___oldMariner != null && ___oldMariner.Portrait != null && ___oldMariner.TilePoint.X == tileLocation.X && ___oldMariner.TilePoint.Y == tileLocation.Y)
            {
                if (Game1.activeClickableMenu is DialogueBox db && DataLoader.TriggerActions(Game1.content).Find(triggerAction => triggerAction.Id == "BrareRo.VendorPortraits-MarinerPendant") is TriggerActionData tad)
                {
                    PendantPrice = int.Parse(tad.CustomFields?["AlroRo.OldMarinerDialogue_PendantPrice"]);
                    // For example, "Mariner: Hello" becomes ["Mariner", "Hello"], giving a display
                    // name and a line of text.
                    string[] dialogue = db.dialogues.Join(null, "#").Replace("\r\n","").Split(':', System.StringSplitOptions.TrimEntries);
                    ___oldMariner.displayName = dialogue[0];
                    
                    if (db.responses is { Length: > 0 })
                    {
                        // Pushing then popping the dialogue hands the question to a new box in
                        // place of the original one.
                        ___oldMariner.CurrentDialogue.Push(new Dialogue(___oldMariner, "Characters\\Dialogue\\OldMariner:PendantQuestion"));
                        Game1.activeClickableMenu = new DialogueBox(___oldMariner.CurrentDialogue.Pop());
                        return;
                    }
                    
                    // Without responses, the text after the first colon is shown under the key
                    // "placeholder".
                    Game1.activeClickableMenu = new DialogueBox(new Dialogue(___oldMariner, "placeholder", dialogue[1]));
                }
            }
        }
    }
}
