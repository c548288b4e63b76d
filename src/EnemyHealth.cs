using UnityEngine;
using Invector.EventSystems;
using Invector.vCharacterController;

/// <summary>
/// On each enemy: a hit lowers its health by the damage's value. When the health runs out the
/// enemy leaves the fight and counts once in Constant.killEnemy.
/// </summary>
public class EnemyHealth : MonoBehaviour, vIDamageReceiver
{
    public int health = 100;

    public void TakeDamage(vDamage damage, bool hitReaction = true)
    {
        if (health <= 0)
        {
            return;
        }
        health -= damage.damageValue;
        if (health <= 0)
        {
            Constant.killEnemy++;
            gameObject.SetActive(false);
        }
    }
}
