/*
 * A map with a price. It counts as owned when its price is 0 or when its MapActive_ key holds 1,
 * and setActive saves that key.
 */
using UnityEngine;

public class MapR
{
    public string name;
    public int price;
    public bool active;

    public MapR(string name, int price)
    {
        this.name = name;
        this.price = price;
        active = price == 0 || PlayerPrefs.GetInt("MapActive_" + name, 0) == 1;
    }

    public void setActive(bool value)
    {
        active = value;
        PlayerPrefs.SetInt("MapActive_" + name, value ? 1 : 0);
    }
}
