/// <summary>
/// The temple's features: the cooldown of equipment strengthening.
/// </summary>
public class SubTempleFeature {
	public long strengthenCooldownTime;
	public long strengthenCooldownTimeEnd;
}
