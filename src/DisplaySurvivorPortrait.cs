/*
 * Holds the references and colors of one survivor list entry and has no logic; DisplayAllSurvivors
 * fills the text and images, picks colors by status and toggles the icon and marker objects.
 */
using UnityEngine.UI;
using UnityEngine;

public class DisplaySurvivorPortrait : MonoBehaviour {
  [Header ("Base Info")]
  public Text textSurvivorFullName;
  public Image imageSurvivorPortrait;
  public Image imageGender;
  public Sprite spriteGenderMale;
  public Sprite spriteGenderFemale;

  [Header ("Border and Background")]
  public GameObject borderGameObject;
  public GameObject backgroundGameObject;

  [Header ("Colors")]
  public Color colorBorder;
  public Color colorBackground;
  public Color colorBanish;
  public Color colorDead;
  public Color colorDeadPortrait;
  public Color colorZombie;
  public Color colorZombiePortrait;

  [Header ("Dead Survivor")]
  public GameObject deadGameObject;
  public GameObject deadIconGameObject;

  [Header ("Zombie Icon")]
  public GameObject zombieIconGameObject;

  [Header ("Banished / Escaped Icon")]
  public GameObject banishIconGameObject;

  [Header ("Current Player")]
  public GameObject currentPlayerGameObject;

  [Header ("BFF / Lover / Spouse")]
  public GameObject currentBestFriendGameObject;
  public GameObject currentLoverGameObject;
  public GameObject currentSpouseGameObject;
}
