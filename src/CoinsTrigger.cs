/*
 * Coin pickup: any entering collider adds one coin, hides the coin, places a pooled "Fire" effect
 * there and plays the coin sound.
 */
using UnityEngine;

public class CoinsTrigger : MonoBehaviour {
    void OnTriggerEnter(Collider col) {
        GameMgr.Instance.AddCoins();
        this.gameObject.SetActive(false);

		var go = PoolManager.Instance.GetObject ("Fire");
		go.transform.position = this.transform.position;
        SoundManager.Instance.PlayAudio("coin");
    }
}
