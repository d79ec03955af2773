/*
 * Holds the UI references for one history entry and offers two toggles. TurnOnDayZero shows day0
 * only for the value 0. CheckScrollViewStatus sets scrollButton to match whether scrollBar is
 * active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HistoryPlayerInfo : MonoBehaviour {
	public Text playerNameText, playerDiedText, playerRuledText, playerLogText;
	public Image playerPortrait;
	public GameObject day0;
    public GameObject scrollBar;
    public GameObject scrollButton;
	[Header("PLAYER #")]
	public Text playerNumberText;
	[Header("PLAYER END")]
	public Text playerEndText;
	public Image playerEndImage;
	public string[] playerEndStrings;
	public Sprite[] playerEndSprites;
	public Color[] playerEndColors;
	// Use this for initialization
	void Start () {
		
	}

	public void TurnOnDayZero(int isDay0){
		if (isDay0 == 0) {
			day0.SetActive (true);
		} else {
			day0.SetActive (false);
		}
	}

    public void CheckScrollViewStatus()
    {
        // The check runs half a second after the call, so it sees the scroll bar's state after
        // that delay.
        StartCoroutine(WaitToCheckTextStatus(.5f));
    }

    IEnumerator WaitToCheckTextStatus(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        if (scrollBar.activeSelf == true)
        {
            scrollButton.SetActive(true);
        }
        else
        {
            scrollButton.SetActive(false);
        }
    }
}
