/// <summary>
/// The car tables, one row per car prefab. The costs are read at the current level (0 to 3); the stats
/// at levels 0 to 4. Speed is in km/h, fuel in seconds, brake and acceleration in km/h per second.
/// </summary>
public class GameData {
    public static int[] CarLevel = { 0, 1, 2, 3 };
    public static int[] price = { 0, 5000, 10000, 20000 };

    public static int[][] upMaxSpeed = { new[] { 200, 400, 800, 1600 }, new[] { 300, 600, 1200, 2400 }, new[] { 400, 800, 1600, 3200 }, new[] { 500, 1000, 2000, 4000 } };
    public static int[][] upBrake = { new[] { 100, 200, 400, 800 }, new[] { 150, 300, 600, 1200 }, new[] { 200, 400, 800, 1600 }, new[] { 250, 500, 1000, 2000 } };
    public static int[][] upFuel = { new[] { 300, 600, 1200, 2400 }, new[] { 400, 800, 1600, 3200 }, new[] { 500, 1000, 2000, 4000 }, new[] { 600, 1200, 2400, 4800 } };
    public static int[][] upAcc = { new[] { 200, 400, 800, 1600 }, new[] { 300, 600, 1200, 2400 }, new[] { 400, 800, 1600, 3200 }, new[] { 500, 1000, 2000, 4000 } };

    public static float[][] carSpeed = { new[] { 100f, 110, 120, 130, 140 }, new[] { 120f, 130, 140, 150, 160 }, new[] { 140f, 150, 160, 170, 180 }, new[] { 160f, 170, 180, 190, 200 } };
    public static float[][] carBrake = { new[] { 30f, 35, 40, 45, 50 }, new[] { 35f, 40, 45, 50, 55 }, new[] { 40f, 45, 50, 55, 60 }, new[] { 45f, 50, 55, 60, 65 } };
    public static float[][] carFuel = { new[] { 30f, 35, 40, 45, 50 }, new[] { 32f, 37, 42, 47, 52 }, new[] { 34f, 39, 44, 49, 54 }, new[] { 36f, 41, 46, 51, 56 } };
    public static float[][] carAcc = { new[] { 20f, 24, 28, 32, 36 }, new[] { 24f, 28, 32, 36, 40 }, new[] { 28f, 32, 36, 40, 44 }, new[] { 32f, 36, 40, 44, 48 } };
}
