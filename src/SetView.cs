/*
 * Settings panel whose sliders change SoundManager volumes live as they move. Closing the panel
 * hides it and then reports both final slider values to the SetViewPresenter added in Awake, while
 * the Update methods set the sound and blur labels and icons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Set view
/// </summary>
public class SetView : ViewMono
{
    //  - Slider -
    public Slider musicSlider;
    public Slider soundSlider;

    //  Sound effect management
    public const string btnSound = "btnSound";
    //  Fade away
    public const string btnCloseSet = "btnCloseSet";
    //  Sound open status
    public const string txtSound = "txtSound";

    public const string imgSet = "imgSet";

    public const string txtBlur = "txtBlur";

    protected override void Awake()
    {
        base.Awake();
        Slider.SliderEvent sliderEvent = new Slider.SliderEvent();
        sliderEvent.AddListener(MusicSliderValueChange);
        // Assigning a fresh SliderEvent replaces whatever listeners the slider already had, so
        // only the volume callback below reacts to dragging.
        musicSlider.onValueChanged = sliderEvent;
        Slider.SliderEvent sliderEvent2 = new Slider.SliderEvent();
        sliderEvent2.AddListener(SoundSliderValueChange);
        soundSlider.onValueChanged = sliderEvent2;
        gameObject.AddComponent<SetViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        // Buttons handled by the base class stop here.
        if (base.HandButton(btn)) return true;
        switch (btn.name)
        {
            //  Effecct switch
            case btnSound:
                OnSendMessage(ViewEvent.Sound, null);
                break;
            case btnCloseSet:
                // CloseApply sends the slider values as they stand at close, which already match
                // the volumes set live while dragging.
                ViewObject.SetActive(false);
                CloseApply();

                break;
        }
        return true;
    }

    public void CloseApply()
    {
        OnSendMessage(ViewEvent.MusicVolueChange, musicSlider.value);
        OnSendMessage(ViewEvent.SoundVolueChange, soundSlider.value);
    }


    public void UpdateSound(string str)
    {
        TextDict[txtSound].text = str;
    }

    public void UpdateSound(bool b)
    {
        ImgDict["imgSound"].gameObject.SetActive(b);


    }

    public void UpdateBulr(string str)
    {
        TextDict[txtBlur].text = str;
    }

    public void UpdateBulr(bool b)
    {
        ImgDict["imgBlur"].gameObject.SetActive(b);
    }

    public void ShowSetWindow()
    {
        // Activates both the view root and the imgSet image, since closing only deactivates the
        // root.
        ViewObject.SetActive(true);
        ImgDict[imgSet].gameObject.SetActive(true);
    }

    //  Adjust the music volume
    private void MusicSliderValueChange(float f)
    {
        SoundManager.Instance.musicAudioCSource.volume = f;
    }

    //  Adjust the sound affect
    private void SoundSliderValueChange(float f)
    {
        SoundManager.Instance.btnAudioSource.volume = f;
    }
}
