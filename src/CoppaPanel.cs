/*
 * Shows a one-time consent panel: it removes itself at startup if consent was already recorded,
 * otherwise activates its widget. Accepting records consent, starts the game's managers and
 * removes the panel, while the other buttons quit or open the policy and terms pages.
 */
using UnityEngine;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using CodeStage.AntiCheat.ObscuredTypes;

public class CoppaPanel : MonoBehaviour
{
    public UIWidget widget;
    void Awake()
    {
        // The flag is kept in ObscuredPrefs, and Accept sets it, so later launches skip the panel.
        if (ObscuredPrefs.GetBool(ManagerPlayerPrefs.COPPA_ALREADY_SHOWED))
        {
            Destroy(this.gameObject);
        }
        else
        {
            NGUITools.SetActive(widget.gameObject, true);
        }
    }
    public void Accept()
    {
        ObscuredPrefs.SetBool(ManagerPlayerPrefs.COPPA_ALREADY_SHOWED, true);
        // Manager startup waits for consent here, and the cloud conflict check runs only after the
        // PlayerPrefs and cloud managers are initialized.
        Singleton<ManagerAds>.instance.Init();
        Singleton<ManagerAnalitycs>.instance.Init();
        Singleton<ManagerPlayerPrefs>.instance.Init();
        Singleton<ManagerSocial>.instance.Init();
        Singleton<CloudManager>.instance.Init();
        Singleton<ManagerChallenge>.instance.InitLogin();
        Singleton<ManagerPlayerPrefs>.instance.cloudController.CheckConflict();
        Destroy(this.gameObject);
    }
    public void ExitApp()
    {
        Application.Quit();
    }
    public void OpenPolicy()
    {
        Application.OpenURL("http://studio.example/privacy/");
    }
    public void OpenTerms()
    {
        Application.OpenURL("http://studio.example/terms/");
    }
}
