using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using V = valueDefinitions.values;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and an empty save, builds its scene as the example does
/// (inactive objects, fields set, then activated) and runs frames through the host loop.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
    }

    protected static void Save(string key, float value)
    {
        SecurePlayerPrefs.SetFloat(key, value);
    }

    protected static float Saved(string key)
    {
        return SecurePlayerPrefs.GetFloat(key);
    }

    protected static string Log()
    {
        return SecurePlayerPrefs.GetString("gameLog_mainLog");
    }

    protected static void Frames(int count = 1, float seconds = 0.2f)
    {
        for (int i = 0; i < count; i++)
        {
            Host.RunFrame(seconds);
        }
    }

    /// <summary>
    /// An object named after T, with a T whose fields are set before the object is activated.
    /// </summary>
    protected static T Make<T>(params object[] fields) where T : Component
    {
        GameObject go = Build.Inactive(typeof(T).Name);
        T component = Build.Add<T>(go, fields);
        go.SetActive(true);
        return component;
    }

    protected static TField Field<TField>(object target, string name)
    {
        return (TField)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
    }

    protected static GameObject Obj(bool active = true, GameObject parent = null)
    {
        var go = new GameObject("Object");
        go.transform.SetParent(parent?.transform, false);
        go.SetActive(active);
        return go;
    }

    protected static Image Img(GameObject parent = null)
    {
        return Obj(true, parent).AddComponent<Image>();
    }

    protected static Text Txt(GameObject parent = null)
    {
        return Obj(true, parent).AddComponent<Text>();
    }

    protected static List<T> Children<T>(GameObject holder)
    {
        var children = new List<T>();
        foreach (Transform child in holder.transform)
        {
            children.Add(child.GetComponent<T>());
        }
        return children;
    }

    /// <summary>
    /// Survivor assets S0, S1, ... with professions P0, P1, ...; the listed ones are female.
    /// </summary>
    protected static DailySurvivorData[] Survivors(int count, params int[] female)
    {
        var data = new DailySurvivorData[count];
        for (int i = 0; i < count; i++)
        {
            data[i] = ScriptableObject.CreateInstance<DailySurvivorData>();
            data[i].SurvivorName = "S" + i;
            data[i].SurvivorProfession = "P" + i;
            data[i].SurvivorPortrait = new Sprite();
            data[i].isFemale = female.Contains(i);
        }
        Make<SurvivorScriptableObjectData>(new { survivorData = (ScriptableObject[])data });
        return data;
    }

    /// <summary>
    /// Names N0..N69 and surnames Sur0..Sur69 on the object named "PlayerData".
    /// </summary>
    protected static PlayerData Players()
    {
        IEnumerable<int> numbers = Enumerable.Range(0, 70);
        return Make<PlayerData>(new
        {
            playerNames = numbers.Select(i => "N" + i).ToArray(),
            playerSurnames = numbers.Select(i => "Sur" + i).ToArray(),
            playerPortraits = numbers.Select(i => new Sprite()).ToArray()
        });
    }

    protected static void Values(params V[] types)
    {
        Build.Values(types).SetActive(true);
    }

    /// <summary>
    /// Survivor slots with their data index and status, surname i in slot i, all unlocked.
    /// </summary>
    protected static void Slots(params (int data, int status)[] slots)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            Save("Survivor" + i, slots[i].data);
            Save("Survivor" + i + "Status", slots[i].status);
            Save("Survivor" + i + "Surname", i);
        }
        Save("totalSurvivorsUnlocked", slots.Length);
    }

    /// <summary>
    /// S1 is the daily survivor, S2 to S4 the companions, and the slots 0 to 2 (S5 to S7) the
    /// story choices and the banished survivor.
    /// </summary>
    protected static void StorySave()
    {
        Survivors(8, 1);
        Slots((5, 3), (6, 3), (7, 7));
        Save("dailySurvivor", 1);
        Save("hasBestFriend", 2);
        Save("hasLover", 3);
        Save("hasSpouse", 4);
        Save("storyChoice1", 0);
        Save("storyChoice2", 1);
        Save("chosenBanishedSurvivor", 2);
    }
}
