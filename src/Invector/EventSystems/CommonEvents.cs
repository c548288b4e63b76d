/*
 * Declares two interfaces: one reacts to an attack and its attacker, the other takes damage.
 */
using UnityEngine;

namespace Invector.EventSystems
{
    using vCharacterController;

    public interface vIAttackReceiver
    {
        void OnReceiveAttack(vDamage damage, vIMeleeFighter attacker);
    }

    public interface vIDamageReceiver
    {
        void TakeDamage(vDamage damage, bool hitReaction = true);
    }
}
