/*
 * Rebuilds a scrolling roster of saved survivors each time the object is enabled. It clears every
 * content holder and hides the three section headers, waits briefly, then scans all save slots
 * four times: statuses 2 to 5 go to the alive holder, then 7, 11 and 10 each go to their own
 * holder, with that section's header shown on its first match. AddSurvivorToList instantiates one
 * prefab entry per match and fills its DisplaySurvivorPortrait from the survivor data asset,
 * PlayerData surnames and relationship values in SecurePlayerPrefs.
 */
using UnityEngine.UI;
using UnityEngine;

public class DisplayAllSurvivors : MonoBehaviour {
  private DailySurvivorData survivor;
  /// <summary>
  /// Must carry a PlayerData component; its playerSurnames array is indexed by each slot's stored
  /// surname number.
  /// </summary>
  [SerializeField] private GameObject playerDataGameObject;
  [SerializeField] ScrollRect scrollView;
  /// <summary>
  /// Cleared along with the four group holders but never filled here.
  /// </summary>
  [SerializeField] GameObject scrollContent;
  [SerializeField] GameObject scrollItemPrefab;
  /// <summary>
  /// True leaves the view at the bottom after building, false at the top.
  /// </summary>
  [SerializeField] bool autoScrollToTheBottom;

  [Header ("SCROLL CONTENT HOLDERS")]
  [SerializeField] GameObject scrollContentAlive;
  [SerializeField] GameObject scrollContentBanish;
  [SerializeField] GameObject scrollContentZombie;
  [SerializeField] GameObject scrollContentDead;

  [Header ("HEADER GAMEOBJECTS")]
  [SerializeField] GameObject headerBanish;
  [SerializeField] GameObject headerZombie;
  [SerializeField] GameObject headerDead;

  private int numSavedPlayers;

  //Start on OnEnable, then stall with a coroutine until everything is enabled and ready.

  private void OnEnable()
  {
    StartCoroutine(BeginTheProcess());
  }

  /// <summary>
  /// Destroy only removes objects at the end of the frame, so the short wait lets old entries go
  /// before new ones are parented into the same holders.
  /// </summary>
  private System.Collections.IEnumerator BeginTheProcess()
  {
    DeleteAllChildren();
    yield return new WaitForSeconds(0.01f);
    CreateListOfSurvivors();
  }

  private void CreateListOfSurvivors ()
  {
    // The number of survivor data assets doubles as the number of save slots scanned, so slot i is
    // checked only for i below that length.
    int numOfStoredSurvivors = SurvivorScriptableObjectData.Instance.survivorData.Length;

    //create list of regular surivors
    for (int i = 0; i < numOfStoredSurvivors; i++)
    {
      // Two keys per slot: Survivor plus i holds the data asset index and Survivor plus i plus
      // Status holds the status; for slot 4 these are Survivor4 and Survivor4Status.
      int survivorNumData =  SecurePlayerPrefs.GetInt("Survivor" + i);//gets index number of data to read in survivors data scriptableobject
      int survivorStatus = SecurePlayerPrefs.GetInt("Survivor" + i + "Status");

      // The range 2 to 5 covers every status placed in the alive holder; 3 is the value
      // AddBanishedSurvivor writes, so rejoined survivors land here.
      if (survivorStatus > 1 /*Alive Survivor*/ && survivorStatus <= 5 /*On Map Survivor*/) {
        AddSurvivorToList(i, survivorNumData, survivorStatus);
        Debug.Log("ADDING SURVIVOR" + i + " ID=" + survivorNumData + " Status=" + survivorStatus);
      }
    }

    //create first group of specialty survivors
    bool bFirstBanished = false;
    // Each later pass repeats the same slot scan for a single status; its flag turns the section
    // header on at the first match, so sections with no members stay hidden.
    for (int i = 0; i < numOfStoredSurvivors; i++)
    {
      int survivorNumData = SecurePlayerPrefs.GetInt("Survivor" + i); //gets index number of data to read in survivors data scriptableobject
      int survivorStatus = SecurePlayerPrefs.GetInt("Survivor" + i + "Status");

      if (survivorStatus == 7 /*Banished Survivor*/) {
        if (!bFirstBanished) {
          headerBanish.SetActive(true);
          bFirstBanished = true;
        }
        AddSurvivorToList(i, survivorNumData, survivorStatus);
      }
    }

    //create second group of specialty survivors
    bool bFirstZombie = false;
    for (int i = 0; i < numOfStoredSurvivors; i++)
    {
      int survivorNumData = SecurePlayerPrefs.GetInt("Survivor" + i);//gets index number of data to read in survivors data scriptableobject
      int survivorStatus = SecurePlayerPrefs.GetInt("Survivor" + i + "Status");

      if (survivorStatus == 11 /*Zombie Survivor*/) {
        if (!bFirstZombie) {
          headerZombie.SetActive(true);
          bFirstZombie = true;
        }
        AddSurvivorToList(i, survivorNumData, survivorStatus);
      }
    }

    //create last group of specialty survivors
    bool bFirstDead = false;
    for (int i = 0; i < numOfStoredSurvivors; i++)
    {
      int survivorNumData = SecurePlayerPrefs.GetInt("Survivor" + i);//gets index number of data to read in survivors data scriptableobject
      int survivorStatus = SecurePlayerPrefs.GetInt("Survivor" + i + "Status");

      if (survivorStatus == 10 /*Dead Survivor*/) {
        if (!bFirstDead) {
          headerDead.SetActive(true);
          bFirstDead = true;
        }
        AddSurvivorToList(i, survivorNumData, survivorStatus);
      }
    }

    // A normalized position of 0 is the bottom of the ScrollRect and 1 is the top.
    if (autoScrollToTheBottom) {
      scrollView.verticalNormalizedPosition = 0;
    }
    else {
      scrollView.verticalNormalizedPosition = 1;
    }
  }

