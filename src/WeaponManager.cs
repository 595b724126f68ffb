using UnityEngine;

public class WeaponManager
{
    // The store's list: AK47 is owned by a new player, the others are bought.
    private WeaponR[] weapons = new WeaponR[]
    {
        new WeaponR("AK47", 30, 10, 0, 20, 5),
        new WeaponR("M4A1", 35, 12, 3000, 25, 0),
        new WeaponR("M249", 45, 15, 6000, 40, 0)
    };
    private int equiped = PlayerPrefs.GetInt("EquipedGun", 0);

    public WeaponR GetWeapon(int index)
    {
        return weapons[index];
    }

    public void EquipeGun(int index)
    {
        equiped = index;
        PlayerPrefs.SetInt("EquipedGun", index);
    }

    public bool CheckCurGunEquiped(int index)
    {
        return equiped == index;
    }
}
