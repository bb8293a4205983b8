/*
 * Handles account registration, login and saving run times as one JSON file per account, named
 * Sav_<account>.json, under persistentDataPath/GameSave. FixedUpdate mirrors the two input fields
 * into account and password, which playerCreate and saveData write out; login reads the file back
 * and compares passwords. A new account is written with costTime -1, and GetAllInfo lists only
 * saves with a time of zero or more. Start must have created the folder before any write, since
 * StreamWriter does not create directories.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
public class GameDataSave : MonoBehaviour
{
    public string account;
    public string password;
    public string id;
    public InputField inputFieldAc;
    public InputField inputFieldPa;
    private string savePath;
    public Button resBtn;
    public Button logBtn;
    public GameObject redUI;
    public GameObject greenUI;
    public GameObject loginError;
    public GameObject allGame;
    public GameObject infoGame;
    // Start is called before the first frame update
    void Start()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/GameSave"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/GameSave");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
        // Copied every physics step, so the saved values are whatever the fields held at the last
        // fixed update.
        account = inputFieldAc.text;
        password = inputFieldPa.text;
    }
    //创建存档
    public void playerCreate()
    {
        savePath = Application.persistentDataPath + "/GameSave/" + "Sav_"  + 
            inputFieldAc.text + ".json";
        // An existing save is never overwritten here. Running CheckAccount afterwards turns the
        // indicator red and disables the register button for the now-taken name.
        if (!File.Exists(savePath))
        {
            PlayerSav playerSav = new PlayerSav()
            {
                account = account,
                password = password,
                costTime = -1
            };
            string info = JsonUtility.ToJson(playerSav);
            StreamWriter stream = new StreamWriter(savePath);
            stream.Write(info);
            stream.Close();
            CheckAccount();
        }
    }
    //保存存档
    public void saveData(float costTime)
    {
        savePath = Application.persistentDataPath + "/GameSave/" + "Sav_" +
            inputFieldAc.text + ".json";
        PlayerSav playerSav = new PlayerSav()
        {
            account = account,
            password = password,
            costTime = costTime
        };
        string info = JsonUtility.ToJson(playerSav);
        // Overwrites the account's file with the final time, replacing the -1 written at
        // registration.
        StreamWriter stream = new StreamWriter(savePath);
        stream.Write(info);
        stream.Close();
    }
    //检查账号是否存在
    public void CheckAccount()
    {
        resBtn.interactable = false;
        redUI.SetActive(false);
        greenUI.SetActive(false);
        if(inputFieldAc.ToString() != string.Empty)
        {
            savePath = Application.persistentDataPath + "/GameSave/" + "Sav_" +
            inputFieldAc.text + ".json";
            // A red indicator and a disabled register button mark a taken name; green and enabled
            // mark a free one.
            if (File.Exists(savePath))
            {
                redUI.SetActive(true);
                resBtn.interactable = false;
            }
            else
            {
                greenUI.SetActive(true);
                resBtn.interactable = true;
            }
        }
        else
        {
            greenUI.SetActive(true);
            resBtn.interactable = true;
        }
    }
    //登陆游戏
    public void playerLogin()
    {
        savePath = Application.persistentDataPath + "/GameSave/" + "Sav_" +
            inputFieldAc.text + ".json";
        if (File.Exists(savePath))
        {
            StreamReader st = new StreamReader(savePath);
            string jsonStr = st.ReadToEnd();
            st.Close();
            PlayerSav playerInfo = JsonUtility.FromJson<PlayerSav>(jsonStr);
            // A missing file and a wrong password both show the same loginError object.
            if (inputFieldPa.text == playerInfo.password)
            {
                startGame();
            }
            else
            {
                loginError.SetActive(true);
            }
        }
        else
        {
            loginError.SetActive(true);
        }
    }
    //开始游戏
    public void startGame()
    {
        infoGame.SetActive(false);
        allGame.SetActive(true);
    }
}
