/*
 * Runs the pause menu. ShowPanel asks GameManager to pause, and 0.2 seconds later the view is
 * shown, the state set to PAUSE, GameMgr paused and every AudioSource disabled. HidePanel enables
 * them again, restarts looping ones and turns the engine sound back on. Leaving or restarting
 * first restores timeScale and audio. Restarting shows an interstitial ad and reloads the scene a
 * second later. Every event plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    public PauseViewPresenter()
    {
    }

    /// <summary>
    /// Reused by each loop over the scene's audio sources.
    /// </summary>
    AudioSource[] audios;

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                // o is a boxed bool: true leaves for the Garage scene, false restarts the current
                // scene.
                bool b = (bool)o;
                Time.timeScale = 1;

                //播放背景音乐
                audios = FindObjectsOfType<AudioSource>();
                foreach (var audio in audios)
                {
                    audio.enabled = true;
                }
                audios = null;

                // The engine sound is switched off after all sources are enabled, so it alone
                // stays quiet while the scene changes.
                GameMgr.Instance.playerCarControll.engineSoundOn.enabled = false;

                LoadScene(b);
                break;
            case ViewEvent.Resume:
                ResumeGame();
                break;
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(!SetManager.Instance.SoundMute);
                break;
            case ViewEvent.Blur:
                SetManager.Instance.Blur = !SetManager.Instance.Blur;
                ViewComponent.UpdateBulr(SetManager.Instance.Blur);
                break;
            case ViewEvent.Set:
                ViewComponent.ShowSet(SetManager.Instance.MusicVolume,SetManager.Instance.SoundVolume);
                break;
            case ViewEvent.SoundVolueChange:
                SetManager.Instance.SoundVolume = (float)o;
                break;
            case ViewEvent.MusicVolueChange:
                SetManager.Instance.MusicVolume = (float)o;
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.drift.car.city.racing.traffic.action");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.real.moto.racer.actions");
                break;
            case ViewEvent.Rank:
                GameManager.ShowAchievementsRequested(MapManager.Instance.MaxDis());
                break;
            case ViewEvent.Achievement:
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.MaxDis(), 1);
                break;
        }
        // Placed after the switch, so the click plays for every event, including ones not listed.
        SoundManager.Instance.PlayAudio("click");
    }

    private void LoadScene(bool b)
    {
        if (b)
        {
            //游戏关闭场景
            GameManager.ExitMenu();
            SceneManager.LoadScene("Garage");
        }
        else
        {
            ViewComponent.Load.SetActive(true);
            // The restart path shows the loading object and an interstitial ad, then reloads
            // through Load after one second.
            Ads.ads.showAdMobInterstitialOnly();
            Invoke("Load", 1f);
        }
    }

    /// <summary>
    /// The pause panel is hidden first, so audio comes back before the race panel sets PLAY and
    /// timeScale 1. Pause passes true to GamePause and this passes false.
    /// </summary>
    private void ResumeGame()
    {
        HidePanel();
        //游戏可继续
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
        GameMgr.Instance.GamePause(false);
    }

    public override void ShowPanel()
    {
        //暂停时返回
        GameManager.GamePause();
        // The view appears through Pause rather than base.ShowPanel, 0.2 seconds after GamePause,
        // found by name through Invoke.
        Invoke("Pause", 0.2f);
    }

    private void Pause()
    {
        // Activates the view object directly instead of calling ViewComponent.ShowPanel.
        ViewComponent.ViewObject.gameObject.SetActive(true);
        GameMgr.Instance.GameState = GameState.PAUSE;
        GameMgr.Instance.GamePause(true);

        //关闭背景音乐
        audios= FindObjectsOfType<AudioSource>();
        foreach (var audio in audios)
        {
            audio.enabled = false;
        }
    }

    public override void HidePanel()
    {
        base.HidePanel();


        // The music volume is set back from SetManager.MusicVolume.
        SoundManager.Instance.BGMVolume = SetManager.Instance.MusicVolume;

        GameMgr.Instance.playerCarControll.engineSoundOn.enabled = true;
        audios = FindObjectsOfType<AudioSource>();
        foreach (var audio in audios)
        {
            audio.enabled = true;
            // Only looping sources are restarted with Play; one-shot sounds are enabled but not
            // replayed.
            if (audio.loop)
            {
                audio.Play();
            }
        }
        audios = null;
    }

    public void Load()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
