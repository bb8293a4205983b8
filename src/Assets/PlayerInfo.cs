/*
 * Fills one leaderboard row in Start from fields that GetAllInfo sets just after Instantiate;
 * Start runs later, so those values are already in place. Ranks 1 to 3 get distinct colours on the
 * first two child images, and all others are white. Children 2, 3 and 4 show rank, name and time.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerInfo : MonoBehaviour
{
    public float costTime;
    public string playerID;
    private Color colorSpec;
    public int index;
    // Start is called before the first frame update
    void Start()
    {
        switch (index)
        {
            case 1:
                colorSpec = Color.yellow;
                break;
            case 2:
                colorSpec = new Color(0.45490196f, 0.45490196f, 0.45490196f, 1);
                break;
            case 3:
                colorSpec = new Color(0.62352943f, 0.35686275f, 0.003921569f, 1);
                break;
            default:
                colorSpec = Color.white;
                break;
        }
        transform.GetChild(0).GetComponent<Image>().color = colorSpec;
        transform.GetChild(1).GetComponent<Image>().color = colorSpec;
        transform.GetChild(2).GetComponent<Text>().text = index.ToString();
        transform.GetChild(3).GetComponent<Text>().text = playerID;
        // Example: 3725.6 s truncates to 3725, giving 1 h, 62 - 60 = 2 m and 5 s, shown as 1h2m5s;
        // 75 s shows as 1m15s and 42.9 s as 42s.
        int hour = (int)costTime / 3600;
        int second;
        int minute = (int)(costTime / 60) - 60 * hour;
        second = (int)costTime % 60;
        if (hour > 0)
        {
            transform.GetChild(4).GetComponent<Text>().text = hour.ToString() + "h" + minute.ToString() + "m" + second.ToString() + "s";
        }
        else if (minute > 0)
        {
            transform.GetChild(4).GetComponent<Text>().text = minute.ToString() + "m" + second.ToString() + "s";
        }
        else
        {
            transform.GetChild(4).GetComponent<Text>().text = second.ToString() + "s";
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
