using UnityEngine;

public class WeaponR
{
    public string name;
    public string spriteName;
    public int attackPower;
    public int FRATES;
    public int price;
    /// <summary>The price of one clip.</summary>
    public int clipPrice;
    public int clips;
    public bool active;

    public WeaponR(string name, int attackPower, int FRATES, int price, int clipPrice, int clips)
    {
        this.name = name;
        spriteName = name;
        this.attackPower = attackPower;
        this.FRATES = FRATES;
        this.price = price;
        this.clipPrice = clipPrice;
        this.clips = PlayerPrefs.GetInt("Clips_" + name, clips);
        active = price == 0 || PlayerPrefs.GetInt("WeaponActive_" + name, 0) == 1;
    }

    public int getClipPrice()
    {
        return clipPrice;
    }

    // With bTemp the change lasts only until the game is loaded again, as for a weapon lent for
    // one level; the store passes false, so what it sells is saved.
    public void setActive(bool value, bool bTemp)
    {
        active = value;
        if (!bTemp)
            PlayerPrefs.SetInt("WeaponActive_" + name, value ? 1 : 0);
    }

    public void setClips(int count, bool bTemp)
    {
        clips = count;
        if (!bTemp)
            PlayerPrefs.SetInt("Clips_" + name, count);
    }
}
