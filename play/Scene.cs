/*
 * Builds the whole first scene from code: Build creates every object by name, adds each script,
 * sets its fields and hooks UI events to script methods. The login objects sit under infoGame and
 * the game world under allGame, which starts hidden; both roots are handed to GameDataSave. Make,
 * Show, Write and Press create a named object that may be hidden, hold text or carry a click
 * listener. Item, Keypad, Door and Still build on them for the pieces that recur. The static
 * playerMove and hud fields are set partway through Build and read by Keypad and Item, so they
 * must be assigned before the first of those calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Scene 0, built in code as the engine would load it: each script on its object, each field and
// UI event set as the scene sets them. Object names are unique; the README lists what a player needs.
public static class Scene
{
    /// <summary>
    /// Read by Keypad, which hands it to each PasswordJudge; it is assigned before the first Keypad
    /// call (room 1), else those judges would get null.
    /// </summary>
    static PlayerMove playerMove;
    /// <summary>
    /// The HUD parent for Item's Press E and step-back notices; were it still null, Make would
    /// create those notices as scene roots instead.
    /// </summary>
    static GameObject hud;

    public static void Build()
    {
        // Index 0 is stare, 1 normal, 2 lock and 3 unlock; each Sprite(i) call makes a new Sprite
        // named after that entry.
        var sprites = new[] { "stare", "normal", "lock", "unlock" };
        Sprite Sprite(int i) => new Sprite { name = sprites[i] };

        // The login screen, shown first.
        var infoGame = Make("infoGame", null);
        // Sits on the login root and later receives both roots, so it is the one script here
        // holding both screens.
        var gameData = infoGame.AddComponent<GameDataSave>();
        gameData.inputFieldAc = Make("accountInput", infoGame).AddComponent<InputField>();
        gameData.inputFieldPa = Make("passwordInput", infoGame).AddComponent<InputField>();
        // The new text passed by the event is discarded; CheckAccount runs on every edit.
        gameData.inputFieldAc.onValueChanged.AddListener(_ => gameData.CheckAccount());
        // The method group binds to this gameData instance when Press runs; the register button
        // then starts with interactable false.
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
        // The leaderboard starts hidden; its button only activates it, and nothing in Build hides
        // it again.
        var leaderboard = Show("leaderboard", infoGame, false);
        Press("leaderboardButton", infoGame, () => leaderboard.SetActive(true));
        var rows = Make("leaderboardRows", leaderboard).AddComponent<GetAllInfo>();
        // The row template is made as a scene root (parent null), given medal and band Images and
        // three empty texts, rank, playerName and time.
        rows.playerInfoPrefeb = Make("playerInfo", null);
        rows.playerInfoPrefeb.AddComponent<PlayerInfo>();
        Make("medal", rows.playerInfoPrefeb).AddComponent<Image>();
        Make("band", rows.playerInfoPrefeb).AddComponent<Image>();
        foreach (var name in new[] { "rank", "playerName", "time" }) Write(name, rows.playerInfoPrefeb, "");
        // KeepAsAsset takes the template out of the scene roots and flags it, so it serves only as
        // GetAllInfo's playerInfoPrefeb.
        Host.KeepAsAsset(rows.playerInfoPrefeb);

        // The game world, shown after login.
        var allGame = Show("allGame", null, false);
        gameData.infoGame = infoGame;
        gameData.allGame = allGame;
        var player = Make("player", allGame);
        // FindWithTag("Player") can return this object only while allGame is active, since that
        // search skips inactive objects.
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        playerMove = player.AddComponent<PlayerMove>();
        // Make sets localPosition, so the camera stays 1.6 units above the player's origin as the
        // player moves.
        playerMove.camera = Make("playerCamera", player, 0, 1.6f, 0).transform;
        playerMove.camera.gameObject.AddComponent<Camera>();
        playerMove.backFin = true;
        hud = Make("hud", allGame);
        playerMove.stareImage = Make("stareIcon", hud).AddComponent<Image>();
        playerMove.lockImage = Make("lockIcon", hud).AddComponent<Image>();
        playerMove.stareSprite = Sprite(0);
        // Chained assignment: normalSprite and the stare icon's starting sprite are one Sprite
        // object, as are lockSp and the lock icon's; stareSprite and unlockSp are separate.
        playerMove.normalSprite = playerMove.stareImage.sprite = Sprite(1);
        playerMove.lockSp = playerMove.lockImage.sprite = Sprite(2);
        playerMove.unlockSp = Sprite(3);

        // Room 1: the keypad door.
        var room1 = Make("room1", allGame);
        // Door runs first, as an argument, so room1Door exists before the keypad; the keypad
        // stands at (0, 1.5, 6) with code "1379", and its returned InputField is not kept.
        Keypad("keypad1", room1, 0, 6, "1379", Door("room1Door", room1));

        // Room 2: the terminal that opens the security door, and the combination lock.
        var room2 = Make("room2", allGame);
        var screen = Write("computerScreen", room2, "SECURITY TERMINAL\nEnter the door code:");
        screen.gameObject.SetActive(false);
        // Passing the screen as what the computer opens means Item makes no step-back notice for
        // it, so its closeObj stays unset.
        var computer = Item("computer", room2, -3, 1, 12, screen.gameObject);
        var terminal = screen.gameObject.AddComponent<ComputerController>();
        terminal.inputFieldCom = Show("computerInput", screen.gameObject, false);
        var terminalInput = terminal.inputFieldCom.AddComponent<InputField>();
        var terminalJudge = terminal.inputFieldCom.AddComponent<PasswordJudgeRoom2>();
        // The judge runs when editing of the terminal input ends, not on each keystroke.
        terminalInput.onEndEdit.AddListener(_ => terminalJudge.judgePassword());
        terminalJudge.doorAnim = Door("securityDoor", room2, 2);
        terminalJudge.playerMove = playerMove;
        terminalJudge.itemInteractor = computer;
        // With no step-back notice on the computer, the judge's notice is the computer's Press E
        // notice.
        terminalJudge.noticeObj = computer.animatorTarget.gameObject;
        terminalJudge.comText = screen;
        terminalJudge.computerController = terminal;
        // The lock opens nothing given, so Item makes a lock2Back notice for it, which becomes the
        // judge's NOTICE.
        var lock2 = Item("lock2", room2, 3, 1, 12);
        var lockJudge = lock2.gameObject.AddComponent<Room2LockJudge>();
        // Four wheels, lock2Wheel1 to lock2Wheel4, each with Left and Right buttons; the tuple
        // after the loop hands wheels[0] to z1 through wheels[3] to z4.
        var wheels = new Room2Locked[4];
        for (var i = 0; i < 4; i++)
        {
            var wheel = Make("lock2Wheel" + (i + 1), lock2.gameObject);
            wheels[i] = wheel.AddComponent<Room2Locked>();
            wheels[i].leftBtn = Make("lock2Wheel" + (i + 1) + "Left", wheel).AddComponent<Button>();
            wheels[i].rightBtn = Make("lock2Wheel" + (i + 1) + "Right", wheel).AddComponent<Button>();
        }
        (lockJudge.z1, lockJudge.z2, lockJudge.z3, lockJudge.z4) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        lockJudge.itemInteractor = lock2;
        lockJudge.NOTICE = lock2.closeObj;
        lockJudge.playerMove = playerMove;
        lockJudge.animator = Still(Make("room2Cabinet", room2));

        // Room 3: six hidden marks.
        var room3 = Make("room3", allGame);
        var drawJudge = room3.AddComponent<Room3DrawJudge>();
        drawJudge.animator1 = Door("room3Door", room3);
        drawJudge.animator2 = Still(Make("room3Drawer", room3));
        // Six marks, room3Mark1 to room3Mark6, each with a Button, an AudioSource and a
        // Room3SpecialFind pointing at the one shared judge.
        for (var i = 1; i <= 6; i++)
        {
            var mark = Make("room3Mark" + i, room3);
            mark.AddComponent<Button>();
            mark.AddComponent<AudioSource>();
            mark.AddComponent<Room3SpecialFind>().drawJudge = drawJudge;
        }

        // Room 4: the tree dial, the switches, the painting and the second keypad.
        var room4 = Make("room4", allGame);
        var tree = Item("tree", room4, -3, 1, 24);
        var treeDial = Make("treeDial", tree.gameObject).AddComponent<Room4TreeRota>();
        treeDial.buttonL = Make("treeLeft", tree.gameObject).AddComponent<Button>();
        treeDial.buttonR = Make("treeRight", tree.gameObject).AddComponent<Button>();
        treeDial.animatorTar = Still(treeDial.gameObject);
        treeDial.interactor = tree;
        var painting = Make("painting", room4);
        var paintingClick = painting.AddComponent<PaintingClick>();
        paintingClick.animator = Still(painting);
        paintingClick.lightObj = Make("paintingLight", painting);
        // The first switch's SwitchController starts disabled and is also the tree dial's
        // switchController.
        var switch1 = Make("switch1", room4);
        switch1.AddComponent<MeshRenderer>();
        treeDial.switchController = switch1.AddComponent<SwitchController>();
        treeDial.switchController.enabled = false;
        treeDial.switchController.paintingAnim = paintingClick.animator;
        // The second switch and the code text start hidden; the text shows "7264", the same string
        // keypad4 checks.
        treeDial.switchController.otherSwitch = Show("switch2", room4, false);
        treeDial.switchController.passwordObj = Write("room4Code", room4, "7264").gameObject;
        treeDial.switchController.passwordObj.SetActive(false);
        // Room4Fix gets keypad4's InputField, the value Keypad returns, plus its own disabled
        // Animator.
        var fix = Make("room4Fix", room4).AddComponent<Room4Fix>();
        fix.inputField = Keypad("keypad4", room4, 3, 24, "7264", Door("room4Door", room4));
        fix.animator = Still(fix.gameObject);

        // Room 5: four dials; their door shows the tableware counter.
        var room5 = Make("room5", allGame);
        // The dial set stands at (0, 1, 30); its four dials dial1 to dial4, each with Left and
        // Right buttons, go in order to room5Rota1 to room5Rota4.
        var dials = Item("dials", room5, 0, 1, 30);
        var dialsJudge = dials.gameObject.AddComponent<Room5RotaJudge>();
        var rotas = new Room5Rota[4];
        for (var i = 0; i < 4; i++)
        {
            rotas[i] = Make("dial" + (i + 1), dials.gameObject).AddComponent<Room5Rota>();
            rotas[i].buttonL = Make("dial" + (i + 1) + "Left", rotas[i].gameObject).AddComponent<Button>();
            rotas[i].buttonR = Make("dial" + (i + 1) + "Right", rotas[i].gameObject).AddComponent<Button>();
        }
        (dialsJudge.room5Rota1, dialsJudge.room5Rota2, dialsJudge.room5Rota3, dialsJudge.room5Rota4) = (rotas[0], rotas[1], rotas[2], rotas[3]);
        // Door puts the Animator and DoorOpenSound on one object, so GetComponent on the returned
        // Animator finds that DoorOpenSound (SpecialIndex 5) to hand it the counter.
        dialsJudge.animatorDoor = Door("room5Door", room5, 5);
        var wares = Show("tablewareCounter", hud, false).AddComponent<PlayerWareCount>();
        dialsJudge.animatorDoor.GetComponent<DoorOpenSound>().wareUI = wares.gameObject;
        (wares.forkCount, wares.knifeCount) = (4, 4);
        wares.forkText = Write("forkCount", wares.gameObject, "");
        wares.knifeText = Write("knifeCount", wares.gameObject, "");

        // The tableware: two places for forks, two for knives, and the judge.
        var tableware = Make("tableware", room5);
        // StartsWith("fork") makes fork true for forkPlace1 and forkPlace2 and false for the knife
        // places; each group gets three hidden pieces, e.g. forkPlace1Piece1 to forkPlace1Piece3,
        // 12 in all, and shares the one counter.
        foreach (var place in new[] { "forkPlace1", "forkPlace2", "knifePlace1", "knifePlace2" })
        {
            var group = Make(place, tableware).AddComponent<tablewareGroup>();
            group.fork = place.StartsWith("fork");
            group.playerWareCount = wares;
            for (var i = 1; i <= 3; i++) Show(place + "Piece" + i, group.gameObject, false);
        }
        var wareJudge = Make("tablewareJudge", room5).AddComponent<tableWareJudge>();
        wareJudge.allWare = tableware;
        wareJudge.animator = Door("tablewareDoor", room5);
        wareJudge.wareUI = wares.gameObject;

        // Room 6: the letters, then the jump game on the cubes.
        var room6 = Make("room6", allGame);
        // The letters item opens nothing given, so it gets a lettersBack notice, used as the
        // judge's noticeObj.
        var letters = Item("letters", room6, 0, 1, 42);
        var lettersInput = Make("lettersInput", letters.gameObject).AddComponent<InputField>();
        var lettersJudge = lettersInput.gameObject.AddComponent<passwordJudgeRoom6>();
        // The judge runs on every change to the input, with the new text discarded; the expected
        // word is "star".
        lettersInput.onValueChanged.AddListener(_ => lettersJudge.judgePassword());
        Press("lettersDel", letters.gameObject, lettersJudge.returnPassword);
        Press("lettersClear", letters.gameObject, lettersJudge.ClearPassword);
        lettersJudge.targetMesh = Make("lettersPanel", letters.gameObject).AddComponent<MeshRenderer>();
        lettersJudge.playerMove = playerMove;
        lettersJudge.itemInteractor = letters;
        lettersJudge.noticeObj = letters.closeObj;
        lettersJudge.corrPass = "star";
        lettersJudge.allShadow = Make("shadows", letters.gameObject);
        for (var i = 1; i <= 4; i++) Make("shadow" + i, lettersJudge.allShadow);
        // The jump script goes on the player, not on room6; its lamp, sounds and door are separate
        // room6 objects.
        var jump = player.AddComponent<Room6Jump>();
        jump.nowIndex = 1;
        jump.meshRenderer = Make("jumpLamp", room6).AddComponent<MeshRenderer>();
        jump.audioSourceRight = Make("jumpRight", room6).AddComponent<AudioSource>();
        jump.audioSourceWrong = Make("jumpWrong", room6).AddComponent<AudioSource>();
        jump.animator = Door("room6Door", room6);
        // One JumpGameStart is shared by the jump script and the letters judge; it starts disabled
        // and points back at the jump script.
        jump.jumpGameStart = lettersJudge.jumpGameStart = Make("jumpStart", room6).AddComponent<JumpGameStart>();
        jump.jumpGameStart.enabled = false;
        jump.jumpGameStart.room6 = jump;
        // For i from 1 to 5 this gives cube1 to cube5 with corrCube true and corrIndex i; i = 6
        // and 7 give wrongCube1 and wrongCube2 with corrCube false and corrIndex 0.
        for (var i = 1; i <= 7; i++)
        {
            var cube = Make(i <= 5 ? "cube" + i : "wrongCube" + (i - 5), room6).AddComponent<wayCube>();
            (cube.corrCube, cube.corrIndex) = (i <= 5, i <= 5 ? i : 0);
        }

        // Room 7: the clock and its key pieces, the key, and the three-wheel lock.
        var room7 = Make("room7", allGame);
        // The clock stands at (-3, 1, 50) and lock7 at (3, 1, 50); both open nothing given, so
        // each gets its own Back notice.
        var clock = Item("clock", room7, -3, 1, 50);
        var clockTime = clock.gameObject.AddComponent<Room7Time>();
        clockTime.interactor = clock;
        clockTime.animator = Still(clock.gameObject);
        // Each loose key piece points at the hidden clock piece of the same number under the
        // clock, and at the clock script.
        for (var i = 1; i <= 2; i++)
        {
            var piece = Make("keyPiece" + i, room7).AddComponent<GetKeyPiece>();
            piece.tarPos = Show("clockPiece" + i, clock.gameObject, false);
            piece.room7Time = clockTime;
        }
        var lock7 = Item("lock7", room7, 3, 1, 50);
        // The Room7Game on the lock is also given to the clock script as game, in one chained
        // assignment.
        var game7 = clockTime.game = lock7.gameObject.AddComponent<Room7Game>();
        var key = Make("clockKey", clock.gameObject).AddComponent<getKey>();
        (key.room7Game, key.interactor) = (game7, clock);
        game7.keyObj = Show("lock7Key", lock7.gameObject, false);
        var locks = new Room7Locked[3];
        for (var i = 0; i < 3; i++)
        {
            locks[i] = Make("lock7Wheel" + (i + 1), lock7.gameObject).AddComponent<Room7Locked>();
            locks[i].upBtn = Make("lock7Wheel" + (i + 1) + "Up", locks[i].gameObject).AddComponent<Button>();
            locks[i].downBtn = Make("lock7Wheel" + (i + 1) + "Down", locks[i].gameObject).AddComponent<Button>();
        }
        (game7.room7Locked1, game7.room7Locked2, game7.room7Locked3) = (locks[0], locks[1], locks[2]);
        game7.animatorTar = Door("room7Door", room7);
        game7.itemInteractor1 = lock7;

        // The final door and its key.
        var finalDoor = Make("finalDoor", allGame, 0, 1, 58).AddComponent<FinalDoor>();
        Still(finalDoor.gameObject);
        // One hidden HUD icon is shared by the door and the key.
        finalDoor.keyUI = Show("finalKeyIcon", hud, false);
        finalDoor.animatorDoor = Door("exitDoor", allGame);
        var finalKey = Make("finalKey", allGame).AddComponent<GetFinalKey>();
        (finalKey.finalDoor, finalKey.keyUI) = (finalDoor, finalDoor.keyUI);

        // The end: the black screen with its end panel, and the end zone.
        var black = Make("blackScreen", hud);
        // Black with alpha 0, so the screen starts fully transparent.
        black.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        var blackCanvas = black.AddComponent<blackCanvas>();
        blackCanvas.gamePanel = Show("endPanel", black, false);
        blackCanvas.costTime = Write("costText", blackCanvas.gamePanel, "");
        Press("restartButton", blackCanvas.gamePanel, blackCanvas.GameRestart);
        blackCanvas.playerMove = playerMove;
        blackCanvas.gameDataSave = gameData;
        // The end zone sits at (0, 0, 62), beyond the final door along z, with a Collider and a
        // SetEnd pointing at the black screen.
        var endZone = Make("endZone", allGame, 0, 0, 62);
        endZone.AddComponent<Collider>();
        endZone.AddComponent<SetEnd>().blackCanvas = blackCanvas;
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        // New objects start as scene roots; localPosition is set after parenting, so x, y and z
        // are relative to the parent whatever SetParent does to position, and world coordinates
        // when there is none.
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
        // The listener is the given delegate itself, so a method group is bound to its target when
        // Press is called.
        b.onClick.AddListener(onClick);
        return b;
    }

    // An item to inspect: its "press E" notice, its camera view just before it, and what it opens:
    // the given object, or else a notice shown while it is inspected and closed when stepping back.
    static ItemInteractor Item(string name, GameObject parent, float x, float y, float z, GameObject opens = null)
    {
        // Each item is inspectable from 2 units and has openSth set; its Press E notice is a
        // hidden HUD child with an Animator, its view camera one unit back along local z.
        // Item("lock2", …) makes lock2PressE, lock2PressEText, lock2View, lock2Back and
        // lock2BackText.
        var item = Make(name, parent, x, y, z).AddComponent<ItemInteractor>();
        item.maxDis = 2;
        item.animatorTarget = Show(name + "PressE", hud, false).AddComponent<Animator>();
        Write(name + "PressEText", item.animatorTarget.gameObject, "Press E");
        item.tarCam = Make(name + "View", item.gameObject, 0, 0, -1).AddComponent<Camera>();
        item.openSth = true;
        item.openObj = opens;
        if (opens == null)
        {
            item.closeSth = true;
            // With nothing to open, openObj and closeObj are the same hidden notice object.
            item.openObj = item.closeObj = Show(name + "Back", hud, false);
            Write(name + "BackText", item.openObj, "Press Q to step back");
        }
        return item;
    }

    // A keypad item: its input with PasswordJudge, and the Enter, Clear and Del (back) keys.
    static InputField Keypad(string name, GameObject parent, float x, float z, string code, Animator door)
    {
        // Each keypad stands 1.5 units up; it passes no opens, so its step-back notice becomes the
        // judge's noticeObj.
        var item = Item(name, parent, x, 1.5f, z);
        var input = Make(name + "Input", item.gameObject);
        var field = input.AddComponent<InputField>();
        var judge = input.AddComponent<PasswordJudge>();
        judge.NormalSource = input.AddComponent<AudioSource>();
        judge.PasswordSource = item.gameObject.AddComponent<AudioSource>();
        judge.doorAnim = door;
        judge.playerMove = playerMove;
        judge.itemInteractor = item;
        judge.noticeObj = item.closeObj;
        judge.corrPass = code;
        // Enter has isEnter, Clear has isClear and Del has both false, e.g. keypad1Enter,
        // keypad1Clear and keypad1Del, all tied to this judge.
        foreach (var (key, enter, clear) in new[] { ("Enter", true, false), ("Clear", false, true), ("Del", false, false) })
        {
            var machineKey = Make(name + key, item.gameObject).AddComponent<MachineKeyCode>();
            (machineKey.isEnter, machineKey.isClear, machineKey.passwordJudge) = (enter, clear, judge);
        }
        return field;
    }

    // An animation that waits to be played.
    static Animator Still(GameObject o)
    {
        var animator = o.AddComponent<Animator>();
        animator.enabled = false;
        return animator;
    }

    // A door: its animation, its sound and DoorOpenSound.
    static Animator Door(string name, GameObject parent, int specialIndex = 0)
    {
        // SpecialIndex defaults to 0; only the security door (2) and room 5's door (5) pass
        // another value.
        var door = Make(name, parent);
        door.AddComponent<AudioSource>();
        door.AddComponent<DoorOpenSound>().SpecialIndex = specialIndex;
        return Still(door);
    }
}
