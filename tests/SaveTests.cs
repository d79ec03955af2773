/*
 * Checks the save layer and small helper scripts: SecurePlayerPrefs reading a value back in
 * another type, valueManager loading and saving values, the player name worked out when read,
 * achievements, obsolete addValue, analytics read a frame late, enabling by a limit, totals from
 * history, scene loading, hiding on standalone platforms, timed deactivation and tutorial text.
 * Each test starts from the empty save and scene that GameTest provides.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using V = valueDefinitions.values;

public class SaveTests : GameTest
{
    [Fact]
    public void SecurePlayerPrefsReadsAValueBackInAnotherType()
    {
        // A value written as an int reads back as a float, and the reverse also holds. Unset keys
        // read as 0 and "".
        SecurePlayerPrefs.SetInt("Survivor3Status", 7);
        Save("dailySurvivor", 4);
        Assert.Equal(7f, Saved("Survivor3Status"));
        Assert.Equal(4, SecurePlayerPrefs.GetInt("dailySurvivor"));
        Assert.Equal(0, SecurePlayerPrefs.GetInt("neverSet"));
        Assert.Equal("", SecurePlayerPrefs.GetString("neverSet"));
    }

    [Fact]
    public void ValueManagerSavesUnderTheValuesNameAndSetsItsValueScript()
    {
        // ValueScript takes its starting value from the save.
        Save("coins", 3);
        Values(V.coins);
        ValueScript coins = valueManager.instance.getFirstFittingValue(V.coins);
        Assert.Equal(3, coins.value);
        Assert.Null(valueManager.instance.getFirstFittingValue(V.days));

        valueManager.instance.setValue(V.coins, 8);
        // setValue updates the ValueScript and the save, and it still saves "days" even though no
        // script exists for it.
        valueManager.instance.setValue(V.days, 2);
        Assert.Equal(8, coins.value);
        Assert.Equal(8, Saved("coins"));
        Assert.Equal(2, Saved("days"));
    }

    [Fact]
    public void CountryNameGeneratorWorksTheNameOutWhenRead()
    {
        Players();
        Values();
        var names = GameObject.Find("Values").GetComponent<CountryNameGenerator>();
        Save("name", 1);
        Save("surname", 2);
        // The name is rebuilt on every read, so changing "name" to 3 changes the result with no
        // new object.
        Assert.Equal("N1 Sur2", names.fullPlayerName);
        Save("name", 3);
        Assert.Equal("N3 Sur2", names.fullPlayerName);
    }

    [Fact]
    public void AddAchievementMarksAndCountsOnlyWithAnAchievementsScript()
    {
        var achievement = Make<addAchievement>(new { achievement = AchievementsScript.achievementTyp.zombieKiller });
        // Without an AchievementsScript in the scene, these calls write nothing.
        achievement.add_Achievement();
        achievement.set_AchievementCounter(3);
        Assert.Equal("", SecurePlayerPrefs.GetString("achievement_zombieKiller"));

        Make<AchievementsScript>();
        achievement.add_Achievement();
        achievement.set_AchievementCounter(7);
        // Once the script exists, the achievement is marked 1 and the counter stores the given 7.
        Assert.Equal(1, Saved("achievement_zombieKiller"));
        Assert.Equal(7, Saved("achievement_zombieKiller_counter"));
    }

    [Fact]
    public void AddValueAppliesEachChangeAndLogsTheWarning()
    {
        Values(V.coins);
        var add = Make<addValue>(new { valuesToChange = new[] {
            new EventScript.resultModifier { modifier = V.coins, valueSet = 5 },
            new EventScript.resultModifier { modifier = V.days, valueSet = 2 } } });
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // The console is captured to read the obsolete warning. The finally block restores it even
        // if addValues throws, so later tests don't write into this writer.
        Console.SetOut(output);
        try
        {
            add.addValues();
        }
        finally
        {
            Console.SetOut(console);
        }
        // Both changes are applied: coins through its ValueScript and the save, and days to the
        // save only.
        Assert.Equal(5, valueManager.instance.getFirstFittingValue(V.coins).value);
        Assert.Equal(5, Saved("coins"));
        Assert.Equal(2, Saved("days"));
        Assert.Contains("(addValue):'addValues()' is obsolete", output.ToString());
    }

    [Fact]
    public void GetValuesForAnalyticsReadsTheSavedValuesOneFrameLater()
    {
        Save("name", 2.7f);
        Save("soldiers", 2.5f);
        Save("coins", 9.9f);
        Save("dailySurvivor", 3);
        var analytics = Make<getValuesForAnalytics>();
        Frames();
        // After one frame nothing has been read yet.
        Assert.Equal(0, analytics.varName);
        Frames();
        // Values are truncated to ints: 2.7 becomes 2, 2.5 becomes 2 and 9.9 becomes 9.
        Assert.Equal(2, analytics.varName);
        Assert.Equal(2, analytics.varSoldiers);
        Assert.Equal(9, analytics.varCoins);
        Assert.Equal(3, analytics.varDailySurvivor);
    }

    [Fact]
    public void ValueDependentEnableFollowsTheValueAgainstTheLimit()
    {
        Values(V.coins);
        ValueScript coins = valueManager.instance.getFirstFittingValue(V.coins);
        GameObject target = Obj(false);
        Make<valueDependentEnable>(new { value = coins, go = target, limitToEnable = 0.5f });
        // The limit is inclusive: 0.5 enables the target, and 0.4 disables it.
        coins.value = 0.5f;
        Frames();
        Assert.True(target.activeSelf);
        coins.value = 0.4f;
        Frames();
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void HistoryStatsAddsTheCurrentRunToThePastOnes()
    {
        Save("days", 10);
        Save("gamesPlayed", 2);
        Save("zombieKills", 3);
        Save("zombieKillsTotal", 4);
        Save("survivorKills", 1);
        Save("survivorKillsTotal", 2);
        var stats = Make<HistoryStats>(new { textDays = Txt(), textLeaders = Txt(), textZombies = Txt(), textSurvivors = Txt() });
        Assert.Equal("10", Field<Text>(stats, "textDays").text);
        // Leaders shows gamesPlayed + 1 = 3. The kill counts add the current run to the total: 3 +
        // 4 = 7 zombies and 1 + 2 = 3 survivors.
        Assert.Equal("3", Field<Text>(stats, "textLeaders").text);
        Assert.Equal("7", Field<Text>(stats, "textZombies").text);
        Assert.Equal("3", Field<Text>(stats, "textSurvivors").text);
    }

    [Fact]
    public void GoToSceneLoadsTheNamedScene()
    {
        var go = Make<GoToScene>(new { sceneName = "Map" });
        go.LoadScene();
        Assert.Equal("Map", SceneManager.GetActiveScene().name);
        // Loading unloads the current scene's objects, including this GoToScene, so it now
        // compares equal to null.
        Assert.True(go == null);
    }

    [Fact]
    public void HideIfStandaloneHidesItsObjectOnStart()
    {
        GameObject shown = Obj();
        Make<HideIfStandalone>(new { objectToShow = shown });
        Frames();
        Assert.False(shown.activeSelf);

        RuntimePlatform host = Application.platform;
        // On Android the object stays shown. The host platform is restored afterwards so later
        // tests are not affected.
        Application.platform = RuntimePlatform.Android;
        GameObject onMobile = Obj();
        Make<HideIfStandalone>(new { objectToShow = onMobile });
        Frames();
        Application.platform = host;
        Assert.True(onMobile.activeSelf);
    }

    [Fact]
    public void DeActivateAfterXSecondsShowsThenHidesTheTarget()
    {
        GameObject target = Obj(false);
        Make<DeActivateAfterXSeconds>(new { deactivateThis = target, afterXSeconds = 1f });
        // The target is shown as soon as the script activates.
        Assert.True(target.activeSelf);
        Frames(1, 0.5f);
        Assert.True(target.activeSelf);
        // The frames of 0.5 s and 0.6 s add up to 1.1 s, past the 1 s limit, so the target is
        // hidden.
        Frames(1, 0.6f);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void ChooseLeaderTextShowsTheFirstTimeTextOnlyAtTutorialStepZero()
    {
        var texts = new { firstTimeSubText = "first", allOtherSubText = "other" };
        Text first = Txt();
        // The first card reads an unset "tutorialSteps" (0). The second reads 3 and shows the
        // other text.
        Make<ChooseLeaderText>(texts, new { subTextUI = first });
        Save("tutorialSteps", 3);
        Text other = Txt();
        Make<ChooseLeaderText>(texts, new { subTextUI = other });
        Assert.Equal("first", first.text);
        Assert.Equal("other", other.text);
    }
}
