/*
 * Shows a camp picture and help text that advance with map progress. On each enable it reads eight
 * map status values from SecurePlayerPrefs, floors them and caches them in fields, then picks the
 * sprite. ShowHelpText later reuses those cached values, so it reflects the state at the last
 * enable rather than any change saved since.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampDisplayImage : MonoBehaviour {
    [Header ("CAMP SPRITES")]
    [SerializeField] Sprite Camp0Sprite;
    [SerializeField] Sprite Camp1Sprite;
    [SerializeField] Sprite Camp2Sprite;
    [SerializeField] Sprite Camp3Sprite;
    [SerializeField] Sprite Camp4Sprite;
    [SerializeField] Sprite Camp5Sprite;
    [SerializeField] Sprite Camp6Sprite;
    [SerializeField] Sprite Camp7Sprite;
    [SerializeField] Sprite Camp8Sprite;

    [Header ("CAMP IMAGE")]
    [SerializeField] Image CampImage;

    [Header ("HELP TEXT")]
    [SerializeField] Text helpText;
    [SerializeField] string Camp0Desc;
    [SerializeField] string Camp1Desc;
    [SerializeField] string Camp2Desc;
    [SerializeField] string Camp3Desc;
    [SerializeField] string Camp4Desc;
    [SerializeField] string Camp5Desc;
    [SerializeField] string Camp6Desc;
    [SerializeField] string Camp7Desc;
    [SerializeField] string Camp8Desc;
    [SerializeField] Animator HelpTextAnimator;

    /// <summary>
    /// Cached statuses, floored from stored floats; 2 is the value every sprite check below looks
    /// for.
    /// </summary>
    private float map1011Status;
    private float map1032Status;
    private float map2072Status;
    private float map3112Status;
    private float map3131Status;
    private float map4162Status;
    private float map4192Status;
    private float map5222Status;

    private void OnEnable ()
    {
        // GetStatus must run first, because SetSprite only compares the cached fields.
        GetStatus();
        SetSprite();
    }

    private void GetStatus ()
    {
        map1011Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map1011Status"));
        map1032Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map1032Status"));
        map2072Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map2072Status"));
        map3112Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map3112Status"));
        map3131Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map3131Status"));
        map4162Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map4162Status"));
        map4192Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map4192Status"));
        map5222Status = Mathf.FloorToInt(SecurePlayerPrefs.GetFloat("map5222Status"));
    }

    /// <summary>
    /// Checks maps from the last one back, so the furthest map with status 2 wins: if map1032 and
    /// map2072 are both 2, Camp3Sprite shows. With no map at 2 it falls back to Camp0Sprite.
    /// </summary>
    private void SetSprite ()
    {
        if (map5222Status == 2) {
            CampImage.sprite = Camp8Sprite;
        }
        else if (map4192Status == 2) {
            CampImage.sprite = Camp7Sprite;
        }
        else if (map4162Status == 2) {
            CampImage.sprite = Camp6Sprite;
        }
        else if (map3131Status == 2) {
            CampImage.sprite = Camp5Sprite;
        }
        else if (map3112Status == 2) {
            CampImage.sprite = Camp4Sprite;
        }
        else if (map2072Status == 2) {
            CampImage.sprite = Camp3Sprite;
        }
        else if (map1032Status == 2) {
            CampImage.sprite = Camp2Sprite;
        }
        else if (map1011Status == 2) {
            CampImage.sprite = Camp1Sprite;
        }
        else {
            CampImage.sprite = Camp0Sprite;
        }
    }

    /// <summary>
    /// Does nothing until map1011Status is above 1; then it picks the description with the same
    /// ordering as SetSprite, falls back to Camp1Desc rather than Camp0Desc, and fires the
    /// animator's Show trigger.
    /// </summary>
    public void ShowHelpText ()
    {
        if (map1011Status > 1) {
            if (map5222Status == 2) {
                helpText.text = Camp8Desc;
            }
            else if (map4192Status == 2) {
                helpText.text = Camp7Desc;
            }
            else if (map4162Status == 2) {
                helpText.text = Camp6Desc;
            }
            else if (map3131Status == 2) {
                helpText.text = Camp5Desc;
            }
            else if (map3112Status == 2) {
                helpText.text = Camp4Desc;
            }
            else if (map2072Status == 2) {
                helpText.text = Camp3Desc;
            }
            else if (map1032Status == 2) {
                helpText.text = Camp2Desc;
            }
            else {
                helpText.text = Camp1Desc;
            }

            // Fired only inside the check, so calls made before any map1011 progress show nothing.
            HelpTextAnimator.SetTrigger("Show");
        }        
    }
}
