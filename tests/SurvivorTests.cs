/*
 * Checks the survivor components against saved game state by seeding saved values, building a
 * component with chosen field values through Make, then calling its entry method or running Frames
 * and reading back the saved values or displayed text. The Slots tuples give each slot position
 * its survivor index (first item) and its status (second item). The expected values in the tests
 * depend on that mapping. Values registers the value definitions that a component writes, so it
 * must run before the component that writes them is made.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using V = valueDefinitions.values;

public class SurvivorTests : GameTest
{
    [Fact]
    public void AddBanishedSurvivorRejoinsTheChosenSlot()
    {
        // The chosen slot 2 should have its status set to 3; no other slot is checked.
        Save("chosenBanishedSurvivor", 2);
        Make<AddBanishedSurvivor>().RejoinBanishedSurvivorToGroup();
        Assert.Equal(3, Saved("Survivor2Status"));
    }

    [Fact]
    public void AddNewSurvivorUnlocksTheNextSlots()
    {
        Save("totalSurvivorsUnlocked", 4);
        // With 4 unlocked, the two new slots are 4 and 5, so the slots on either side (3 and 6)
        // must keep 0.
        Make<AddNewSurvivor>(new { NumberOfNewSurvivorsToAdd = 2 }).UnlockNewSurvivor();
        Assert.Equal(0, Saved("Survivor3Status"));
        Assert.Equal(2, Saved("Survivor4Status"));
        Assert.Equal(2, Saved("Survivor5Status"));
        Assert.Equal(0, Saved("Survivor6Status"));
    }

    static CheckForBanishedSurvivors BanishCheck()
    {
        // Registered first, so the check can write these values to the value manager as well as to
        // saved storage, as asserted at 43.
        Values(V.isBanishedAvailable, V.chosenBanishedSurvivor);
        return Make<CheckForBanishedSurvivors>(new { vs_type_isBanishedAvailable = V.isBanishedAvailable, vs_type_chosenBanishedSurvivor = V.chosenBanishedSurvivor });
    }

    [Fact]
    public void CheckForBanishedSurvivorsPicksABanishedUnlockedSlot()
    {
        // Statuses are 3,7,3,7,7 with 4 unlocked, so only slots 0–3 count; slots 1 and 3 hold 7,
        // while slot 4 also holds 7 but lies past the unlocked range.
        Slots((0, 3), (0, 7), (0, 3), (0, 7), (0, 7));
        Save("totalSurvivorsUnlocked", 4);
        BanishCheck().StartCheckForBanishedSurvivor();
        Assert.Equal(1, Saved("isBanishedAvailable"));
        Assert.Contains(Saved("chosenBanishedSurvivor"), new[] { 1f, 3f });
        Assert.Equal(Saved("chosenBanishedSurvivor"), valueManager.instance.getFirstFittingValue(V.chosenBanishedSurvivor).value);
    }

    [Fact]
    public void CheckForBanishedSurvivorsWithNoneClearsOnlyTheFlag()
    {
        // No slot holds status 7, so the flag drops to 0 while the earlier chosen slot is left as
        // it was.
        Slots((0, 3), (0, 10));
        Save("isBanishedAvailable", 1);
        Save("chosenBanishedSurvivor", 1);
        BanishCheck().StartCheckForBanishedSurvivor();
        Assert.Equal(0, Saved("isBanishedAvailable"));
        Assert.Equal(1, Saved("chosenBanishedSurvivor"));
    }

    [Fact]
    public void KilledBanishedSurvivorKillsTheSlotThatTheCheckChose()
    {
        // Slot 2 is the only one with status 7, so the check must choose it and the kill must
        // write 10 there, leaving slot 1 untouched.
        Slots((0, 3), (0, 3), (0, 7));
        BanishCheck().StartCheckForBanishedSurvivor();
        Make<KilledBanishedSurvivor>().KillBanishedSurvivor();
        Assert.Equal(10, Saved("Survivor2Status"));
        Assert.Equal(3, Saved("Survivor1Status"));
    }

    [Fact]
    public void KillStoryChoiceSurvivorKillsEachChoicesSlot()
    {
        Save("storyChoice1", 2);
        Save("storyChoice2", 4);
        var kill = Make<KillStoryChoiceSurvivor>();
        kill.KillStoryChoice1();
        Assert.Equal(10, Saved("Survivor2Status"));
        // Each kill method acts on its own choice only, so slot 4 stays 0 until KillStoryChoice2
        // runs.
        Assert.Equal(0, Saved("Survivor4Status"));
        kill.KillStoryChoice2();
        Assert.Equal(10, Saved("Survivor4Status"));
    }

    static SetStoryChoices StoryChoices(bool newest)
    {
        Values(V.storyChoice1, V.storyChoice2);
        var choices = Make<SetStoryChoices>(new { vs_type_storyChoice1 = V.storyChoice1, vs_type_storyChoice2 = V.storyChoice2, SetChoicesToNewestSurvivors = newest });
        // Runs frames after creation so that any start-up work is done before a test calls
        // CheckForStoryChoices directly.
        Frames();
        return choices;
    }

    [Fact]
    public void SetStoryChoicesPicksTheFirstFittingSlotsOnEveryCheck()
    {
        // Slot 0 has status 10 and is skipped, so the first two remaining slots, 1 and 2, become
        // the choices.
        Slots((0, 10), (0, 3), (0, 2), (0, 3));
        SetStoryChoices choices = StoryChoices(false);
        choices.CheckForStoryChoices();
        Assert.Equal(1, Saved("storyChoice1"));
        Assert.Equal(2, Saved("storyChoice2"));

        // Marking slot 1 with 10 shows each call re-reads the statuses: the choices move on to
        // slots 2 and 3.
        Save("Survivor1Status", 10);
        choices.CheckForStoryChoices();
        Assert.Equal(2, Saved("storyChoice1"));
        Assert.Equal(3, Saved("storyChoice2"));
    }

    [Fact]
    public void SetStoryChoicesNewestModeAndTheFewerThanTwoCase()
    {
        // Newest mode with 4 unlocked skips slot 2 (status 10) and takes the highest fitting
        // slots, 3 and 4.
        Slots((0, 3), (0, 3), (0, 10), (0, 2), (0, 3));
        Save("totalSurvivorsUnlocked", 4);
        SetStoryChoices choices = StoryChoices(true);
        choices.CheckForStoryChoices();
        Assert.Equal(3, Saved("storyChoice1"));
        Assert.Equal(4, Saved("storyChoice2"));

        // With only one unlocked survivor there can't be two choices, so both are reset to 0.
        Save("totalSurvivorsUnlocked", 1);
        choices.CheckForStoryChoices();
        Assert.Equal(0, Saved("storyChoice1"));
        Assert.Equal(0, Saved("storyChoice2"));
    }

    static void DailyScene()
    {
        DailySurvivorData[] data = Survivors(4);
        data[1].likesFemale = data[1].likesBFF = data[1].proSmarts = true;
        data[2].conSmuggler = true;
        // Slot 0 maps to survivor 1 (status 3), slot 1 to survivor 2 (status 2), slot 2 to
        // survivor 3 (status 10); survivor 2 is also the saved best friend.
        Slots((1, 3), (2, 2), (3, 10));
        Save("hasBestFriend", 2);
        Values(V.totalActiveSurvivors, V.dailySurvivor);
        Make<SetSurvivorForDailyEvents>(new { vs_type_totalActiveSurvivors = V.totalActiveSurvivors, vs_type_dailySurvivor = V.dailySurvivor });
    }

    [Fact]
    public void SetSurvivorForDailyEventsPicksAnActiveSurvivorButNoCompanion()
    {
        // On the default day the component picks during frames; only survivor 1 fits, and its
        // flags from DailyScene give the allowed event codes.
        DailyScene();
        Frames();
        Assert.Equal(1, Saved("totalActiveSurvivors"));
        Assert.Equal(1, Saved("dailySurvivor"));
        Assert.Contains(Saved("dailySurvivorEventType"), new[] { 111f, 202f });
    }

    [Fact]
    public void SetSurvivorForDailyEventsWaitsForItsCallAfterDayOne()
    {
        // From day 2 on, frames alone leave the daily survivor unset until StartSetDailySurvivor
        // is called.
        Save("days", 2);
        DailyScene();
        Frames();
        Assert.Equal("", SecurePlayerPrefs.GetString("dailySurvivor"));
        // The component made inside DailyScene isn't returned, so it is looked up in the scene.
        Object.FindObjectsOfType<SetSurvivorForDailyEvents>()[0].StartSetDailySurvivor();
        Assert.Equal(1, Saved("dailySurvivor"));

        // S3 has no flags, so no event code fits.
        Save("Survivor0", 3);
        Object.FindObjectsOfType<SetSurvivorForDailyEvents>()[0].StartSetDailySurvivor();
        Assert.Equal(3, Saved("dailySurvivor"));
        Assert.Equal(0, Saved("dailySurvivorEventType"));
    }

    [Fact]
    public void DisplayCharacterNameShowsEachCompanionOneBased()
    {
        // The saved relationship values are 1-based, so value 1 shows the name at index 0.
        var names = Make<SurvivorData>(new { survivorNames = new[] { "A", "B", "C" } });
        Save("hasBestFriend", 1);
        Save("hasLover", 2);
        Save("hasSpouse", 3);
        // Each relationship type gets a fresh text and component, and the name is read straight
        // after Make, with no frames run.
        string Shown(DisplayCharacterName.RelationshipTypeEnum type)
        {
            Text text = Txt();
            Make<DisplayCharacterName>(new { survivorDataGameObject = names.gameObject, survivorNameText = text, relationshipType = type });
            return text.text;
        }
        Assert.Equal("A", Shown(DisplayCharacterName.RelationshipTypeEnum.BestFriend));
        Assert.Equal("B", Shown(DisplayCharacterName.RelationshipTypeEnum.Lover));
        Assert.Equal("C", Shown(DisplayCharacterName.RelationshipTypeEnum.Spouse));
    }

    [Fact]
    public void DisplayDailySurvivorNameShowsTheDailySurvivor()
    {
        // Players supplies names that show as "N" plus the index, so the saved index 2 reads "N2".
        PlayerData players = Players();
        Save("dailySurvivor", 2);
        Text text = Txt();
        Make<DisplayDailySurvivorName>(new { playerDataGameObject = players.gameObject, dailySurvivorNameText = text });
        Assert.Equal("N2", text.text);
    }

    [Fact]
    public void DisplayPlayerNameShowsTheLeader()
    {
        PlayerData players = Players();
        Save("name", 4);
        Text text = Txt();
        Make<DisplayPlayerName>(new { playerDataGameObject = players.gameObject, playerNameText = text });
        Assert.Equal("N4", text.text);
    }

    /// <summary>
    /// NewSurvivorNumber counts from 1 past the unlocked slots; it defaults to 1.
    /// </summary>
    static SetSurvivorPortraitAndNames Portrait(SetSurvivorPortraitAndNames.RelationshipTypeEnum type, int newSurvivorNumber = 1)
    {
        return Make<SetSurvivorPortraitAndNames>(new { relationshipType = type, NewSurvivorNumber = newSurvivorNumber, survivorNameText = Txt(), survivorPortraitImage = Img(), survivorFullNameText = Txt() });
    }

    [Fact]
    public void SetSurvivorPortraitAndNamesShowsTheStoryChoice()
    {
        Players();
        DailySurvivorData[] data = Survivors(6);
        // Story choice 1 points at slot 1, which maps to survivor 5, so the name, portrait and
        // full name all come from survivor 5, and the surname comes from saved index 2.
        Slots((4, 3), (5, 3));
        Save("storyChoice1", 1);
        Save("surname", 2);
        SetSurvivorPortraitAndNames shown = Portrait(SetSurvivorPortraitAndNames.RelationshipTypeEnum.StoryChoice1);
        Frames();
        Assert.Equal("S5", shown.survivorNameText.text);
        Assert.Equal(data[5].SurvivorPortrait, shown.survivorPortraitImage.sprite);
        Assert.Equal("S5 Sur2 P5", shown.survivorFullNameText.text);
    }

    [Fact]
    public void SetSurvivorPortraitAndNamesReadsTheLeaderNewSurvivorAndBanished()
    {
        Players();
        Survivors(6);
        Slots((1, 3), (2, 7), (3, 2), (4, 2));
        Save("totalSurvivorsUnlocked", 2);
        Save("name", 5);
        Save("chosenBanishedSurvivor", 1);
        SetSurvivorPortraitAndNames player = Portrait(SetSurvivorPortraitAndNames.RelationshipTypeEnum.Player);
        // With 2 unlocked, new survivor 2 sits in slot 3, which maps to survivor 4.
        SetSurvivorPortraitAndNames second = Portrait(SetSurvivorPortraitAndNames.RelationshipTypeEnum.NewSurvivor, 2);
        // Banished choice 1 is slot 1, which maps to survivor 2.
        SetSurvivorPortraitAndNames banished = Portrait(SetSurvivorPortraitAndNames.RelationshipTypeEnum.BanishedSurvivor);
        Frames();
        Assert.Equal("S5", player.survivorNameText.text);
        Assert.Equal("S4", second.survivorNameText.text);
        Assert.Equal("S2", banished.survivorNameText.text);
    }
}
