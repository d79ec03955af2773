/*
 * Checks the leader and survivor screens: rolling a random or premium leader and saving it,
 * logging text with names, showing a survivor card and making that survivor the leader, and
 * listing past leaders, level-up rewards and all survivors grouped by status. Setup combines
 * Players (names N0..N69, surnames Sur0..Sur69), Survivors (S0.., professions P0..), value objects
 * and saved slots. Results are read back from the save through Saved, and private widgets through
 * Field.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using V = valueDefinitions.values;

public class LeaderTests : GameTest
{
    /// <summary>
    /// Order matters. SavedStats takes the first six as stat keys, so index 0 is leadership and
    /// index 5 is health, and the surname checks divide by 3 against these indices. All nine are
    /// passed as the values the card changes.
    /// </summary>
    static readonly V[] leaderValues = { V.leadership, V.smarts, V.charisma, V.luck, V.appeal, V.health, V.name, V.surname, V.gender };

    static int[] SavedStats()
    {
        // Each stat key is read back as an int in leaderValues order, not sorted.
        return leaderValues.Take(6).Select(v => (int)Saved(v.ToString())).ToArray();
    }

    /// <summary>
    /// This builds player names and value objects and makes the card with the stat UI and the
    /// shared widgets. Only the first extra field object is used, and an empty one is used when
    /// none is given. One frame then lets the card roll.
    /// </summary>
    static T RollLeader<T>(params object[] fields) where T : Component
    {
        PlayerData players = Players();
        Values();
        T card = Make<T>(Build.StatUI(), new { playerDataGameObject = players.gameObject, textPlayerFullName = Txt(), playerPortrait = Img(), newPlayerGameObject = Obj(), valuesToChange = Build.Modifiers(leaderValues) }, fields.FirstOrDefault() ?? new { });
        Frames();
        return card;
    }

    [Fact]
    public void GenRandomPlayerRollsALeaderAndSaveCharacterSavesIt()
    {
        var card = RollLeader<GenRandomPlayer>();
        // The stats are read only after SaveCharacter has written them to the save.
        card.SaveCharacter();
        int[] stats = SavedStats();
        // Sorting removes the dependence on which stat landed in which band. The expected bands
        // are three stats at 30–44, two at 50–64 and one at 70–84.
        int[] sorted = stats.OrderBy(s => s).ToArray();
        Assert.All(sorted.Take(3), s => Assert.InRange(s, 30, 44));
        Assert.All(sorted.Skip(3).Take(2), s => Assert.InRange(s, 50, 64));
        Assert.InRange(sorted[5], 70, 84);
        // The leadership text is checked against stats[0], the unsorted leadership value.
        Assert.Equal(stats[0].ToString(), Field<Text>(card, "textLeadership").text);

        int name = (int)Saved("name"), surname = (int)Saved("surname");
        Assert.InRange(name, 0, 19);
        // Name indices 5 to 12 are expected to be female. For example, name 7 expects gender 1 and
        // name 3 expects gender 0.
        Assert.Equal(name >= 5 && name <= 12 ? 1 : 0, Saved("gender"));
        Assert.Equal("N" + name + " Sur" + surname, Field<Text>(card, "textPlayerFullName").text);
        // The surname block follows the high stat, or else the first of the low stats.
        if (surname < 18)
            Assert.Equal(Array.IndexOf(stats, sorted[5]), surname / 3);
        else
            Assert.Equal(Array.FindIndex(stats, s => s < 45), (surname - 18) / 3);
    }

    [Fact]
    public void GenRandomPlayerShowsTheNewestUnlockedLeaderOnSlotOne()
    {
        // At level 2 with showNewPlayerUnlock set, slot 1 is expected to give the fixed leader 21,
        // female, with the new-player marker shown.
        Save("levelUp_actualLevel", 2);
        Save("showNewPlayerUnlock", 1);
        var card = RollLeader<GenRandomPlayer>(new { slotNumber = 1 });
        card.SaveCharacter();
        Assert.Equal(21, Saved("name"));
        Assert.Equal(1, Saved("gender"));
        Assert.True(Field<GameObject>(card, "newPlayerGameObject").activeSelf);
    }

    [Fact]
    public void GenRandomPremiumPlayerRollsAPremiumLeader()
    {
        Save("levelUp_actualLevel", 5);
        var card = RollLeader<GenRandomPremiumPlayer>();
        card.SaveCharacter();
        int[] stats = SavedStats();
        int[] sorted = stats.OrderBy(s => s).ToArray();
        // The premium bands are two stats at 45–59, two at 60–74 and two at 75–89.
        Assert.All(sorted.Take(2), s => Assert.InRange(s, 45, 59));
        Assert.All(sorted.Skip(2).Take(2), s => Assert.InRange(s, 60, 74));
        Assert.All(sorted.Skip(4), s => Assert.InRange(s, 75, 89));

        int name = (int)Saved("name"), surname = (int)Saved("surname");
        Assert.InRange(name, 50, 54);
        // Gender follows the parity of the name: 51 and 53 are female, and 50, 52 and 54 are male.
        Assert.Equal(name % 2, Saved("gender"));
        // The surname block points at a high stat. For example, surname 52 gives (52-49)/3 = 1,
        // which is smarts, and that stat must be 75–89.
        Assert.InRange(stats[(surname - 49) / 3], 75, 89);
        Assert.Equal("N" + name + " Sur" + surname, Field<Text>(card, "textPlayerFullName").text);
    }

    [Fact]
    public void AddGameLogReplacesTheNamesWhenOnAndLogsVerbatimWhenOff()
    {
        // The GameLogger is made first so both entries land in "gameLog_mainLog", each ending with
        // a newline.
        Make<GameLogger>();
        StorySave();
        const string text = "[NAME] [BFFNAME] [LOVERNAME] [SPOUSENAME] [CHOICE1NAME] [CHOICE2NAME] [BANISHNAME]";
        Make<AddGameLog>(new { addSurvivorNameLog = true }).addGameLogText(text);
        Make<AddGameLog>().addGameLogText(text);
        // The first logger has addSurvivorNameLog on and resolves the StorySave names. The second
        // logs the text unchanged, and the entries keep their call order.
        Assert.Equal("S1 S2 S3 S4 S5 S6 S7\n" + text + "\n", Log());
    }

    [Fact]
    public void AddGameLogGameStartLogsTheStartOfTheStory()
    {
        Values();
        Players();
        Survivors(3);
        Make<GameLogger>();
        Save("name", 1);
        Save("surname", 2);
        Make<AddGameLogGameStart>().addGameLogStartGameText();
        // "name" 1 picks survivor S1 with profession P1, while "surname" 2 picks Sur2 from the
        // player surnames.
        Assert.Equal("The story of S1 Sur2 P1.\n", Log());
    }

    /// <summary>
    /// Slot 0 holds survivor data 1. Slot 1 holds data 2 with surname 1, status 2 and stats of 70,
    /// 50 and 45. The MainMenuCard is made so a test can check it is gone after SaveCharacter.
    /// </summary>
    static DisplaySurvivorData SurvivorCard()
    {
        Players();
        Survivors(3);
        Values();
        new GameObject("MainMenuCard").AddComponent<EventScript>();
        Save("Survivor0", 1);
        Save("Survivor1", 2);
        Save("Survivor1Surname", 1);
        Save("Survivor1Status", 2);
        Save("Survivor1StatLeadership", 70);
        Save("Survivor1StatSmarts", 50);
        Save("Survivor1StatLuck", 45);
        return Make<DisplaySurvivorData>(Build.StatUI(), new
        {
            textSurvivorFullName = Txt(), imageSurvivorPortrait = Img(), newPlayerGameObject = Obj(false), textSurvivorProfession = Txt(), imageGender = Img(),
            sliderLeadershipFill = Img(), sliderSmartsFill = Img(), sliderCharismaFill = Img(), sliderLuckFill = Img(), sliderAppealFill = Img(), sliderHealthFill = Img(),
            SliderValueHigh = new Color(0, 1, 0), SliderValueMedium = new Color(1, 1, 0), SliderValueLow = new Color(1, 0, 0),
            valuesToChange = Build.Modifiers(leaderValues)
        });
    }

    [Fact]
    public void DisplaySurvivorDataShowsTheCardAndSaveCharacterMakesTheLeader()
    {
        // "gamesPlayed" 1 is what separates this test from the first-game case that follows.
        Save("gamesPlayed", 1);
        Save("days", 3);
        DisplaySurvivorData card = SurvivorCard();
        // The arguments (1, 2) match slot 1 and its saved data index 2.
        card.DisplaySurvivor(1, 2);
        Frames();
        Assert.Equal("S2 Sur1 P2", Field<Text>(card, "textSurvivorFullName").text);
        Assert.Equal("70", Field<Text>(card, "textLeadership").text);
        // A stat of 70 sets the slider to 0.7.
        Assert.Equal(0.7f, Field<Slider>(card, "sliderLeadership").value);
        // The fill colours expected are green for 70, yellow for 50 and red for 45, so the colour
        // bands change between 50 and 70 and between 45 and 50.
        Assert.Equal(new Color(0, 1, 0), Field<Image>(card, "sliderLeadershipFill").color);
        Assert.Equal(new Color(1, 1, 0), Field<Image>(card, "sliderSmartsFill").color);
        Assert.Equal(new Color(1, 0, 0), Field<Image>(card, "sliderLuckFill").color);
        Assert.True(Field<GameObject>(card, "newPlayerGameObject").activeSelf);
        // Just showing the card moves the slot from status 2 to 3.
        Assert.Equal(3, Saved("Survivor1Status"));
        // Showing writes no leader stats, and an unset key reads as an empty string.
        Assert.Equal("", SecurePlayerPrefs.GetString("leadership"));

        // SaveCharacter copies the slot into the leader keys, sets the slot to status 5, records
        // slot 1 as active and destroys MainMenuCard.
        card.SaveCharacter();
        Assert.Equal(70, Saved("leadership"));
        Assert.Equal(2, Saved("name"));
        Assert.Equal(1, Saved("surname"));
        Assert.Equal(5, Saved("Survivor1Status"));
        Assert.Equal(1, Saved("activeSurvivor"));
        Assert.Null(GameObject.Find("MainMenuCard"));
    }

    [Fact]
    public void DisplaySurvivorDataMakesSlotZeroTheLeaderOnTheFirstGame()
    {
        // "gamesPlayed" is unset here, so this is the first game.
        DisplaySurvivorData card = SurvivorCard();
        card.DisplaySurvivor(1, 2);
        Frames();
        Assert.False(Field<GameObject>(card, "newPlayerGameObject").activeSelf);
        Assert.Equal("", SecurePlayerPrefs.GetString("name"));
        // On the first game, showing slot 0 (data 1) saves it as the leader at once, with no
        // SaveCharacter call.
        card.DisplaySurvivor(0, 1);
        Frames();
        Assert.Equal(1, Saved("name"));
        Assert.Equal("0", SecurePlayerPrefs.GetString("activeSurvivor"));
    }

    [Fact]
    public void DynamicPlayerScrollScriptListsThePastLeaders()
    {
        PlayerData players = Players();
        Survivors(3);
        GameObject prefab = new GameObject("Item");
        Build.Add<HistoryPlayerInfo>(prefab, new
        {
            playerNameText = Txt(prefab), playerDiedText = Txt(prefab), playerRuledText = Txt(prefab), playerLogText = Txt(prefab), playerNumberText = Txt(prefab),
            playerEndText = Txt(prefab), playerPortrait = Img(prefab), playerEndImage = Img(prefab), day0 = Obj(false, prefab),
            scrollBar = Obj(true, prefab), scrollButton = Obj(false, prefab),
            playerEndStrings = new[] { "Bitten", "Retired" }, playerEndSprites = new[] { new Sprite(), new Sprite() }, playerEndColors = new[] { new Color(1, 0, 0), new Color(0, 1, 0) }
        });
        // Player 0 has full history, while player 1 has only a name, so its other keys read as 0.
        // That gives "S2 Sur0 P2" below.
        Save("numSavedPlayers", 2);
        Save("Player0Name", 1);
        Save("Player0Surname", 2);
        Save("Player0DayDied", 12);
        Save("Player0DaysLeader", 5);
        Save("Player0EndType", 1);
        SecurePlayerPrefs.SetString("Player0Log", "Held the camp.");
        Save("Player1Name", 2);
        GameObject content = Obj();
        var scroll = Obj().AddComponent<ScrollRect>();
        Make<DynamicPlayerScrollScript>(new { playerDataGameObject = players.gameObject, scrollView = scroll, scrollContent = content, scrollItemPrefab = prefab });
        // Four frames run before the list is read.
        Frames(4);

        var items = Children<HistoryPlayerInfo>(content);
        Assert.Equal(2, items.Count);
        HistoryPlayerInfo first = items[0];
        Assert.Equal("S1 Sur2 P1", first.playerNameText.text);
        Assert.Equal("DAY 12", first.playerDiedText.text);
        Assert.Equal("5 Days as Leader", first.playerRuledText.text);
        Assert.Equal("Held the camp.", first.playerLogText.text);
        // End type 1 selects the second entry of each end array: "Retired", green and the second
        // sprite.
        Assert.Equal("Retired", first.playerEndText.text);
        Assert.Equal(new Color(0, 1, 0), first.playerEndImage.color);
        Assert.Equal(first.playerEndSprites[1], first.playerEndImage.sprite);
        // Numbering starts at #1 for saved player 0.
        Assert.Equal("#1", first.playerNumberText.text);
        Assert.Equal("#2", items[1].playerNumberText.text);
        Assert.Equal("S2 Sur0 P2", items[1].playerNameText.text);
        Assert.True(first.scrollButton.activeSelf);
        // The scroll view ends at the top, position 1.
        Assert.Equal(1, scroll.verticalNormalizedPosition);
    }

    [Fact]
    public void LevelUpRewardsShowsTheRewardFiresTheEventAndShowsTheNextSurvivors()
    {
        PlayerData players = Players();
        Survivors(3, 2);
        // The slots get surnames 0 to 4, and the unlocked count is then cut back from 5 to 3.
        Slots((0, 3), (0, 3), (0, 3), (1, 2), (2, 2));
        Save("totalSurvivorsUnlocked", 3);
        Save("levelUp_actualLevel", 5);
        int collected = 0;
        var events = new LevelUpRewards.C_LevelUpEvents { OnCollectReward = new LevelUpRewards.mEvent() };
        events.OnCollectReward.AddListener(() => collected++);
        var female = new Sprite();
        var rewards = Make<LevelUpRewards>(new
        {
            levelNumberUI = Txt(), levelRewardUI = Txt(), playerDataGameObject = players.gameObject, spriteGenderMale = new Sprite(), spriteGenderFemale = female,
            newSurvivor1NameText = Txt(), newSurvivor1Image = Img(), newSurvivor1GenderImage = Img(),
            newSurvivor2NameText = Txt(), newSurvivor2Image = Img(), newSurvivor2GenderImage = Img(), events
        });
        // These values are set on activation, without a frame: "levelUp_actualLevel" 5 shows "5",
        // and the reward reads "280".
        Assert.Equal("5", rewards.levelNumberUI.text);
        Assert.Equal("280", rewards.levelRewardUI.text);
        Assert.Equal(1, collected);
        // The next survivors come from slot 3 (data 1, surname 3) and slot 4 (data 2, surname 4).
        // Only S2 is female.
        Assert.Equal("S1 Sur3 P1", Field<Text>(rewards, "newSurvivor1NameText").text);
        Assert.Equal("S2 Sur4 P2", Field<Text>(rewards, "newSurvivor2NameText").text);
        Assert.Equal(female, Field<Image>(rewards, "newSurvivor2GenderImage").sprite);
        Assert.NotEqual(female, Field<Image>(rewards, "newSurvivor1GenderImage").sprite);
    }

    /// <summary>
    /// The border and background are given Image components so the banish colour can be read from
    /// them.
    /// </summary>
    static DisplaySurvivorPortrait Item()
    {
        GameObject item = new GameObject("Item");
        return Build.Add<DisplaySurvivorPortrait>(item, new
        {
            textSurvivorFullName = Txt(item), imageSurvivorPortrait = Img(item), imageGender = Img(item), spriteGenderFemale = new Sprite(),
            borderGameObject = Img(item).gameObject, backgroundGameObject = Img(item).gameObject,
            colorDead = new Color(0.5f, 0.5f, 0.5f), colorBanish = new Color(0, 0, 1),
            deadGameObject = Obj(true, item), deadIconGameObject = Obj(false, item), zombieIconGameObject = Obj(false, item), banishIconGameObject = Obj(false, item),
            currentPlayerGameObject = Obj(false, item), currentBestFriendGameObject = Obj(false, item), currentLoverGameObject = Obj(false, item), currentSpouseGameObject = Obj(false, item)
        });
    }

    [Fact]
    public void DisplayAllSurvivorsListsEachGroupWithItsMarkers()
    {
        PlayerData players = Players();
        Survivors(6, 3);
        // The slots hold data 1 to 5 with statuses 5, 3, 7, 10 and 6, and surnames 0 to 4.
        // Survivor S3, in slot 2, is female.
        Slots((1, 5), (2, 3), (3, 7), (4, 10), (5, 6));
        // The relationships are keyed by data index: the best friend is S2 and the lover is S1.
        Save("hasBestFriend", 2);
        Save("hasLover", 1);
        GameObject alive = Obj(), banish = Obj(), zombie = Obj(), dead = Obj(), headerBanish = Obj(), headerZombie = Obj(), headerDead = Obj();
        var scroll = Obj().AddComponent<ScrollRect>();
        var list = Make<DisplayAllSurvivors>(new
        {
            playerDataGameObject = players.gameObject, scrollView = scroll, scrollContent = Obj(), scrollItemPrefab = Item().gameObject, autoScrollToTheBottom = true,
            scrollContentAlive = alive, scrollContentBanish = banish, scrollContentZombie = zombie, scrollContentDead = dead, headerBanish, headerZombie, headerDead
        });
        Frames();

        var living = Children<DisplaySurvivorPortrait>(alive);
        // Only statuses 5 and 3 land in the alive group, in slot order.
        Assert.Equal(new[] { "S1 Sur0 P1", "S2 Sur1 P2" }, living.Select(i => i.textSurvivorFullName.text));
        // Status 5 marks S1 as the current player.
        Assert.Equal(new[] { true, false }, living.Select(i => i.currentPlayerGameObject.activeSelf));
        Assert.Equal(new[] { false, true }, living.Select(i => i.currentBestFriendGameObject.activeSelf));
        Assert.Equal(new[] { true, false }, living.Select(i => i.currentLoverGameObject.activeSelf));
        Assert.False(living[0].currentSpouseGameObject.activeSelf);

        DisplaySurvivorPortrait banished = Assert.Single(Children<DisplaySurvivorPortrait>(banish));
        Assert.True(banished.banishIconGameObject.activeSelf);
        // Status 7 puts S3 in the banished group, with the blue banish border and the female
        // gender sprite.
        Assert.Equal(new Color(0, 0, 1), banished.borderGameObject.GetComponent<Image>().color);
        Assert.Equal(banished.spriteGenderFemale, banished.imageGender.sprite);
        DisplaySurvivorPortrait deadOne = Assert.Single(Children<DisplaySurvivorPortrait>(dead));
        Assert.True(deadOne.deadIconGameObject.activeSelf);
        Assert.Empty(Children<DisplaySurvivorPortrait>(zombie));
        Assert.True(headerBanish.activeSelf);
        Assert.False(headerZombie.activeSelf);
        Assert.True(headerDead.activeSelf);
        // autoScrollToTheBottom is set, so the scroll ends at position 0.
        Assert.Equal(0, scroll.verticalNormalizedPosition);

        // Shown again, the list is built anew from the save.
        Save("Survivor1Status", 11);
        // Switching the object off and on rebuilds the list. Status 11 moves S2 to the zombie
        // group, and the zombie header appears.
        list.gameObject.SetActive(false);
        list.gameObject.SetActive(true);
        Frames();
        Assert.Single(Children<DisplaySurvivorPortrait>(alive));
        Assert.Single(Children<DisplaySurvivorPortrait>(zombie));
        Assert.True(headerZombie.activeSelf);
    }
}
