/// <summary>
/// The platform's callbacks: a finished rewarded video pays what GameMgr.adGetType asked for
/// </summary>
public class GameInterfaceImp : GameInterface {
    public const int REWARD_COINS = 500;

    public override void OnRewardedVideoFinished() {
        if (GameMgr.adGetType == AdGetType.Coins) {
            PlayerManager.Instance.AddCoins(REWARD_COINS);
            ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
        }
    }
}
