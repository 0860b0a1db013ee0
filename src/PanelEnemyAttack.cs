/// <summary>
/// The enemy attacks on the player's docks.
/// </summary>
public class PanelEnemyAttack : NGUISeaPanel {
	public static PanelEnemyAttack self;

	public PanelEnemyAttack () {
		self = this;
	}
}
