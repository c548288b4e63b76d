// Stand-in types for the Invector third-person controller asset, which cannot be had here: only the
// types the game names, with the members it uses. The controller, camera and shooter are plain
// components whose `enabled` the game switches; vDamage carries the damage of a hit.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour { }

    public class vThirdPersonCamera : MonoBehaviour { }

    public class vLockOnShooter : MonoBehaviour { }
}

namespace Invector.vCharacterController
{
    public interface vIMeleeFighter { }

    public class vDamage
    {
        public int damageValue;
        public vDamage(int value) { damageValue = value; }
    }
}

namespace Invector.ItemManager
{
    public class vItem { }

    public class vItemSlot { }
}

public class vShooterWeapon : MonoBehaviour { }
