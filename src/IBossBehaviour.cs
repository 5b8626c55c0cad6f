/*
 * Boss contract: damage, Animator flags, death, intro and end, hitting the player, and navigation
 * targeting.
 */
using UnityEngine;

public interface IBossBehaviour
{
    void ReciveDamage(float pDamage);
    void PlayAnimation(AnimationEnums pAnimEnum, bool pContition);
    void Dead();
    void Intro();
    void End();
    void HitPlayer();
    void SetTarget(Transform target);
}
