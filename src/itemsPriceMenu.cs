public class itemsPriceMenu {
	
	// The coins that unlock opponents 1 to 8, the strongest dearest. Index 0 is unused.
	public static int[] unlockEnemyPrice = {0, 800, 700, 600, 500, 400, 300, 200, 100};
}
