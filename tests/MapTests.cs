/*
 * Checks the map screens: the camp picture chosen from the statuses of finished maps, map buttons
 * that are hidden, locked, unlocked or complete depending on level, prerequisite, status and
 * progress, and goal cards showing progress as a percentage clamped to 100. Most assertions follow
 * Make directly with no frame, so these scripts set their widgets when activated.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    [Fact]
    public void CampDisplayImageShowsTheLatestFinishedMap()
    {
        Sprite camp0 = new Sprite(), camp1 = new Sprite(), camp3 = new Sprite();
        // With map statuses of 2 and 2.4, the third camp sprite is expected.
        Save("map1011Status", 2);
        Save("map2072Status", 2.4f);
        Image image = Img();
        Text help = Txt();
        Animator animator = Obj().AddComponent<Animator>();
        var camp = Make<CampDisplayImage>(new
        {
            Camp0Sprite = camp0, Camp1Sprite = camp1, Camp3Sprite = camp3, CampImage = image, helpText = help,
            Camp1Desc = "tents", Camp3Desc = "walls", HelpTextAnimator = animator
        });
        Assert.Equal(camp3, image.sprite);
        // The help shows the description for the chosen camp and sets the animator's "Show" flag.
        camp.ShowHelpText();
        Assert.Equal("walls", help.text);
        Assert.True(animator.GetBool("Show"));
    }

    [Fact]
    public void CampDisplayImageBeforeTheFirstMapShowsTheFirstCampAndNoHelp()
    {
        Sprite camp0 = new Sprite();
        Image image = Img();
        Text help = Txt();
        Animator animator = Obj().AddComponent<Animator>();
        // With no map saved, the first camp is shown, and ShowHelpText sets neither the text nor
        // "Show".
        Make<CampDisplayImage>(new { Camp0Sprite = camp0, CampImage = image, helpText = help, Camp1Desc = "tents", HelpTextAnimator = animator }).ShowHelpText();
        Assert.Equal(camp0, image.sprite);
        Assert.Null(help.text);
        Assert.False(animator.GetBool("Show"));
    }

    /// <summary>
    /// Goal 1032 unlocks at level 2 and is shown from level 1. Map 1011 is the prerequisite, used
    /// only when preReq is true.
    /// </summary>
    static MapButton Button(bool preReq = false)
    {
        return Make<MapButton>(new
        {
            goalNumber = 1032, levelNeededToUnlock = 2, textGoalDesc = "goal", showOnLevel = 1, isTherePreReqToShow = preReq, goalPreReq = 1011, textUnlockDesc = "unlock",
            buttonLocked = Obj(), buttonUnlocked = Obj(), buttonComplete = Img().gameObject, unlockedPercentText = Txt(), completePercentText = Txt(), helpText = Txt()
        });
    }

    /// <summary>
    /// The three booleans are the active states of the locked, unlocked and complete objects, in
    /// that order.
    /// </summary>
    static bool[] States(MapButton button)
    {
        return new[] { Field<GameObject>(button, "buttonLocked").activeSelf, Field<GameObject>(button, "buttonUnlocked").activeSelf, Field<GameObject>(button, "buttonComplete").activeSelf };
    }

    [Fact]
    public void MapButtonShowsAnUnlockedGoalWithItsProgress()
    {
        // Level 3 passes the unlock level of 2, and status 1 shows the unlocked and complete
        // objects together.
        Save("levelUp_actualLevel", 3);
        Save("map1032Status", 1);
        Save("map1032Progress", 47.8f);
        MapButton button = Button();
        button.ShowHelpText();
        Assert.True(button.gameObject.activeSelf);
        Assert.Equal(new[] { false, true, true }, States(button));
        // A progress of 47.8 gives a fill of 0.47 and "47%", so the fraction is cut down to whole
        // percent, not rounded.
        Assert.Equal(0.47f, Field<GameObject>(button, "buttonComplete").GetComponent<Image>().fillAmount);
        Assert.Equal("47%", Field<Text>(button, "unlockedPercentText").text);
        Assert.Equal("goal", Field<Text>(button, "helpText").text);
        Save("map1032Progress", 60);
        button = Button();
        Assert.Equal(new[] { "60%", "60%" }, new[] { Field<Text>(button, "unlockedPercentText").text, Field<Text>(button, "completePercentText").text });
    }

    [Fact]
    public void MapButtonHidesOrLocksByLevelPrerequisiteAndStatus()
    {
        Save("levelUp_actualLevel", 3);
        // With no status saved, the button is locked and its help shows the unlock text.
        MapButton locked = Button();
        locked.ShowHelpText();
        Assert.Equal(new[] { true, false, false }, States(locked));
        Assert.Equal("unlock", Field<Text>(locked, "helpText").text);
        // The prerequisite button stays hidden until "map1011Status" is 2.
        Assert.False(Button(true).gameObject.activeSelf);
        Save("map1011Status", 2);
        Assert.True(Button(true).gameObject.activeSelf);

        // Status 2 hides the button itself.
        Save("map1032Status", 2);
        Assert.False(Button().gameObject.activeSelf);
        Save("map1032Status", 1);
        // Level 1 is below the unlock level but meets showOnLevel, so the button is shown locked.
        // At level 0 it is hidden.
        Save("levelUp_actualLevel", 1);
        Assert.Equal(new[] { true, false, false }, States(Button()));
        Save("levelUp_actualLevel", 0);
        Assert.False(Button().gameObject.activeSelf);
    }

    [Fact]
    public void MapGoalCardsShowsTheProgressClamped()
    {
        // A progress of 130 is clamped to a full fill and "100%".
        Save("map2072Progress", 130);
        GameObject complete = Img().gameObject;
        Text unlocked = Txt(), done = Txt();
        Make<MapGoalCards>(new { goalNumber = 2072, Complete = complete, unlockedPercentText = unlocked, completePercentText = done });
        Assert.Equal(1f, complete.GetComponent<Image>().fillAmount);
        Assert.Equal("100%", unlocked.text);
        Assert.Equal("100%", done.text);
        Save("map2072Progress", 60);
        Make<MapGoalCards>(new { goalNumber = 2072, Complete = complete, unlockedPercentText = unlocked, completePercentText = done });
        Assert.Equal(new[] { "60%", "60%" }, new[] { unlocked.text, done.text });
    }
}
