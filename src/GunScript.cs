using UnityEngine;

/// <summary>
/// A gun's ammunition: rounds left in the clip and spare clips, shown by AmmoDisplayMy.
/// </summary>
public class GunScript : MonoBehaviour
{
	public int ammoLeft;
	public int clips;
}