  /// <summary>
  /// listID is the save slot, used for per-slot keys such as the surname; dataID is the index into
  /// the survivor data asset array; status decides the holder, colors and icons.
  /// </summary>
  private void AddSurvivorToList (int listID, int dataID, int status)
  {
    DailySurvivorData person = SurvivorScriptableObjectData.Instance.survivorData[dataID] as DailySurvivorData;
    GameObject newSurvivor = Instantiate(scrollItemPrefab);

    //Place survivor in the corret scroll grouping
    if (status == 11) {
      newSurvivor.transform.SetParent(scrollContentZombie.transform, false);
    }
    else if (status == 10) {
      newSurvivor.transform.SetParent(scrollContentDead.transform, false);
    }
    else if (status == 7) {
      newSurvivor.transform.SetParent(scrollContentBanish.transform, false);
    }
    else {
      newSurvivor.transform.SetParent(scrollContentAlive.transform, false);
    }

    string sName = person.SurvivorName;
    // The stored surname number indexes PlayerData.playerSurnames; the label reads name, surname
    // and profession separated by spaces.
    int numFacSurname = SecurePlayerPrefs.GetInt("Survivor" + listID + "Surname");
    string sSurname = playerDataGameObject.GetComponent<PlayerData>().playerSurnames[numFacSurname];
    string sProf = person.SurvivorProfession;

    newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().textSurvivorFullName.text = sName + " " + sSurname + " " + sProf;
    newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().imageSurvivorPortrait.sprite = person.SurvivorPortrait;

    if (person.isFemale) {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().imageGender.sprite = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().spriteGenderFemale;
    } else {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().imageGender.sprite = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().spriteGenderMale;
    }

    // Dead and zombie entries tint portrait, border and background; banished entries tint only
    // border and background, leaving the portrait color as the prefab set it.
    if (status == 10) {//SURVIVOR IS DEAD
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().deadIconGameObject.SetActive(true);
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().imageSurvivorPortrait.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorDeadPortrait;
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().borderGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorDead;
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().backgroundGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorDead;
    } else if (status == 11) {//SURVIVOR IS ZOMBIE
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().zombieIconGameObject.SetActive(true);
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().imageSurvivorPortrait.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorZombiePortrait;
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().borderGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorZombie;
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().backgroundGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorZombie;
    } else if (status == 7) {//SURVIVOR IS BANISHED
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().banishIconGameObject.SetActive(true);
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().borderGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorBanish;
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().backgroundGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorBanish;
    } else {
      // The living branch hides the dead overlay and reuses colorBorder as the portrait tint.
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().deadGameObject.SetActive(false);//default to alive
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().imageSurvivorPortrait.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorBorder;
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().borderGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorBorder;
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().backgroundGameObject.GetComponent<Image>().color = newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().colorBackground;
    }


    // Status 5 gets the current-player marker; every other status switches it off, so the entry
    // does not depend on the prefab's default.
    if (status == 5) {//PLAYER IS USER
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentPlayerGameObject.SetActive(true);
    } else {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentPlayerGameObject.SetActive(false);//DEFAULT TO INACTIVE
    }

    // Relationship markers compare the stored number directly with dataID, not with the slot, and
    // a stored 0 shows no marker anywhere. Example: hasLover of 12.0 rounds to 12 and marks the
    // entry whose data index is 12.
    int bestFriendNum = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasBestFriend"));
    if (bestFriendNum == dataID && bestFriendNum != 0) {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentBestFriendGameObject.SetActive(true);
    } else {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentBestFriendGameObject.SetActive(false);//DEFAULT TO INACTIVE
    }

    int loverNum = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasLover"));
    if (loverNum == dataID && loverNum != 0) {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentLoverGameObject.SetActive(true);
    } else {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentLoverGameObject.SetActive(false);//DEFAULT TO INACTIVE
    }

    int spouseNum = Mathf.RoundToInt(SecurePlayerPrefs.GetFloat("hasSpouse"));
    if (spouseNum == dataID && spouseNum != 0) {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentSpouseGameObject.SetActive(true);
    } else {
      newSurvivor.gameObject.GetComponent<DisplaySurvivorPortrait>().currentSpouseGameObject.SetActive(false);//DEFAULT TO INACTIVE
    }
  }

  /// <summary>
  /// Hides all three headers so a section only reappears when the rebuild finds a member; Destroy
  /// is deferred, so enumerating each transform while destroying its children still visits every
  /// child.
  /// </summary>
  private void DeleteAllChildren ()
  {
    headerBanish.SetActive(false);
    headerDead.SetActive(false);
    headerZombie.SetActive(false);

    foreach(Transform child in scrollContent.transform)
    {
      Destroy(child.gameObject);
    }

    foreach (Transform child in scrollContentAlive.transform) {
      Destroy(child.gameObject);
    }

    foreach (Transform child in scrollContentBanish.transform) {
      Destroy(child.gameObject);
    }

    foreach (Transform child in scrollContentZombie.transform) {
      Destroy(child.gameObject);
    }

    foreach (Transform child in scrollContentDead.transform) {
      Destroy(child.gameObject);
    }
  }
}
