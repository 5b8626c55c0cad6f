using UnityEngine;

/// <summary>
/// The boss's attack: each hit lowers the player's hp by damage.
/// </summary>
public class Enemy : MonoBehaviour {
    public DamageManager player;
    public float damage;

    public void HitPlayer()
    {
        player.hp -= damage;
    }
}
