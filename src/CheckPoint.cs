/*
 * Trigger that adds time to the player's fuel timer when the player's car passes it, then removes
 * itself.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	public float addTime;

    void OnTriggerEnter(Collider col) {
        // Comparing the hierarchy root lets any child collider of the player's car count.
        if (col.transform.root.gameObject == GameMgr.Instance.playerCarControll.gameObject) {
			GameMgr.Instance.CheckPoint (addTime);
            Destroy(this.gameObject);
        }
    }
}
