using UnityEngine;

/// <summary>
/// Marks a scene whose UI lets Admob interstitials show.
/// </summary>
public class UIManager : MonoBehaviour
{
}
