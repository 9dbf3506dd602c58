using UnityEngine;

/// <summary>
/// The player's weapons, on the "Weapon Camera" object: the selected weapon decides how an enemy
/// hit in the back falls, and fieldOfView follows the aim zoom.
/// </summary>
public class PlayerWeapons : MonoBehaviour
{
	public int selectedWeapon;
	
	public static float fieldOfView;
}
