/*
 * Runs the example with console output captured, checking the printed dialogue box and whether the
 * pendant is given at a 5000 price.
 */
using Xunit;

// One class: the game's state is static.
public class ModEntryTests
{
    static string Run(string line, string money)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Example.Main(new[] { line, "5000", money });
        return output.ToString();
    }

    [Fact]
    public void TalkShowsTheLineInHisBoxUnderItsName() => Assert.StartsWith("Old Mariner: Ahoy there. ()", Run("Old Mariner : Ahoy there.", "6000"));

    [Fact]
    public void OfferAsksTheQuestionAndGivesThePendantAtThePrice()
    {
        const string offer = "Old Mariner: Ye want me pendant?$y Yes_No", trigger = "AlroRo.OldMarinerDialogue_MarinerPendantTrigger";
        Assert.Equal($"Old Mariner: Will ye buy me pendant? (Aye, Nay)\nspecial items: ; raised: [{trigger}, 0]\n", Run(offer, "4999"));
        // Raises is static, so the count of 1 here rests on the 4999 run above having raised
        // nothing.
        Assert.EndsWith($"460; raised: [{trigger}, 1]\n", Run(offer, "5000"));
    }
}
