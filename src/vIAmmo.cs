/// <summary>
/// Two interfaces: ammo with an id and a settable count, and weapon reload checks.
/// </summary>
public interface vIAmmo
{
    int id { get; }
    int count { get; set; }
}

public interface vIAmmoManager
{
    bool CanReload(vShooterWeapon weapon);
    void ReloadWeapon(vShooterWeapon weapon);
}
