using UnityEngine;

public class WeaponControl {
	
	/// <summary>
	/// Each level adds the weapon that IntroductoryWeapon shows for it, so level n picks a type from
	/// 1 to n. Levels 10 and above pick from all ten.
	/// </summary>
	public int getTypeOfWeapon(int gameLevel)
	{
		return Random.Range(1, (gameLevel < 10 ? gameLevel : 10) + 1);
	}
}
