/*
 * Checks that the event-card scripts fill their four text widgets (title, question, left and right
 * answer) from string pools, replacing bracketed placeholders with survivor names, pronouns and
 * faction phrases taken from the save. Each test sets up survivors and save entries, makes the
 * card with its fields set before activation, then runs one frame so the card writes its texts
 * before the assertions. Because Survivors(n) names its assets S0 to S(n-1), a saved index such as
 * "name" = 1 comes out as "S1".
 */
using UnityEngine.UI;
using Xunit;

public class CardTests : GameTest
{
    /// <summary>
    /// Each card needs its own set of Text widgets, because two cards sharing one set would
    /// overwrite each other's texts.
    /// </summary>
    static object CardTexts()
    {
        return new { eventTitleText = Txt(), eventQuestionText = Txt(), eventAnswerLeftText = Txt(), eventAnswerRightText = Txt() };
    }

    /// <summary>
    /// These are faction phrases under the field names the cards look up. "playerEndFaction" 1
    /// gives "the soldiers" and 2 gives "the followers".
    /// </summary>
    static readonly object factions = new { faction1Soliders = "the soldiers", faction2Followers = "the followers", faction7Spouse = "your spouse" };

    [Fact]
    public void PlayerEndEventsFillsTheEndCard()
    {
        Survivors(2);
        // With two survivors, a saved "name" of 1 picks S1.
        Save("name", 1);
        Save("playerEndFaction", 1);
        var end = Make<PlayerEndEvents>(CardTexts(), factions, new
        {
            Title = new[] { "[NAME] and [FACTION]" }, Questions = new[] { "[FACTION] turned on [NAME]" }, AnswersLeft = new[] { "Run" }, AnswersRight = new[] { "Fight [FACTION]" }
        });
        // The texts are still empty until this frame lets the card run its own setup.
        Frames();
        // Every pool holds a single entry, so the chosen string is certain: "[NAME] and [FACTION]"
        // becomes "S1 and the soldiers".
        Assert.Equal("S1 and the soldiers", end.eventTitleText.text);
        Assert.Equal("the soldiers turned on S1", end.eventQuestionText.text);
        Assert.Equal("Run", end.eventAnswerLeftText.text);
        Assert.Equal("Fight the soldiers", end.eventAnswerRightText.text);
    }

    [Fact]
    public void PlayerEndLiveOrDieTakesTheDeathOrTheLifePools()
    {
        Survivors(2);
        Save("name", 1);
        Save("playerEndFaction", 2);
        var pools = new
        {
            TitleEndDeath = new[] { "[NAME] died" }, QuestionEndDeath = new[] { "by [FACTION]" }, AnswersLeftDeath = new[] { "DL" }, AnswersRightDeath = new[] { "DR" },
            TitleEndLife = new[] { "[NAME] lived" }, QuestionEndLife = new[] { "with [FACTION]" }, AnswersLeftLife = new[] { "LL" }, AnswersRightLife = new[] { "LR" }
        };
        // No endType is set here, and the expected texts come from the death pools.
        var death = Make<PlayerEndLiveOrDie>(CardTexts(), factions, pools);
        Frames();
        // The save changes between cards. The death card keeps "the followers" and the life card
        // gets "the soldiers", so each card reads the faction during its own frame.
        Save("playerEndFaction", 1);
        var life = Make<PlayerEndLiveOrDie>(CardTexts(), factions, pools, new { endType = PlayerEndLiveOrDie.EndType.Life });
        Frames();
        // No faction field matches 9, and the expected question falls back to "your spouse".
        Save("playerEndFaction", 9);
        var fallback = Make<PlayerEndLiveOrDie>(CardTexts(), factions, pools);
        Frames();
        Assert.Equal(new[] { "S1 died", "by the followers", "DL", "DR" }, Shown(death));
        Assert.Equal(new[] { "S1 lived", "with the soldiers", "LL", "LR" }, Shown(life));
        Assert.Equal("by your spouse", fallback.eventQuestionText.text);
    }

    static string[] Shown(PlayerEndLiveOrDie card)
    {
        return new[] { card.eventTitleText.text, card.eventQuestionText.text, card.eventAnswerLeftText.text, card.eventAnswerRightText.text };
    }

