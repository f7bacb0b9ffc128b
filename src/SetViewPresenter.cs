/*
 * Controls the settings window. It toggles the sound mute, stores the music and sound volumes in
 * SetManager, and loads the current values into the toggle and sliders each time the window opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    public SetViewPresenter()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        // Instance is assigned again after base.Awake, which has already set it from GetComponent.
        Instance = this;
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(!SetManager.Instance.SoundMute);
                // PlayBGM is called with no clip name after each mute change.
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.MusicVolueChange:
                SetManager.Instance.MusicVolume = (float)o;
                break;
            case ViewEvent.SoundVolueChange:
                SetManager.Instance.SoundVolume = (float)o;
                break;
        }
    }

    public void ShowSeting()
    {
        ViewComponent.ShowSetWindow();
        ViewComponent.UpdateSound(!SetManager.Instance.SoundMute);
        // Sliders are set from SetManager each time the window opens. Setting a Unity Slider's
        // value also raises its onValueChanged event.
        ViewComponent.musicSlider.value = SetManager.Instance.MusicVolume;
        ViewComponent.soundSlider.value = SetManager.Instance.SoundVolume;
    }
}
