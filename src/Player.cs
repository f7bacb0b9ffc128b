using PreviewLabs;

/// <summary>
/// The player: coins, tickets and the daily sign-in, saved at once on every change
/// </summary>
public class Player {
    public const string INT_COINS = "INT_COINS";
    public const string INT_TICKETS = "INT_TICKETS";
    public const string INT_SIGNDAY = "INT_SIGNDAY";
    public const string INT_SIGNYEAR = "INT_SIGNYEAR";
    public const string INT_SIGNMONTH = "INT_SIGNMONTH";
    public const string INT_SIGNDAYOFMONTH = "INT_SIGNDAYOFMONTH";
    public const string INT_SIGNHOUR = "INT_SIGNHOUR";
    public const string INT_SIGNMINUTE = "INT_SIGNMINUTE";
    public const string INT_SIGNSECOND = "INT_SIGNSECOND";

    // A new player has 1000 coins and 5 tickets, and last signed in on 1 January 2000, so the
    // stored time always forms a valid date in the past.
    public int Coins { get { return PlayerPrefs.GetInt(INT_COINS, 1000); } set { Save(INT_COINS, value); } }
    public int Tickets { get { return PlayerPrefs.GetInt(INT_TICKETS, 5); } set { Save(INT_TICKETS, value); } }
    public int SignDay { get { return PlayerPrefs.GetInt(INT_SIGNDAY, 0); } set { Save(INT_SIGNDAY, value); } }
    public int Year { get { return PlayerPrefs.GetInt(INT_SIGNYEAR, 2000); } set { Save(INT_SIGNYEAR, value); } }
    public int Month { get { return PlayerPrefs.GetInt(INT_SIGNMONTH, 1); } set { Save(INT_SIGNMONTH, value); } }
    public int Day { get { return PlayerPrefs.GetInt(INT_SIGNDAYOFMONTH, 1); } set { Save(INT_SIGNDAYOFMONTH, value); } }
    public int Hour { get { return PlayerPrefs.GetInt(INT_SIGNHOUR, 0); } set { Save(INT_SIGNHOUR, value); } }
    public int Minute { get { return PlayerPrefs.GetInt(INT_SIGNMINUTE, 0); } set { Save(INT_SIGNMINUTE, value); } }
    public int Second { get { return PlayerPrefs.GetInt(INT_SIGNSECOND, 0); } set { Save(INT_SIGNSECOND, value); } }

    private void Save(string key, int value) {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Flush();
    }
}
