/// <summary>
/// Holds the one Player, whose counts live in PlayerPrefs; the most recently constructed manager is
/// reachable through Instance. Adding always succeeds, while spending first checks the balance.
/// </summary>
public class PlayerManager {
    public static PlayerManager Instance;
    public Player player = new Player();

    public PlayerManager() {
        Instance = this;
    }

    public void AddCoins(int coins) {
        player.Coins += coins;
    }

    // Spends only when there are enough, and says whether it did.
    public bool GetCoins(int coins) {
        if (player.Coins < coins)
            return false;
        player.Coins -= coins;
        return true;
    }

    public bool GetTickets(int tickets) {
        if (player.Tickets < tickets)
            return false;
        // Same rule as GetCoins: asking for exactly the balance leaves 0.
        player.Tickets -= tickets;
        return true;
    }
}
