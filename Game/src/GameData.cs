/*
 * Static wrappers around PlayerPrefs that keep the game's progress: the purchase flag, where the
 * player came from, the selected car, stars, best scores and unlock flags for each level, the
 * current level, and gems and coins. Flags are stored as the string "true". Values for one level
 * or one player are stored under a key with the number appended, such as "StarsOfLevel3". Getters
 * with no default return 0 or an empty string for keys that were never set, as PlayerPrefs does.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

	public static bool IsMultiplayerPurchased()
	{
		// Only the exact string "true" counts as purchased; any other stored text, or a key that
		// was never set, reads as false.
		if(PlayerPrefs.GetString("IsMultiplayerPurchased")=="true")
		{
			return true;
		}
		return false;
	}

	public static void MultiiPlayerPurchasedSucc()
	{
		PlayerPrefs.SetString("IsMultiplayerPurchased","true");
	}
	public static void SetComeFrom(string _from)
	{
		PlayerPrefs.SetString("ComeFrom",_from);
	} 

	public static string GetComeFrom()
	{
		return PlayerPrefs.GetString("ComeFrom");
	}
		public static int GetCurrentPlayer()
    {
        return  PlayerPrefs.GetInt("CurrentPlayer",1);
    }

    public static void SetCurrentPlayerTo(int _to)
    {
         PlayerPrefs.SetInt("CurrentPlayer",_to);
    }

    public static int GetStarsOfLevel(int levelNo)
    {
        return PlayerPrefs.GetInt("StarsOfLevel" + levelNo,0);
    }

    public static void SetStarsOfLevel(int level,int nStars)
    {
        PlayerPrefs.SetInt("StarsOfLevel" + level, nStars);
    }

    public static int GetBestScoreOfLevel(int levelNo)
    {
        return PlayerPrefs.GetInt("BestScoreOfLevel" + levelNo);
    }
    public static void SetBestScoreOfLevel(int levelNo,int score)
    {
        PlayerPrefs.SetInt("BestScoreOfLevel" + levelNo,score);
    }

    

    public static void SetLevel(int no)
    {
        PlayerPrefs.SetInt("Level", no);
    }

    public static int GetLevel()
    {
        return PlayerPrefs.GetInt("Level", 1);
    }

    public static int GetGems()
    {
        return PlayerPrefs.GetInt("Gems");
    }
    public static void SetGems(int val)
    {
        PlayerPrefs.SetInt("Gems",val);
    }
    public static int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins");
    }
    public static void SetCoins(int val)
    {
        PlayerPrefs.SetInt("Coins", val);
    }

    public static void SetPlayerLockTo(string lockVal, int playerNo)
    {
        PlayerPrefs.SetString("IsPlayer" + playerNo + "Unlock", lockVal);
    }
    public static bool IsPlayerUnlock(int playerNo)
    {
        // Player 1, like level 1 below, counts as unlocked with no stored flag; any other number
        // needs the exact string "true".
        if (PlayerPrefs.GetString("IsPlayer" + playerNo + "Unlock") == "true" || playerNo == 1)
            return true;

        return false;
    }

    public static bool IsLevelUnLock(int levelNo)
    {
        if (PlayerPrefs.GetString("IsLevel" + levelNo + "Unlock") == "true" || levelNo == 1)
        {
            return true;
        }

        return false;
    }
    public static void SetLevelLockTo(string lockVal, int levelNo)
    {
        PlayerPrefs.SetString("IsLevel" + levelNo + "Unlock", lockVal);
    }

}
