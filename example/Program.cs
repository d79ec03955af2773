// The start: plays the engine's part and no more. It builds a small scene in code as a scene load
// does, makes a small save, runs frames through the stand-in's host loop, and prints what the
// game's own scripts worked out.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using V = valueDefinitions.values;

public static class Program
{
    /// <summary>
    /// Twenty names; the survivor assets are built from this array in the same order, so the saved
    /// dailySurvivor index also indexes it when it is printed.
    /// </summary>
    static readonly string[] names = { "Adam", "Ben", "Cole", "Dan", "Eli", "Fay", "Gina", "Hana", "Iris", "Jade",
        "Kate", "Lena", "Mia", "Ned", "Owen", "Paul", "Quinn", "Ray", "Sam", "Tom" };
    /// <summary>
    /// The slot surnames saved below are i * 3, so slots 0 to 3 save 0, 3, 6 and 9.
    /// </summary>
    static readonly string[] surnames = { "Stone", "Hale", "Reed", "Park", "Lowe", "Marsh", "Price", "Cross", "Wolfe",
        "Fox", "Lane", "Shaw", "Burke", "Hart", "Knox", "Frost", "Vance", "Rhodes", "Ash", "Blake", "Dunn", "Finch",
        "Gray", "Holt", "Ives", "Judd", "Kemp", "Lord", "Moss", "Nash", "Oak", "Pike", "Rowe", "Sykes", "Tate", "York" };
    /// <summary>
    /// Dealt out by i % 4, so Fay at index 5 gets "the Mechanic".
    /// </summary>
    static readonly string[] professions = { "the Medic", "the Mechanic", "the Farmer", "the Scout" };

    /// <summary>
    /// Writes the save before any object is activated, because each ValueScript reads its saved
    /// value in Awake, which runs when its object first becomes active.
    /// </summary>
    public static void Main()
    {
        // The save: four survivors in slots 0 to 3, each with its survivor data index and surname.
        int[] slotSurvivors = { 1, 6, 14, 17 };
        for (int i = 0; i < slotSurvivors.Length; i++)
        {
            SecurePlayerPrefs.SetInt("Survivor" + i, slotSurvivors[i]);
            SecurePlayerPrefs.SetInt("Survivor" + i + "Surname", i * 3);
            // Every slot gets status 3; SecurePlayerPrefs stores each of these ints as text, such
            // as "17".
            SecurePlayerPrefs.SetInt("Survivor" + i + "Status", 3);
        }
        SecurePlayerPrefs.SetInt("totalSurvivorsUnlocked", slotSurvivors.Length);

        // Build.Values adds one ValueScript per type; none of these keys is saved yet, so each
        // loads 0 when it awakes.
        V[] leaderValues = { V.leadership, V.smarts, V.charisma, V.luck, V.appeal, V.health, V.name, V.surname, V.gender };
        GameObject values = Build.Values(leaderValues);
        // Without these two, valueManager.getFirstFittingValue finds nothing for these types and
        // setValue only writes the save.
        Build.Add<ValueScript>(values, new { valueType = V.totalActiveSurvivors });
        Build.Add<ValueScript>(values, new { valueType = V.dailySurvivor });

        GameObject playerData = Build.Inactive("PlayerData");
        // One blank Sprite per name, so the portraits line up 20 for 20 with the names.
        Build.Add<PlayerData>(playerData, new { playerNames = names, playerSurnames = surnames, playerPortraits = Array.ConvertAll(names, n => new Sprite()) });

        // Typed as ScriptableObject[] because that is the type of the survivorData field that
        // receives it.
        var survivors = new ScriptableObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            DailySurvivorData survivor = ScriptableObject.CreateInstance<DailySurvivorData>();
            survivor.SurvivorName = names[i];
            survivor.SurvivorProfession = professions[i % professions.Length];
            // True for indices 5 to 12 inclusive, Fay to Mia, eight survivors.
            survivor.isFemale = i >= 5 && i <= 12;
            survivor.likesMale = survivor.isFemale;
            survivor.likesFemale = !survivor.isFemale;
            survivor.likesBFF = true;
            survivor.proSmarts = i % 2 == 0;
            // Multiples of 3 only: Adam, Dan, Gina, Jade and so on.
            survivor.conAddictDrink = i % 3 == 0;
            survivor.txtStory1 = names[i] + " talks about the farm they grew up on.";
            survivor.txtStory2 = names[i] + " shows you a photo of the family they lost.";
            survivor.txtStory3 = names[i] + " wonders whether the radio will ever come back.";
            survivor.txtStory4 = names[i] + " tells you how they survived the first night.";
            survivor.txtStory5 = names[i] + " asks you to teach them to fight.";
            survivors[i] = survivor;
        }
        GameObject survivorData = Build.Inactive("SurvivorData");
        Build.Add<SurvivorScriptableObjectData>(survivorData, new { survivorData = survivors });

        GameObject logger = Build.Inactive("GameLogger");
        Build.Add<GameLogger>(logger);

        GameObject leaderCard = Build.Inactive("LeaderCard");
        Text fullName = Build.Text();
        // Two field sets, the shared stat texts and sliders and the card's own fields; every
        // property must name a field of GenRandomPlayer, or GetField returns null and the
        // assignment throws.
        Build.Add<GenRandomPlayer>(leaderCard, Build.StatUI(), new
        {
            playerDataGameObject = playerData,
            textPlayerFullName = fullName,
            playerPortrait = new GameObject("Portrait").AddComponent<Image>(),
            newPlayerGameObject = new GameObject("New"),
            valuesToChange = Build.Modifiers(leaderValues)
        });

