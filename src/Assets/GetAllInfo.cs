/*
 * Builds the leaderboard each time the object is enabled. It destroys the previous rows, reads
 * every JSON save under GameSave and keeps finished runs (costTime of zero or more) keyed by time.
 * It then sorts them ascending and spawns one PlayerInfo row per entry with its rank.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
public class GetAllInfo : MonoBehaviour
{
    public Dictionary<float, string> info = new Dictionary<float, string>(); 
    public GameObject playerInfoPrefeb;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnEnable()
    {
        allPlayerInfo();
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void allPlayerInfo()
    {
        info.Clear();
        for(int i = 0; i < transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays stable while this
            // loop runs.
            Destroy(transform.GetChild(i).gameObject);
        }
        string[] files = Directory.GetFiles(Application.persistentDataPath +"/GameSave","*.json",SearchOption.AllDirectories);
        for (int i = 0; i < files.Length; i++)
        {
            if (File.Exists(files[i]))
            {
                StreamReader st = new StreamReader(files[i]);
                string jsonStr = st.ReadToEnd();
                st.Close();
                PlayerSav playerInfo = JsonUtility.FromJson<PlayerSav>(jsonStr);
                if (playerInfo.costTime >= 0)
                {
                    info.Add(playerInfo.costTime,playerInfo.account);
                }
            }
        }
        info = info.OrderBy(o => o.Key).ToDictionary(p => p.Key, p => p.Value);
        for (int i = 0; i < info.Count; i++)
        {
            GameObject thisObj = Instantiate(playerInfoPrefeb,transform);
            // Rows are read by position from the sorted dictionary, so the fastest time gets index
            // 1 and PlayerInfo colours it as first place.
            KeyValuePair<float, string> thisInfo = info.ElementAt(i);
            thisObj.GetComponent<PlayerInfo>().costTime = thisInfo.Key;
            thisObj.GetComponent<PlayerInfo>().playerID = thisInfo.Value;
            thisObj.GetComponent<PlayerInfo>().index = i + 1;
        }

    }
}
