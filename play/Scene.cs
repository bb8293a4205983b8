using System;
using UnityEngine;
using UnityEngine.UI;

// Scene 0, built in code as the engine would load it: each script on its object, each field and
// UI event set as the scene sets them. Object names are unique; the README lists what a player needs.
public static class Scene
{
    public static void Build()
    {
        var sprites = new[] { "stare", "normal", "lock", "unlock" };
        Sprite Sprite(int i) => new Sprite { name = sprites[i] };

        // The login screen, shown first.
        var infoGame = Make("infoGame", null);
        var gameData = infoGame.AddComponent<GameDataSave>();
        gameData.inputFieldAc = Make("accountInput", infoGame).AddComponent<InputField>();
        gameData.inputFieldPa = Make("passwordInput", infoGame).AddComponent<InputField>();
        gameData.inputFieldAc.onValueChanged.AddListener(_ => gameData.CheckAccount());
        gameData.resBtn = Press("registerButton", infoGame, gameData.playerCreate);
        gameData.resBtn.interactable = false;
        gameData.logBtn = Press("loginButton", infoGame, gameData.playerLogin);
        gameData.redUI = Show("redMark", infoGame, false);
        gameData.greenUI = Show("greenMark", infoGame, false);
        gameData.redUI.AddComponent<Image>().color = new Color(1, 0, 0, 1);
        gameData.greenUI.AddComponent<Image>().color = Color.green;
        gameData.loginError = Show("loginError", infoGame, false);
        gameData.loginError.AddComponent<CanvasGroup>();
        gameData.loginError.AddComponent<noticeAuto>();
        Write("loginErrorText", gameData.loginError, "Wrong account or password");
        var leaderboard = Show("leaderboard", infoGame, false);
        Press("leaderboardButton", infoGame, () => leaderboard.SetActive(true));
        var rows = Make("leaderboardRows", leaderboard).AddComponent<GetAllInfo>();
        rows.playerInfoPrefeb = Make("playerInfo", null);
        rows.playerInfoPrefeb.AddComponent<PlayerInfo>();
        Make("medal", rows.playerInfoPrefeb).AddComponent<Image>();
        Make("band", rows.playerInfoPrefeb).AddComponent<Image>();
        foreach (var name in new[] { "rank", "playerName", "time" }) Write(name, rows.playerInfoPrefeb, "");
        Host.KeepAsAsset(rows.playerInfoPrefeb);

        // The game world, shown after login.
        var allGame = Show("allGame", null, false);
        gameData.infoGame = infoGame;
        gameData.allGame = allGame;
        var player = Make("player", allGame);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        var playerMove = player.AddComponent<PlayerMove>();
        playerMove.camera = Make("playerCamera", player, 0, 1.6f, 0).transform;
        playerMove.camera.gameObject.AddComponent<Camera>();
        playerMove.backFin = true;
        var hud = Make("hud", allGame);
        playerMove.stareImage = Make("stareIcon", hud).AddComponent<Image>();
        playerMove.lockImage = Make("lockIcon", hud).AddComponent<Image>();
        playerMove.stareSprite = Sprite(0);
        playerMove.normalSprite = playerMove.stareImage.sprite = Sprite(1);
        playerMove.lockSp = playerMove.lockImage.sprite = Sprite(2);
        playerMove.unlockSp = Sprite(3);

        // Room 1.
        var room1 = Make("room1", allGame, 0, 0, 0);
        var keypad1 = Item("keypad1", room1, hud, 0, 1.5f, 6);

        // The end: the black screen with its end panel, and the end zone.
        var black = Make("blackScreen", hud);
        black.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        var blackCanvas = black.AddComponent<blackCanvas>();
        blackCanvas.gamePanel = Show("endPanel", black, false);
        blackCanvas.costTime = Write("costText", blackCanvas.gamePanel, "");
        Press("restartButton", blackCanvas.gamePanel, blackCanvas.GameRestart);
        blackCanvas.playerMove = playerMove;
        blackCanvas.gameDataSave = gameData;
        var endZone = Make("endZone", allGame, 0, 0, 62);
        endZone.AddComponent<Collider>();
        endZone.AddComponent<SetEnd>().blackCanvas = blackCanvas;
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Show(string name, GameObject parent, bool shown)
    {
        var o = Make(name, parent);
        o.SetActive(shown);
        return o;
    }

    static Text Write(string name, GameObject parent, string text)
    {
        var t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Press(string name, GameObject parent, Action onClick)
    {
        var b = Make(name, parent).AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    // An item to inspect: its "press E" notice, its camera view just before it, and the notice
    // shown while it is inspected (what it opens and closes).
    static ItemInteractor Item(string name, GameObject parent, GameObject hud, float x, float y, float z)
    {
        var item = Make(name, parent, x, y, z).AddComponent<ItemInteractor>();
        item.maxDis = 2;
        item.animatorTarget = Show(name + "PressE", hud, false).AddComponent<Animator>();
        Write(name + "PressEText", item.animatorTarget.gameObject, "Press E");
        item.tarCam = Make(name + "View", item.gameObject, 0, 0, -1).AddComponent<Camera>();
        item.openSth = item.closeSth = true;
        item.openObj = item.closeObj = Show(name + "Back", hud, false);
        Write(name + "BackText", item.openObj, "Press Q to step back");
        return item;
    }
}
