using UnityEngine;

/// <summary>
/// Race info at the top: time, lap and the time limit marks
/// </summary>
public class GameInfoView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameInfoViewPresenter>();
    }

    public void Show(float min, float sec, float mills, int lap, int cars, int laps)
    {
        TextDict["txtTime"].text = min + ":" + sec + "." + mills;
        TextDict["txtLap"].text = lap + "/" + laps;
        TextDict["txtCars"].text = cars.ToString();
    }

    //  Mark n of the time limit, txtLimit1..3
    public void ShowLimitTime(float time, int n)
    {
        TextDict["txtLimit" + n].text = time.ToString();
    }
}
