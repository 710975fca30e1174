/*
 * Shows or hides an event panel through its CanvasGroup alpha, starting hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEventManager : SingletonForScripts<ScoreEventManager>
{
    public CanvasGroup eventCanvasGroup;
    public Text eventText;

    const float eventPanelTime = 4.0f;

    // Use this for initialization
    void Start()
    {
        hideEventPanel();

    }

    public void showEventPanel()
    {
        eventCanvasGroup.alpha = 1;
    }
   public void HideScore()
    {
        // Invoke finds the method by name, so renaming hideEventPanel silently breaks this delay.
        Invoke("hideEventPanel", 2f);
    }

    public void hideEventPanel()
    {
        eventCanvasGroup.alpha = 0;
    }
}
