using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause the interface
/// </summary>
public class PauseView : ViewMono
{
    public GameObject Load;

    public Slider musicSlider;
    public Slider soundSlider;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<PauseViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        // Buttons the base handler claims never reach the switch below.
        if (base.HandButton(btn)) return true;
        switch (btn.name)
        {
            //  Click on the continue button
            case "btnResume":
                OnSendMessage(ViewEvent.Resume, null);
                break;
            //  Click OpenMenu
            case "btnMenu":
                // btnMenu sends LoadScene with true and btnRestart sends it with false. The flag
                // is the only thing telling the two apart.
                OnSendMessage(ViewEvent.LoadScene, true);
                break;
            //  Click on the settings button
            case "btnShowSet":
                OnSendMessage(ViewEvent.Set, null);
                break;
            //  Click Restart
            case "btnRestart":
                OnSendMessage(ViewEvent.LoadScene, false);
                break;
            //  Turn off/on  sound effects
            case "btnSound":
                OnSendMessage(ViewEvent.Sound, null);
                break;
            //  Turn off the setting
            case "btnCloseSet":
                BtnCloseSet();
                break;
            //  Skip to thethe game 1
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            //  Skip to the game 2
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            //  Achievement
            case "btnLevel":
                OnSendMessage(ViewEvent.Achievement, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnBlur":
                OnSendMessage(ViewEvent.Blur, null);
                break;
        }
        return true;
    }


    /// <summary>
    /// Update the text on the button
    /// </summary>
    /// <param name="str"></param>
    public void UpdateSound(string str)
    {
        TextDict["txtSound"].text = str;
    }

    /// <summary>
    /// Has effect
    /// </summary>
    /// <param name="b"></param>
    public void UpdateSound(bool b)
    {
        // This overload toggles the sound image, while the string overload only changes the label.
        ImgDict["imgSound"].gameObject.SetActive(b);

    }
    /// <summary>
    /// Update shade
    /// </summary>
    /// <param name="b"></param>
    public void UpdateBulr(bool b)
    {
        ImgDict["imgBlur"].gameObject.SetActive(b);
    }

    /// <summary>
    /// Only shows the restart image. Nothing in this view hides it again.
    /// </summary>
    public void ShowRestart()
    {
        ImgDict["imgRestart"].gameObject.SetActive(true);

    }

    /// <summary>
    /// Swaps the pause panel for the settings panel and seeds both sliders with the current
    /// volumes. No listener is attached to these sliders here.
    /// </summary>
    public void ShowSet(float mv, float sv)
    {
        ImgDict["imgSet"].gameObject.SetActive(true);
        ImgDict["imgPause"].gameObject.SetActive(false);
        musicSlider.value = mv;
        soundSlider.value = sv;
    }

    /// <summary>
    /// Volumes reach the presenter only when settings close, music first and then sound. Moving a
    /// slider alone changes nothing.
    /// </summary>
    public void BtnCloseSet()
    {
        ImgDict["imgSet"].gameObject.SetActive(false);
        ImgDict["imgPause"].gameObject.SetActive(true);
        //  Turn off the apply sound settings
        OnSendMessage(ViewEvent.MusicVolueChange, musicSlider.value);
        OnSendMessage(ViewEvent.SoundVolueChange, soundSlider.value);
    }
}
