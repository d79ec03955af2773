/*
 * Defines a survivor asset holding display data, preference flags and story strings.
 * DisplayAllSurvivors reads the name, portrait, profession and gender flag from these assets,
 * through SurvivorScriptableObjectData, when it builds list entries.
 */
using UnityEngine;

/// <summary>
/// Lets these assets be created from the editor's Assets create menu under New Survivor Data, with
/// the default file name New Survivor.
/// </summary>
[CreateAssetMenu (fileName = "New Survivor", menuName ="New Survivor Data")]
public class DailySurvivorData : ScriptableObject
{
    [Header ("Main Data")]
    public string SurvivorName;
    public Sprite SurvivorPortrait;
    public string SurvivorProfession;
    /// <summary>
    /// True selects the female gender sprite in DisplayAllSurvivors, false the male one.
    /// </summary>
    public bool isFemale;

    [Header ("LIKES: Men, women, both or none")]
    public bool likesMale;
    public bool likesFemale;

    [Header ("LIKES: BFFs, Lovers, Spouses")]
    public bool likesBFF;
    public bool likesLover;
    public bool likesSpouse;

    [Header ("PRO SKILLS: Types of events that can improve player's skills")]
    public bool proLeadership;
    public bool proSmarts;
    public bool proCharisma;
    public bool proLuck;
    public bool proAppeal;
    public bool proHealth;

    [Header ("PRO FACTIONS: Types of events that can help factions")]
    public bool proSoldiers;
    public bool proFollowers;
    public bool proElders;
    public bool proResources;

    [Header ("CON FACTIONS: Types of events that can hurt factions")]
    public bool conSoldiers;
    public bool conFollowers;
    public bool conElders;
    public bool conResources;

    [Header ("CON VICES: Types of events that can hurt survivor relationship with player")]
    public bool conAddictDrink;
    public bool conAddictPill;
    public bool conSmuggler;
    public bool conTradesSex;
    public bool conTradesDrink;
    public bool conTradesPills;

    [Header ("STORY EVENTS: Personalize survivors, but have no impact on game data")]
    public string txtStory1;
    public string txtStory2;
    public string txtStory3;
    public string txtStory4;
    public string txtStory5;    
}
