/*
 * Turns the target object on when this component wakes, then turns it off after afterXSeconds of
 * scaled game time through a coroutine.
 */
using UnityEngine;

public class DeActivateAfterXSeconds : MonoBehaviour
{
    public GameObject deactivateThis;
    [SerializeField] public float afterXSeconds;//how long to wait before disabling deactivateThis.


    void Awake()
    {
        deactivateThis.SetActive(true);
        StartCoroutine(DeactiveGameobject());
    }

    System.Collections.IEnumerator DeactiveGameobject()
    {
        yield return new WaitForSeconds(afterXSeconds);
        deactivateThis.SetActive(false);
    }
}
