// A plain stand-in for the game and its mod loader, which no registry serves.
using System.Drawing;

namespace StardewModdingAPI
{
    public interface IManifest { string UniqueID { get; } }
    public interface IModHelper { IModEvents Events { get; } }
    public interface IModEvents { IInputEvents Input { get; } }
    public interface IInputEvents { event EventHandler<Events.ButtonPressedEventArgs> ButtonPressed; }
    public enum SButton { MouseLeft, MouseRight }

    public abstract class Mod
    {
        public IModHelper Helper { get; internal set; } = null!;
        public IManifest ModManifest { get; internal set; } = null!;
        public abstract void Entry(IModHelper helper);
    }

    public class ModHost : IManifest, IModHelper, IModEvents, IInputEvents
    {
        public string UniqueID { get; }
        public IModEvents Events => this;
        public IInputEvents Input => this;
        public event EventHandler<Events.ButtonPressedEventArgs>? ButtonPressed;

        public ModHost(Mod mod)
        {
            UniqueID = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(Path.GetDirectoryName(mod.GetType().Assembly.Location)!, "manifest.json")))!["UniqueID"];
            mod.ModManifest = this;
            mod.Helper = this;
            mod.Entry(this);
        }

        public void Click(int x, int y, SButton button) => ButtonPressed?.Invoke(this, new(button, new(new(x, y))));
    }
}

namespace StardewModdingAPI.Events
{
    public record CursorPosition(System.Numerics.Vector2 ScreenPixels);
    public record ButtonPressedEventArgs(SButton Button, CursorPosition Cursor);
}

namespace StardewValley
{
    public static class Game1
    {
        public static object? activeClickableMenu;
        public static Farmer player = new();
        // Assets by name, or by "asset:key" for one string.
        public static Dictionary<string, object> content = new();
    }

    public class Farmer
    {
        public int Money;
        public List<string> specialItems = new();
    }

    public static class DataLoader
    {
        public static List<GameData.TriggerActionData> TriggerActions(Dictionary<string, object> content) => (List<GameData.TriggerActionData>)content["Data\\TriggerActions"];
    }

    public class NPC
    {
        public string Name = "";
        public string displayName = "";
        public object? Portrait;
        public Point TilePoint;
        public Stack<Dialogue> CurrentDialogue = new();
    }

    public record Dialogue(NPC? speaker, string translationKey, string dialogueText)
    {
        public Dialogue(NPC? speaker, string translationKey) : this(speaker, translationKey, (string)Game1.content[translationKey])
        {
        }
    }
}

namespace StardewValley.GameData
{
    public record TriggerActionData(string Id, Dictionary<string, string>? CustomFields);
}

namespace StardewValley.Triggers
{
    public static class TriggerActionManager
    {
        public static Dictionary<string, int> Raises = new();
        public static void RegisterTrigger(string name) => Raises[name] = 0;
        /// <summary>
        /// This only counts calls, unlike the game, which also runs the actions listed for the
        /// trigger; here a name that was never registered throws KeyNotFoundException.
        /// </summary>
        public static void Raise(string trigger) => Raises[trigger]++;
    }
}

namespace StardewValley.Menus
{
    public record ClickableComponent(Rectangle bounds)
    {
        public bool containsPoint(int x, int y) => bounds.Contains(x, y);
    }

    public record DialogueBox(Dialogue characterDialogue)
    {
        public List<string> dialogues = new() { characterDialogue.dialogueText.Split("$y")[0] };
        public string[] responses = characterDialogue.dialogueText.Split("$y").Skip(1).SelectMany(a => a.Trim().Split('_')).ToArray();
        /// <summary>
        /// The stub lays responses out in fixed 64-pixel rows starting at y 200, unlike the game,
        /// which places them from the box's position; the example's click at y 230 falls in the
        /// first row.
        /// </summary>
        public List<ClickableComponent>? responseCC => responses.Length > 0 ? responses.Select((_, i) => new ClickableComponent(new(0, 200 + 64 * i, 1280, 64))).ToList() : null;
    }
}

namespace StardewValley.Locations
{
    public class Beach
    {
        private NPC oldMariner;

        public Beach(NPC oldMariner) => this.oldMariner = oldMariner;

        // On his tile, opens the game's line, which no one speaks.
        public virtual bool checkAction(xTile.Dimensions.Location tileLocation)
        {
            if (oldMariner.TilePoint != new Point(tileLocation.X, tileLocation.Y))
            {
                return false;
            }
            Game1.activeClickableMenu = new Menus.DialogueBox(new Dialogue(null, "Strings\\Locations:Beach_Mariner"));
            return true;
        }
    }
}

namespace xTile.Dimensions
{
    public record struct Location(int X, int Y);
}
