/*
 * Declares enums for attack kind, hit box role, melee role and a set of sixteen body bones.
 */
using UnityEngine;

public enum vAttackType
{
    Unarmed,
    MeleeWeapon
}

/// <summary>
/// Values are powers of two, so a box doing both holds Damage | Recoil = 3.
/// </summary>
[System.FlagsAttribute]
public enum vHitBoxType
{
    Damage = 1,
    Recoil = 2
}

public enum vMeleeType
{
    OnlyDefense,
    OnlyAttack,
    AttackAndDefense
}

public enum vHumanBones
{

    RightHand, RightLowerArm, RightUpperArm, RightShoulder,
    LeftHand, LeftLowerArm, LetfUpperArm, LeftShoulder,
    RightFoot, RightLowerLeg, RightUpperLeg,
    LeftFoot, LeftLowerLeg, LeftUpperLeg,
    Chest, Head

}
