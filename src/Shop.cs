using System;

public static class Shop
{
    /// <summary>
    /// Buys as many as the coins pay for, up to count, and takes their price from the coins.
    /// Returns how many were bought: 0 when the coins don't cover one.
    /// </summary>
    public static int Buy(int count, int unitPrice)
    {
        int bought = Math.Min(count, PlayerRManager.player.coins / unitPrice);
        if (bought <= 0)
            return 0;
        PlayerRManager.player.setCoins(PlayerRManager.player.coins - bought * unitPrice);
        return bought;
    }
}
