using System.Collections;
using UnityEngine;

/// <summary>
/// UI movements over time, and the tip that shows briefly
/// </summary>
public class UIAnimation : MonoBehaviour {
    public static UIAnimation Instance;

    private int tips;

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Moves rect from one local position to the other over time seconds, after delay seconds.
    /// </summary>
    public void TransfromPosition(RectTransform rect, Vector3 from, Vector3 to, float time, float delay, bool flag) {
        StartCoroutine(Move(rect, from, to, time, delay));
    }

    IEnumerator Move(RectTransform rect, Vector3 from, Vector3 to, float time, float delay) {
        yield return new WaitForSeconds(delay);
        for (float t = 0; t < time; t += Time.deltaTime) {
            rect.localPosition = Vector3.Lerp(from, to, t / time);
            yield return null;
        }
        rect.localPosition = to;
    }

    /// <summary>
    /// Hides the tip 1.5 s after the latest call.
    /// </summary>
    public void TipViewAni(GameObject ui) {
        StartCoroutine(HideTip(ui, ++tips));
    }

    IEnumerator HideTip(GameObject ui, int tip) {
        yield return new WaitForSeconds(1.5f);
        if (tip == tips)
            ui.SetActive(false);
    }
}
