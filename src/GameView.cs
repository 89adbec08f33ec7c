/*
 * Runs an endless side-scrolling run in which the player rides a row of pooled blocks that all
 * scroll left under one shared parent. OnOpen, or NoVideoReGame after a completed video, lays the
 * opening blocks, spawns the player and subscribes to its move, game-over and star events.
 * FixedUpdate then raises the speed, recycles the head block every 30 fixed steps while appending
 * a random new one, and finds the block under the player. Stepping onto a block whose left height
 * differs from the current block's right height ends the run; a matching one adds that block's
 * width to the wave count. In guide mode a height change freezes time until Move receives the
 * matching step.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class GameView : BaseView
{
    /// <summary>
    /// Set in OnInit so other code can reach the live view through this static.
    /// </summary>
    public static GameView instance = null;
    public GameObject pause_btn;

    /// <summary>
    /// Ordered left to right: index 0 is the head block that gets recycled, and the last entry is
    /// the trail block that new blocks are placed after.
    /// </summary>
    private List<Block> blockList = new List<Block>();
    /// <summary>
    /// Block currently under the player; CheckCurBlock replaces it and Update passes it to
    /// player.RefreshPos.
    /// </summary>
    private Block curBlock;
    private Block nextBlock;
    /// <summary>
    /// Set when the player met a block whose left edge is at or above the current block's right
    /// edge; DoGameover then shakes the camera once and clears it.
    /// </summary>
    private static bool blockLower;

    public Transform guidePart;
    /// <summary>
    /// Step (1, -1 or 2) that Move must receive to resume time during the guide; reset to 0 once
    /// matched.
    /// </summary>
    private int guideStep;
    private int nextBlockLeft;

    public Action gameover_action;
    public static bool isGameover;

    //速度参数
    private float stepVal;
    private float stepTwoVal;
    /// <summary>
    /// Ticks stored by OnApplicationPause and compared when focus returns.
    /// </summary>
    private long timetick;

    public bool showedVideo;
    private bool isGuide;
    /// <summary>
    /// Guide prompts answered so far; the guide ends after the fourth.
    /// </summary>
    private int guidePartCnt;

    /// <summary>
    /// When true at OnOpen, the view restarts through NoVideoReGame instead of a fresh setup;
    /// NoVideoReGame clears it.
    /// </summary>
    public static bool Completed;

    private Player player;
    /// <summary>
    /// False while the player flies in from AddPlayer; Update and Move ignore the player until the
    /// entry tween completes.
    /// </summary>
    public static bool isController;
    private float moveSpeed;
    private int minSpeed;
    private int maxSpeed;
    /// <summary>
    /// Difficulty tier read by SpeedController; AddBlock raises it each time crossCnt reaches zero.
    /// </summary>
    private int level;
    /// <summary>
    /// Blocks left before the next cross block; AddBlock decrements it once per block and resets it
    /// to 50 when it reaches zero.
    /// </summary>
    private int crossCnt = 50;

    public Text wave_t;
    public static int wave_cnt;
    public Text star_t;
    public static int star_cnt;

    /// <summary>
    /// True while the 0.08 s hop tween from Move runs, so a second step cannot start.
    /// </summary>
    public static bool isMoving;
    private float stepMax = 1f;

    private bool canController = true;
    //加速系数
    private float moveAcc = .1f;
    //是否在加速
    private bool isAccing = true;

    private Transform gameWorld;
    /// <summary>
    /// Parent of every block; Update translates only this object, so all blocks scroll together.
    /// </summary>
    GameObject blockGroup;

    /// <summary>
    /// Fixed-step countdown: the head block is tested for leaving the screen only when it hits
    /// zero, once per 30 steps.
    /// </summary>
    private int checkCnt = 30;
    /// <summary>
    /// Two reused smoke effects placed at the left and right ends of a stepped block.
    /// </summary>
    private ParticleSystem[] houseSmokes = new ParticleSystem[2];

    List<Wave> wave_list = new List<Wave>();
    
    public override void OnInit() {
        base.OnInit();
        instance = this;
    }

    /// <summary>
    /// crossCnt overrides the requested type: from a count of 50 the first call (49) is forced
    /// flat, calls reaching 3 and 2 are flat, and calls reaching 1 and 0 become cross blocks of
    /// type Long, with 0 raising level and resetting the count to 50.
    /// </summary>
    private Block AddBlock(BlockType btype) {
        crossCnt--;
        GameObject block = null;

        if (crossCnt >= 2 && crossCnt < 4) {
            btype = BlockType.H;
        }

        if (crossCnt > 48) {
            btype = BlockType.H;
        }

        if (crossCnt < 2) {

            if (crossCnt == 0) {
                level++;
                crossCnt = 50;
            }

            block = QPool.instance.Get("block_cross");
            if (null == block) {
                block = GameObject.Instantiate(ResManager.blockCross_prefab);
            }
            // The name doubles as the pool key that QPool.To uses when the block is returned.
            block.name = "block_cross";
            btype = BlockType.Long;
        }
        else if (btype.Equals(BlockType.Long)) {
            block = QPool.instance.Get("block_long");
            if (null == block) {
                block = GameObject.Instantiate(ResManager.blockLong_prefab);
            }
            block.name = "block_long";
        }
        else {
            block = QPool.instance.Get("block");
            if (null == block) {
                block = GameObject.Instantiate(ResManager.block_prefab);
            }
            block.name = "block";
        }

        block.transform.SetParentAndNormalize(blockGroup.transform);

        Block b = block.GetComponent<Block>();
        Block trail = GetTrailBlock();

        if (null != trail) {
            // x follows the trail block at 6 units per width; the height argument is the trail's
            // right height, one higher for an Up block.
            int up = btype.Equals(BlockType.Up) ? -1 : 0;
            b.SetPos(trail.transform.position.x + trail.width * 6, trail.right - up, btype);

        }
        else {
            // The first block of an empty list starts at x -12, height 0.
            b.SetPos(-12, 0, btype);
        }

        blockList.Add(b);

        return b;
    }

    /// <summary>
    /// Starts the pooled player at (-8, 2), spins it once and tweens it to Player.PlayerPosX and y
    /// -0.85 over 0.8 s; control is granted only when the y tween completes, and the camera starts
    /// following it.
    /// </summary>
    private Player AddPlayer() {
        GameObject player = QPool.instance.Get("player");

        if (null == player) {
            player = GameObject.Instantiate(ResManager.player_prefab);
        }

        player.transform.SetParentAndNormalize(gameWorld);

        player.name = "player";

        isController = false;
        player.transform.PosX(-8);
        player.transform.PosY(2);
        player.transform.DORotate(new Vector3(0f, 0f, -360f), 1f, RotateMode.LocalAxisAdd);
        player.transform.DOMoveX(Player.PlayerPosX, .8f);
        player.transform.DOMoveY(-.85f, .8f).OnComplete(() => {
            isController = true;
        });

        Player p = player.GetComponent<Player>();

        this.player = p;

        QCam.instance.cameraTarget = p.transform;
        QCam.instance.isFollow = true;

        return p;
    }

    /// <summary>
    /// Finds the block other than curBlock whose span covers Player.PlayerPosX; a block spans x-3
    /// to x-3+6*width, shifted right by 0.8 (0.81 at the right end), so a width-2 block at x 10
    /// covers 7.8 to 19.81. Entering it while controllable ends the game unless curBlock.right
    /// equals its left height; on a match the finished block's width is added to the wave count.
    /// </summary>
    private void CheckCurBlock() {
        float left = 0;
        float right = 0;

        for (int i = 0; i < blockList.Count; i++) {
            if (null != curBlock && curBlock.Equals(blockList[i])) {
                continue;
            }

            left = blockList[i].transform.position.x - 3;
            right = left + 6 * blockList[i].width;

            left += .8f;
            right += .81f;


            if (left < Player.PlayerPosX && right > Player.PlayerPosX) {
                if (null != curBlock && isController) {
                    if (curBlock.right != blockList[i].left) {

                        if(curBlock.right <= blockList[i].left) {
                            blockLower = true;
                        }

                        Debug.Log(curBlock.right + " / " + blockList[i].left);

                        Debug.Log("死亡");
                        DoGameover();
                        return;
                    }
                    else {
                        AddWaveCnt(curBlock.width);
                    }
                }

                curBlock = blockList[i];

                nextBlock = blockList[i + 1];

                // A step is needed ahead: acceleration stops and speed drops to 80%, which
                // SpeedController then clamps to at least minSpeed; in the guide, a difference of
                // 1, -1 or 2 shows the matching prompt after 0.4 s.
                if (!nextBlock.left.Equals(curBlock.right)) {
                    isAccing = false;
                    moveSpeed = moveSpeed * .8f;
                    if (isGuide) {
                        if (nextBlock.left - curBlock.right == 1) {
                            StartCoroutine(DoForceGuide(.4f, 1));
                        }
                        if (nextBlock.left - curBlock.right == -1) {
                            StartCoroutine(DoForceGuide(.4f, -1));
                        }
                        if (nextBlock.left - curBlock.right == 2) {
                            StartCoroutine(DoForceGuide(.4f, 2));
                        }
                    }
                }

                // Landing on a long block in the guide prompts a one-step rise after 0.2 s.
                if (isGuide && curBlock.btype.Equals(BlockType.Long)) {
                    StartCoroutine(DoForceGuide(.2f, 1));
                }
            }
        }
    }

    /// <summary>
    /// Records the expected step and shows only its prompt after hiding all three; WaitForSeconds
    /// uses scaled time, so the wait must finish before timeScale is set to 0, and Move sets it
    /// back to 1.
    /// </summary>
    private IEnumerator DoForceGuide(float delay, int step) {
        yield return new WaitForSeconds(delay);

        guideStep = step;

        guidePart.Find("OneUp").gameObject.SetActive(false);
        guidePart.Find("OneDown").gameObject.SetActive(false);
        guidePart.Find("TwoUp").gameObject.SetActive(false);

        switch (step) {
            case 1: guidePart.Find("OneUp").gameObject.SetActive(true); break;
            case -1: guidePart.Find("OneDown").gameObject.SetActive(true); break;
            case 2: guidePart.Find("TwoUp").gameObject.SetActive(true); break;
        }


        Time.timeScale = 0;
    }

    //游戏结束
    private void DoGameover() {

        // The player's event and CheckCurBlock can both call this; only the first call runs.
        if (isGameover) {
            return;
        }

        if (blockLower) {
            GameObject.Find("Main Camera").transform.DOShakePosition(0.03f, 1f, 10, 90, false, true);
            blockLower = false;
        }

        BgMover.isBgMove = false;
        AudioMgr.instance.PlaySound(AudioMgr.instance.DieClip);

        isGameover = true;
        QCam.instance.isFollow = false;
        // The player drifts forward, spins twice, hops up 0.5 and after 0.2 s falls 8 units;
        // gameover_action fires only when the fall completes.
        player.transform.DOMoveX(player.transform.position.x + 2, 1f);
        player.transform.DORotate(new Vector3(0f, 0f, -720f), 2f, RotateMode.LocalAxisAdd);
        player.transform.DOMoveY(player.transform.position.y + .5f, .4f);
        player.transform.DOMoveY(player.transform.position.y - 8, 1f).SetDelay(0.2f).OnComplete(() => {
            if (null != gameover_action) {
                gameover_action();
            }
        });
    }

    [Inject]
    public SOpenAlert openAlert_signal {
        get; set;
    }

    /// <summary>
    /// Restart that keeps wave_cnt and star_cnt: pools the player and blocks, lays six flat blocks,
    /// spawns the player and subscribes to its events again.
    /// </summary>
    public void NoVideoReGame(bool isComplete) {
        if (isComplete) {
            SdkMgr.ShowBanner(true);
            pause_btn.SetActive(true);
            AudioMgr.instance.PlayMusic(AudioMgr.instance.GameBgmClip);

            QPool.instance.To(player.gameObject, player.name);
            for (int i = 0; i < blockList.Count; i++) {
                if (null != blockList[i].gameObject) {

                    blockList[i].ClearStar();
                    QPool.instance.To(blockList[i].gameObject, blockList[i].name);
                }
            }
            blockList.Clear();

            BgMover.isBgMove = true;

            crossCnt = 50;

            for (int i = 0; i < 6; i++) {
                AddBlock(BlockType.H);
            }




            AddPlayer();

            player.transform.DOMoveX(Player.PlayerPosX, .8f);
            player.transform.DOMoveY(-.85f, .88f).OnComplete(() => {
                isController = true;
            });


            // Handlers are attached again here for the newly spawned player; OnClose is where they
            // are removed.
            player.move_action += Move;
            player.gameover_action += DoGameover;
            player.addStar_action += AddStarCnt;

            // The six setup blocks consumed the count from 50; it is now set from the kept wave
            // count, so wave_cnt 120 leaves 30 blocks before a cross block.
            crossCnt = 50 - wave_cnt % 50;

            isGameover = false;
            Completed = false;
        }
    }

    /// <summary>
    /// Handler for SdkMgr.completeVideo, subscribed in OnOpen; same reset as NoVideoReGame but
    /// without player event subscriptions, banner, pause button or Completed changes, and crossCnt
    /// stays at 44 after the six setup blocks.
    /// </summary>
    private void ReGame(bool isComplete) {
        if (isComplete) {

            AudioMgr.instance.PlayMusic(AudioMgr.instance.GameBgmClip);

            QPool.instance.To(player.gameObject, player.name);
            for (int i = 0; i < blockList.Count; i++) {
                if (null != blockList[i].gameObject) {

                    blockList[i].ClearStar();
                    QPool.instance.To(blockList[i].gameObject, blockList[i].name);
                }
            }
            blockList.Clear();

            BgMover.isBgMove = true;

            crossCnt = 50;

            for (int i = 0; i < 6; i++) {
                AddBlock(BlockType.H);
            }




            AddPlayer();

            player.transform.DOMoveX(Player.PlayerPosX, .8f);
            player.transform.DOMoveY(-.85f, .88f).OnComplete(() => {
                isController = true;
            });

            isGameover = false;
        }
    }

    /////////////////////////////////////////
    //设置参数都由此控制
    private void SpeedController() {
        // Called every fixed step: level picks the acceleration and speed band, tiers above 4
        // sharing the default row. With level 0 and moveSpeed 4, the first call clamps to 7 and
        // +0.022 per step reaches 10 after about 137 steps.
        switch (level) {
            case 0: {
                    moveAcc = 0.022f;
                    minSpeed = 7;
                    maxSpeed = 10;
                    break;
                }
            case 1: {
                    moveAcc = 0.028f;
                    minSpeed = 8;
                    maxSpeed = 11;
                    break;
                }
            case 2: {
                    moveAcc = 0.034f;
                    minSpeed = 9;
                    maxSpeed = 12;
                    break;
                }
            case 3: {
                    moveAcc = 0.040f;
                    minSpeed = 10;
                    maxSpeed = 13;
                    break;
                }
            case 4: {
                    moveAcc = 0.046f;
                    minSpeed = 11;
                    maxSpeed = 14;
                    break;
                }
            default: {
                    moveAcc = 0.051f;
                    minSpeed = 12;
                    maxSpeed = 16;
                    break;
                }
        }

        if (isAccing) {
            moveSpeed += moveAcc;
        }

        moveSpeed = Mathf.Clamp(moveSpeed, minSpeed, maxSpeed);
    }

    /// <summary>
    /// Snaps the player to curBlock and scrolls the block group left by moveSpeed units per second
    /// of frame time.
    /// </summary>
    private void Update() {

        if (isGameover) {
            return;
        }

        if (isController) {
            player.RefreshPos(curBlock);
        }

        blockGroup.transform.Translate(Vector2.left * moveSpeed * Time.deltaTime);
    }

    //精确计时
    private void FixedUpdate() {

        if (isGameover) {
            return;
        }

        checkCnt--;
        SpeedController();

        if (checkCnt == 0) {
            checkCnt = 30;
            Block headBlock = GetHeadBlock();

            // The head block is pooled and removed from index 0 before a new block is appended at
            // the trail, keeping the list ordered.
            if (headBlock.CheckLeftOut()) {
                QPool.instance.To(headBlock.gameObject, headBlock.name);
                blockList.RemoveAt(0);

                Block newBlock = AddBlock(RandomBlockType());

                // Rolls above 8500 give the new block a star.
                if (Util.GetRand() > 8500) {
                    newBlock.AddStar();
                }

                // Plain blocks that roll above 6000 are shifted up or down; the shift is 2 when a
                // fresh roll is below level*500, so never at level 0, and 1 otherwise.
                if (!newBlock.name.Equals("block_cross") && !newBlock.name.Equals("block_long") && Util.GetRand() > 6000) {
                    int step = Mathf.Min(2, level + 1);
                    int v = level * 500;

                    if (Util.GetRand() < v) {
                        step = 2;
                    }
                    else {
                        step = 1;
                    }

                    newBlock.MoveAndRefresh(Util.GetSign() * step, 0);
                }


            }

        }

        // Runs every fixed step, not just on the 30-step check.
        CheckCurBlock();

        wave_t.text = wave_cnt.ToString();

    }

    private void AddWaveCnt(int num) {
        // Tweens the static count up over 0.12 s per unit, so a width-3 block adds 3 over 0.36 s
        // and the label in FixedUpdate counts up.
        DOTween.To(() => wave_cnt, x => wave_cnt = x, wave_cnt + num, 0.12f * num);
    }

    private void AddStarCnt() {

        star_cnt++;
        star_t.text = star_cnt.ToString();
    }

    /// <summary>
    /// Pools every wave_list entry and the player, then destroys the block group together with its
    /// child blocks.
    /// </summary>
    public void ClearGame() {
        for (int i = 0; i < wave_list.Count; i++) {
            blockList[i].ClearStar();
            QPool.instance.To(wave_list[i].gameObject, wave_list[i].name);
        }
        wave_list.Clear();


        QPool.instance.To(player.gameObject, "player");
        Destroy(blockGroup);
    }

    private IEnumerator DelayEndGuide() {
        yield return new WaitForSeconds(0.5f);
        isGuide = false;
        // Stores 1 under isGuide, which OnOpen reads to skip the guide next time.
        PlayerPrefs.SetInt("isGuide", 1);
    }

    /// <summary>
    /// Handler for player.move_action. In the guide, any step other than guideStep is dropped; a
    /// match unfreezes time, hides the prompts and ends the guide on the fourth answer.
    /// </summary>
    private void Move(int step) {

        if (isGuide) {
            if (step != guideStep) {
                return;
            }

            guideStep = 0;

            Time.timeScale = 1;
            guidePartCnt++;

            guidePart.Find("OneUp").gameObject.SetActive(false);
            guidePart.Find("OneDown").gameObject.SetActive(false);
            guidePart.Find("TwoUp").gameObject.SetActive(false);

            if (isGuide && guidePartCnt == 4) {
                StartCoroutine(DelayEndGuide());
            }
        }

        if (isMoving || !isController || isGameover) {
            return;
        }
        //播放音效
        AudioMgr.instance.PlaySound(step > 0 ? AudioMgr.instance.UpClip : AudioMgr.instance.DownClip);

        isMoving = true;

        // Raises or lowers the current block by step so its right edge can meet the next block.
        curBlock.MoveAndRefresh(step, .08f);

        for (int i = 0; i < 2; i++) {
            houseSmokes[i].Stop();
            houseSmokes[i].transform.SetParent(curBlock.transform);
            // Smoke 0 sits near the block's left end and smoke 1 one block length (6 units per
            // width) further right.
            houseSmokes[i].transform.PosX(curBlock.transform.position.x - 3 + 1f + i * curBlock.width * 6);
            houseSmokes[i].transform.PosY(player.transform.position.y + (1 - i) * (curBlock.left - curBlock.right) + i * (curBlock.right - curBlock.left) - 1.5f + (step - 2));
            houseSmokes[i].Play();
        }

        // Hops the player 1.11 units per step over 0.08 s; isMoving clears when the hop completes.
        player.transform.DOMoveY(player.transform.position.y + 1.11f * step, .08f).SetEase(Ease.Linear).OnComplete(() => {
            isMoving = false;
        });

        // Once the heights meet, acceleration resumes.
        if (nextBlock.left.Equals(curBlock.right)) {
            isAccing = true;
        }
    }

    /// <summary>
    /// Each call creates a new BlockGroup under the game world; only OnOpen calls it.
    /// </summary>
    private void Prepare() {
        gameWorld = Util.GetGameWorld();

        blockGroup = new GameObject();
        blockGroup.name = "BlockGroup";
        blockGroup.transform.SetParentAndNormalize(gameWorld);
    }

    private Block GetHeadBlock() {
        if (blockList.Count > 0) {
            return blockList[0];
        }

        return null;
    }

    private Block GetTrailBlock() {
        if (blockList.Count > 0) {
            return blockList[blockList.Count - 1];
        }

        return null;
    }

    /// <summary>
    /// Rolls at or below 2500 give a long block. After an Up or Down trail, above 7000 is flat and
    /// anything else repeats that direction; after other trails, above 6500 is flat, below 4500 is
    /// Up, and the rest Down, so 5000 after a flat block gives Down.
    /// </summary>
    private BlockType RandomBlockType() {

        BlockType btype = BlockType.H;
        Block trail = GetTrailBlock();
        int v = Util.GetRand();

        if (v > 2500) {
            if (trail.btype.Equals(BlockType.Up)) {
                if (v > 7000) {
                    btype = BlockType.H;
                }
                else {
                    btype = BlockType.Up;
                }
            }
            else if (trail.btype.Equals(BlockType.Down)) {
                if (v > 7000) {
                    btype = BlockType.H;
                }
                else {
                    btype = BlockType.Down;
                }
            }
            else {
                if (v > 6500) {
                    btype = BlockType.H;
                }
                else if (v < 4500) {
                    btype = BlockType.Up;
                }
                else {
                    btype = BlockType.Down;
                }
            }
        }
        else {
            return BlockType.Long;
        }

        return btype;
    }

    /// <summary>
    /// Losing focus freezes time. On return, a pause longer than 30,000,000 ticks (3 s at 100 ns
    /// per tick) shows an interstitial when one is ready and leaves time frozen; a shorter one
    /// resumes.
    /// </summary>
    void OnApplicationFocus(bool status) {
        if (!status) {
            Time.timeScale = 0;
        }
        else {
            long t = DateTime.Now.Ticks - timetick;
            if (t > 30000000L) {
                if (SdkMgr.IsInsertReady()) {
                    SdkMgr.ShowInsert();
                }
            }
            else {
                Time.timeScale = 1;
            }
        }
    }

    void OnApplicationPause() {
        timetick = DateTime.Now.Ticks;
    }

    /// <summary>
    /// Hides the pause button, freezes time and asks for the PauseView alert.
    /// </summary>
    public void SetPause() {
        pause_btn.SetActive(false);
        Time.timeScale = 0;
        openAlert_signal.Dispatch(EAlert.PauseView);
    }

    /// <summary>
    /// Detaches the player handlers so a pooled player no longer calls this view, then pools the
    /// player and every block.
    /// </summary>
    public override void OnClose() {
        SdkMgr.ShowBanner(false);

        player.move_action -= Move;
        player.gameover_action -= DoGameover;
        player.addStar_action -= AddStarCnt;

        SdkMgr.instance.completeVideo -= ReGame;

        QPool.instance.To(player.gameObject, player.name);
        for (int i = 0; i < blockList.Count; i++) {
            if (null != blockList[i].gameObject) {
                blockList[i].ClearStar();
                QPool.instance.To(blockList[i].gameObject, blockList[i].name);
            }
        }
        blockList.Clear();
    }

    /// <summary>
    /// Plays the start sound and waits 1.5 s of scaled time before the game music.
    /// </summary>
    private IEnumerator IEDelayPlayMusic() {
        AudioMgr.instance.StopMusic();
        AudioMgr.instance.PlaySound(AudioMgr.instance.BeginClip);
        yield return new WaitForSeconds(1.5f);

        AudioMgr.instance.PlayMusic(AudioMgr.instance.GameBgmClip);
    }

    /// <summary>
    /// data must hold an int under UseRole. A fresh open resets the counters, sets speed 4 at level
    /// 0 and lays the opening blocks.
    /// </summary>
    public override void OnOpen(Hashtable data) {

        if (Completed) {
            Debug.Log("video play failed, regame");
            NoVideoReGame(true);
            return;
        }

        BgMover.isBgMove = true;
        pause_btn.SetActive(true);

        StartCoroutine(IEDelayPlayMusic());

        Prepare();

        SdkMgr.ShowBanner(true);

        isGameover = false;
        isMoving = false;

        crossCnt = 50;

        moveSpeed = 4f;
        level = 0;

        showedVideo = false;

        wave_cnt = 0;
        wave_t.text = "0";
        star_cnt = 0;
        star_t.text = "0";

        isGuide = !Util.GetBool(PlayerPrefs.GetInt("isGuide", 0));

        guidePartCnt = 0;

        // Guide layout: four flat blocks, then shifts of +1, flat, -1 and +2, a long block and a
        // flat one, matching the prompts CheckCurBlock shows.
        if (isGuide) {
            for (int i = 0; i < 4; i++) {
                AddBlock(BlockType.H);
            }
            AddBlock(BlockType.H).MoveAndRefresh(1, 0.08f);
            AddBlock(BlockType.H);
            AddBlock(BlockType.H).MoveAndRefresh(-1, 0.08f);
            AddBlock(BlockType.H).MoveAndRefresh(2, 0.08f);
            AddBlock(BlockType.Long);
            AddBlock(BlockType.H);
        }
        else {
            int num = 6;
            while (num > 0) {
                num--;
                AddBlock(BlockType.H);
            }
        }


        AddPlayer();

        player.ChangeAvatar((int)data["UseRole"]);

        player.move_action += Move;
        player.gameover_action += DoGameover;
        player.addStar_action += AddStarCnt;


        SdkMgr.instance.completeVideo += ReGame;

        // Smoke effects are fetched from the pool once and kept across opens.
        if (null == houseSmokes[0]) {
            houseSmokes[0] = QPool.instance.Get("houseSmoke").GetComponent<ParticleSystem>();
        }
        if (null == houseSmokes[1]) {
            houseSmokes[1] = QPool.instance.Get("houseSmoke").GetComponent<ParticleSystem>();
        }

    }
}
