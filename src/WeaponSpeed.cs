public class WeaponSpeed {
	
	/// <summary>
	/// Tiers 0 to 6 give 10 to 22 units a second.
	/// </summary>
	public float getWeaponSpeed(int tier)
	{
		return 10 + 2 * tier;
	}
}
