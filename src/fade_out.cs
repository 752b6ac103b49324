/*
 * Drains the attached Image's fill from 1 to 0 after each enable, then closes whichever dialogue
 * Game_Manager reports as current.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class fade_out : MonoBehaviour

{
    Image img;
    float fill_amount = 1f;
    void OnEnable()
    {
        fill_amount = 1;
        img = GetComponent<Image>();
        img.fillAmount = fill_amount;
        StartCoroutine("_Update");
    }

    IEnumerator _Update()
    {
        while (fill_amount > 0f)
        {
            // At 0.003 per step, with each step waiting for the next frame, a full drain takes 334
            // steps.
            fill_amount -= 0.003f;
            img.fillAmount = fill_amount;
            yield return new WaitForSeconds(0f);
        }
        // When no reposition dialogue is up, the respawn dialogue is closed instead.
        if (!Game_Manager.instance.isReposition_dialogue())
        {
            Game_Manager.instance.Respawn_dialogue(false);
        }
        else
        {
            Game_Manager.instance.hide_RepositionDialogue();
        }
        StopAllCoroutines();
    }
}