        GameObject day = Build.Inactive("Day");
        Build.Add<SetSurvivorForDailyEvents>(day, new { vs_type_totalActiveSurvivors = V.totalActiveSurvivors, vs_type_dailySurvivor = V.dailySurvivor });

        // Each SetActive runs that object's Awakes and OnEnables at once, in this order, so
        // valueManager.instance and the ValueScripts exist before the later objects' Awake and
        // OnEnable; the Starts wait for the first frame.
        foreach (GameObject go in new[] { values, playerData, survivorData, logger, leaderCard, day })
        {
            go.SetActive(true);
        }

        // The first frame runs the Starts: the leader is rolled and the day's survivor picked.
        Host.RunFrame(0.02f);
        Console.WriteLine("Rolled leader: " + fullName.text);
        // Runs only after the first frame, once the Starts have rolled the leader.
        leaderCard.GetComponent<GenRandomPlayer>().SaveCharacter();

        GameObject gameStart = Build.Inactive("GameStart");
        AddGameLogGameStart startLog = Build.Add<AddGameLogGameStart>(gameStart);
        gameStart.SetActive(true);
        // No frame has run for this object, so only its Awake and OnEnable have happened;
        // GameLogger.instance was already set when the logger was activated.
        startLog.addGameLogStartGameText();

        GameObject card = Build.Inactive("StoryCard");
        Text title = Build.Text();
        Text question = Build.Text();
        Build.Add<ReplaceSurvivorEventText>(card, new { eventTitleText = title, eventQuestionText = question, eventType = ReplaceSurvivorEventText.EventType.Story });
        card.SetActive(true);
        // This frame gives the story card its Start; everything started in the first frame only
        // gets Update now.
        Host.RunFrame(0.02f);

        Console.WriteLine();
        // fullPlayerName rounds the saved "name" and "surname" values and indexes PlayerData's
        // arrays: a saved 2.6 gives 3, Dan.
        Console.WriteLine("Leader: " + values.GetComponent<CountryNameGenerator>().fullPlayerName);
        foreach (V stat in new[] { V.leadership, V.smarts, V.charisma, V.luck, V.appeal, V.health })
        {
            // GetInt truncates the saved float, so 7.9 prints 7.
            Console.WriteLine("  " + stat + ": " + SecurePlayerPrefs.GetInt(stat.ToString()));
        }
        Console.WriteLine("Game log:");
        // Each log entry already ends in "\n", hence Write.
        Console.Write(SecurePlayerPrefs.GetString("gameLog_mainLog"));
        int dailySurvivor = SecurePlayerPrefs.GetInt("dailySurvivor");
        // A dailySurvivor never saved reads 0, which prints Adam.
        Console.WriteLine("Daily survivor: " + names[dailySurvivor] + " (" + SecurePlayerPrefs.GetInt("totalActiveSurvivors") + " to choose from), event type " + SecurePlayerPrefs.GetInt("dailySurvivorEventType"));
        Console.WriteLine("Story card: " + title.text);
        Console.WriteLine("  " + question.text);
    }
}

/// <summary>
/// What a scene load does: objects made inactive, components added with their inspector fields set,
/// private [SerializeField] ones by reflection as the engine's serializer does, then activated.
/// </summary>
public static class Build
{
    /// <summary>
    /// Deactivated before any component except Transform exists, so later AddComponent calls hold
    /// back Awake and OnEnable until activation.
    /// </summary>
    public static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Each property of each field set names a field of the component and gives its value.
    /// </summary>
    public static T Add<T>(GameObject go, params object[] fieldSets) where T : Component
    {
        T component = go.AddComponent<T>();
        foreach (object fields in fieldSets)
        {
            foreach (PropertyInfo p in fields.GetType().GetProperties())
            {
                // GetField without DeclaredOnly finds T's own fields and public or protected
                // inherited ones, but not private fields declared in a base class.
                typeof(T).GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, p.GetValue(fields));
            }
        }
        return component;
    }

    /// <summary>
    /// The inactive object named "Values": valueManager, CountryNameGenerator and a ValueScript a type.
    /// </summary>
    public static GameObject Values(params V[] types)
    {
        GameObject values = Inactive("Values");
        // Added in this order, and FindObjectsOfType returns components in creation order, so
        // getFirstFittingValue returns the earliest ValueScript added for a type.
        Add<valueManager>(values);
        Add<CountryNameGenerator>(values);
        foreach (V type in types)
        {
            Add<ValueScript>(values, new { valueType = type });
        }
        return values;
    }

    public static Text Text()
    {
        return new GameObject("Text").AddComponent<Text>();
    }

    /// <summary>
    /// The stat texts and sliders that the leader and survivor cards share.
    /// </summary>
    public static object StatUI()
    {
        // Every call makes a new active top-level GameObject, six texts and six sliders, none
        // parented to the card.
        return new
        {
            textLeadership = Text(), textSmarts = Text(), textCharisma = Text(), textLuck = Text(), textAppeal = Text(), textHealth = Text(),
            sliderLeadership = Slider(), sliderSmarts = Slider(), sliderCharisma = Slider(), sliderLuck = Slider(), sliderAppeal = Slider(), sliderHealth = Slider()
        };
    }

    static Slider Slider()
    {
        return new GameObject("Slider").AddComponent<Slider>();
    }

    public static EventScript.resultModifier[] Modifiers(params valueDefinitions.values[] targets)
    {
        // valueSet is left at 0 for every modifier.
        return Array.ConvertAll(targets, t => new EventScript.resultModifier { modifier = t });
    }
}
