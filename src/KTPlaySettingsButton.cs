/*
 * On every enable, reflects the KTPlay login state: logged-in players get a disabled button
 * labeled as cloud enabled, and others get an interactable button labeled to enable cloud.
 */
using System;
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class KTPlaySettingsButton : ButtonBehaviour
{
    [SerializeField]
    private Button ktButton;
    [SerializeField]
    private Text text;

    private void OnEnable()
    {
        if(KTAccountManager.isLoggedIn())
        {
            ktButton.interactable = false;
            text.text = UIDB.Instance.GetRow(UIDB.rowIds.CloudEnabled).GetStringDataByIndex(GameManager.language).ToUpper();
        }
        else
        {
            ktButton.interactable = true;
            text.text = UIDB.Instance.GetRow(UIDB.rowIds.EnableCloud).GetStringDataByIndex(GameManager.language).ToUpper();
        }
    }
}