    [Fact]
    public void RandomEventAnswersReplacesEveryNameAndPronounByItsFlags()
    {
        // "[NAME]" resolves to the daily survivor S1, not to the "name" entry. S1 is the only
        // female survivor, so the pronoun pair becomes she/her.
        StorySave();
        const string text = "[NAME] [BFFNAME] [LOVERNAME] [SPOUSENAME] [CHOICE1NAME] [CHOICE2NAME] [BANISHNAME] [HE/SHE] [HIS/HER]";
        var card = Make<RandomEventAnswers>(CardTexts(), new
        {
            replaceNameAndGender = true, replaceStoryChoiceNames = true, replaceRelationshipNames = true, replaceChosenBanishedName = true,
            Title = new[] { text }, Questions = new[] { text }, AnswersLeft = new[] { text }, AnswersRight = new[] { "[HE/SHE] [HIS/HER]" }
        });
        Frames();
        // Traced through StorySave, the tokens become daily S1, best friend S2, lover S3, spouse
        // S4, then slots 0, 1 and 2 holding S5, S6 and S7.
        const string replaced = "S1 S2 S3 S4 S5 S6 S7 she her";
        Assert.Equal(replaced, card.eventTitleText.text);
        Assert.Equal(replaced, card.eventQuestionText.text);
        Assert.Equal(replaced, card.eventAnswerLeftText.text);
        Assert.Equal("she her", card.eventAnswerRightText.text);
    }

    [Fact]
    public void RandomEventAnswersWithItsFlagsOffOrEmptyPools()
    {
        // Nothing else is saved, so every index reads as 0 and the male survivor S0 fills
        // "[NAME]".
        Survivors(2);
        var pools = new { Title = new string[0], Questions = new[] { "[NAME] [BFFNAME]" }, AnswersLeft = new[] { "[NAME] [HE/SHE] [HIS/HER]" }, AnswersRight = new[] { "[CHOICE1NAME]" } };
        // Only replaceStoryChoiceNames is set here, yet the expected texts keep every placeholder,
        // including "[CHOICE1NAME]".
        var off = Make<RandomEventAnswers>(CardTexts(), pools, new { replaceStoryChoiceNames = true });
        var nameOnly = Make<RandomEventAnswers>(CardTexts(), pools, new { replaceNameAndGender = true });
        // This is set after activation but before the frame, so "kept" surviving proves an empty
        // title pool leaves the widget untouched.
        off.eventTitleText.text = "kept";
        Frames();
        Assert.Equal("kept", off.eventTitleText.text);
        Assert.Equal("[NAME] [BFFNAME]", off.eventQuestionText.text);
        Assert.Equal("[CHOICE1NAME]", off.eventAnswerRightText.text);
        // With only replaceNameAndGender on, "[NAME]" and the pronouns are replaced while
        // "[BFFNAME]" stays.
        Assert.Equal("S0 [BFFNAME]", nameOnly.eventQuestionText.text);
        Assert.Equal("S0 he his", nameOnly.eventAnswerLeftText.text);
    }

    /// <summary>
    /// The title is preset to "kept" so a test can see whether the card overwrites it.
    /// </summary>
    static ReplaceSurvivorEventText EventText(ReplaceSurvivorEventText.EventType type)
    {
        Text title = Txt();
        title.text = "kept";
        return Make<ReplaceSurvivorEventText>(new { eventTitleText = title, eventQuestionText = Txt(), eventType = type });
    }

    [Fact]
    public void ReplaceSurvivorEventTextFillsAStoryCard()
    {
        // Only survivor 2 gets story lines, and "dailySurvivor" 2 selects it.
        DailySurvivorData[] data = Survivors(3);
        data[2].txtStory1 = "T1";
        data[2].txtStory2 = "T2";
        data[2].txtStory3 = "T3";
        data[2].txtStory4 = "T4";
        data[2].txtStory5 = "T5";
        Save("dailySurvivor", 2);
        var card = EventText(ReplaceSurvivorEventText.EventType.Story);
        Frames();
        Assert.Equal("Chat with S2", card.eventTitleText.text);
        // The question is one of the five story lines, picked at random, so the test accepts any
        // of them.
        Assert.Contains(card.eventQuestionText.text, new[] { "T1", "T2", "T3", "T4", "T5" });
    }

    [Fact]
    public void ReplaceSurvivorEventTextKeepsTheTitleAndPicksThePronoun()
    {
        // Survivors(2, 1) makes S1 female and S0 male, which fixes the pronoun in each expected
        // sentence.
        Survivors(2, 1);
        Save("dailySurvivor", 1);
        var she = EventText(ReplaceSurvivorEventText.EventType.NewBFFRejected);
        var success = EventText(ReplaceSurvivorEventText.EventType.NewSpouseSuccess);
        // Both cards read "dailySurvivor" 1 in this frame, before the save switches to 0 for the
        // third card.
        Frames();
        Save("dailySurvivor", 0);
        var he = EventText(ReplaceSurvivorEventText.EventType.NewBFFRejected);
        Frames();
        Assert.Equal("S1 tells you she doesn't want to be your best friend. (TIP: Improve your CHARISMA)", she.eventQuestionText.text);
        Assert.Equal("S0 tells you he doesn't want to be your best friend. (TIP: Improve your CHARISMA)", he.eventQuestionText.text);
        Assert.Equal("S1 accepts your proposal and is now your spouse.", success.eventQuestionText.text);
        // The title is not overwritten for this event type.
        Assert.Equal("kept", she.eventTitleText.text);
    }
}
