using UnityEngine;

/// <summary>
/// Health and score of the player or the boss.
/// </summary>
public class DamageManager : MonoBehaviour {
    public float hp;
    public int Score;
}
