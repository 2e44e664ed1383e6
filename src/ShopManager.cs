/*
 * Keeps run statistics and the coin total in PlayerPrefs. On the first launch Start writes default
 * values, and every Start then loads the stored values into ObstaclesCollisions and StatsManager.
 * DataFromDevice moves nine values in one direction between those fields and string keys through
 * UpdateDataInDevice. AddCoins adds fixed coin bundles to BoatTotalCoins.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour
{
    public int[] CostofBullets;

    public int[] CostofHealth;

    public int[] Boat1Textures;

    public int[] Boat2Textures;

    public int totalcoins;

    public StatsManager statsmanager;


    public static bool is_tutorial_needed;

    void Start()
    {
        // An empty FirstTime means a first launch. Saving the current fields first gives every key
        // a number, since int.Parse would throw on the empty string a missing key returns.
        if (PlayerPrefs.GetString("FirstTime") == string.Empty)
        {
            DataFromDevice(false);

            // Starting ammo, paint and sound settings are written before checksoundstatus reads
            // the sound keys.
            PlayerPrefs.SetInt("BoatRemainingBullets", 350);

            PlayerPrefs.SetInt("BoatPaint1", 1);

            PlayerPrefs.SetString("boatMusic", "MusicOn");
            PlayerPrefs.SetString("BoatSFX", "SFXOn");

            Camera.main.GetComponent<SoundManager>().checksoundstatus();

            // Set last, so the first-launch defaults are written only once.
            PlayerPrefs.SetString("FirstTime", "Done");
        }

        DataFromDevice(true);
    }

    /// <summary>
    /// True loads each field by parsing its stored string; the current value passed in is then
    /// ignored. False saves each value floored with Mathf.FloorToInt, so totalcoins 340 is stored
    /// as "340" and read back as 340.
    /// </summary>
    public void DataFromDevice(bool isdatafromdevice)
    {
        if (isdatafromdevice)
        {
            // totalcoins lives on the Collisioncheck object's ObstaclesCollisions rather than on
            // statsmanager.
            GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().totalcoins =
                int.Parse(UpdateDataInDevice("totalcoins",
                    GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().totalcoins.ToString(),
                    isdatafromdevice));

            statsmanager.distancecovered =
                int.Parse(UpdateDataInDevice("distance", Mathf.FloorToInt(statsmanager.distancecovered).ToString(),
                    isdatafromdevice));

            statsmanager.obstaclesdestroyed =
                int.Parse(UpdateDataInDevice("obstacles",
                    Mathf.FloorToInt(statsmanager.obstaclesdestroyed).ToString(), isdatafromdevice));

            statsmanager.levelcleared =
                int.Parse(UpdateDataInDevice("level", Mathf.FloorToInt(statsmanager.levelcleared).ToString(),
                    isdatafromdevice));



            statsmanager.temptotalscore =
                int.Parse(UpdateDataInDevice("tempscore", Mathf.FloorToInt(statsmanager.temptotalscore).ToString(),
                    isdatafromdevice));

            statsmanager.lifetotalscore =
                int.Parse(UpdateDataInDevice("lifescore", Mathf.FloorToInt(statsmanager.lifetotalscore).ToString(),
                    isdatafromdevice));

            statsmanager.lifedistancecovered =
                int.Parse(UpdateDataInDevice("lifedistance",
                    Mathf.FloorToInt(statsmanager.lifedistancecovered).ToString(), isdatafromdevice));

            statsmanager.lifeobstaclesdestroyed =
                int.Parse(UpdateDataInDevice("lifeobstacles",
                    Mathf.FloorToInt(statsmanager.lifeobstaclesdestroyed).ToString(), isdatafromdevice));

            statsmanager.lifelevelcleared =
                int.Parse(UpdateDataInDevice("lifelevel", Mathf.FloorToInt(statsmanager.lifelevelcleared).ToString(),
                    isdatafromdevice));
        }
        else
        {
            // In the save direction the returned empty strings are discarded.
            UpdateDataInDevice("totalcoins",
                GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().totalcoins.ToString(),
                isdatafromdevice);

            UpdateDataInDevice("distance", Mathf.FloorToInt(statsmanager.distancecovered).ToString(),
                isdatafromdevice);

            UpdateDataInDevice("obstacles", Mathf.FloorToInt(statsmanager.obstaclesdestroyed).ToString(),
                isdatafromdevice);

            UpdateDataInDevice("level", Mathf.FloorToInt(statsmanager.levelcleared).ToString(), isdatafromdevice);



            UpdateDataInDevice("tempscore", Mathf.FloorToInt(statsmanager.temptotalscore).ToString(),
                isdatafromdevice);

            UpdateDataInDevice("lifescore", Mathf.FloorToInt(statsmanager.lifetotalscore).ToString(),
                isdatafromdevice);

            UpdateDataInDevice("lifedistance", Mathf.FloorToInt(statsmanager.lifedistancecovered).ToString(),
                isdatafromdevice);

            UpdateDataInDevice("lifeobstacles", Mathf.FloorToInt(statsmanager.lifeobstaclesdestroyed).ToString(),
                isdatafromdevice);

            UpdateDataInDevice("lifelevel", Mathf.FloorToInt(statsmanager.lifelevelcleared).ToString(),
                isdatafromdevice);

        }

    }

    /// <summary>
    /// Saving stores id under key and returns an empty string; loading returns the stored string,
    /// which is empty when the key was never set.
    /// </summary>
    public string UpdateDataInDevice(string key, string id, bool isFromDevice)
    {
        if (!isFromDevice)
        {
            PlayerPrefs.SetString(key, id);
            return string.Empty;
        }
        return PlayerPrefs.GetString(key);
    }

    /// <summary>
    /// Request 1 adds 1000, 2 adds 2500, 3 adds 5000, 4 adds 12000 and 5 adds 25000; any other
    /// number changes nothing. For example, a stored 300 followed by AddCoins(2) gives 2800.
    /// </summary>
    public static void AddCoins(int pRequestedNo)
    {
        switch (pRequestedNo)
        {
            case 1:
                PlayerPrefs.SetInt("BoatTotalCoins", PlayerPrefs.GetInt("BoatTotalCoins") + 1000);
                break;
            case 2:
                PlayerPrefs.SetInt("BoatTotalCoins", PlayerPrefs.GetInt("BoatTotalCoins") + 2500);
                break;
            case 3:
                PlayerPrefs.SetInt("BoatTotalCoins", PlayerPrefs.GetInt("BoatTotalCoins") + 5000);
                break;
            case 4:
                PlayerPrefs.SetInt("BoatTotalCoins", PlayerPrefs.GetInt("BoatTotalCoins") + 12000);
                break;
            case 5:
                PlayerPrefs.SetInt("BoatTotalCoins", PlayerPrefs.GetInt("BoatTotalCoins") + 25000);
                break;
        }
    }
}
