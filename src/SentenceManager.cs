/*
 * Turns a numeric status hash into a seven-part life story with timed status effects, and records
 * the chosen job in saved progress. StartMethod runs a fixed chain: it rolls a strong-new-game
 * bonus and a base memory multiplier, adds 25 status points to CurrentState, normally picks a job
 * whose StatusList requirements those stats meet, chooses one pattern per scene, loads category
 * names from the SQLite file, assembles the scenes and hands them to StagingManager. Each step
 * reads fields written by the steps before it, so the order cannot change. Most choices come from
 * fixed digit windows of the hash, but the effect shuffles use an unseeded System.Random.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Data;

/// <summary>
/// 主な生成順序：性別→名前→経歴ステータス→生成パターン→生成結果 
/// </summary>
public class SentenceManager : MonoBehaviour
{

    /// <summary>
    /// 文章生成の大元となるデータを格納する変数
    /// </summary>
    private int enemy;
    /// <summary>
    /// These counters, with enemy above, say how many entries of each sentence category the story
    /// needs. DecideSentencePattern increments them, GetSentenceDataFromDB sizes the matching name
    /// and staging arrays by them, and InsertSentence walks those arrays with its own cursors,
    /// consuming exactly the amounts counted here.
    /// </summary>
    private int power;
    private int challenge;
    private int middlePosition;
    private int comprehension;
    private int job;
    private int life;
    private int place;
    /// <summary>
    /// Names loaded from the table of the same category, one per counted use, in the order
    /// InsertSentence consumes them; preJobSentence holds a lower-rank and a higher-rank pre-job
    /// phrase for the final job.
    /// </summary>
    private string[] enemySentence;
    private string[] powerSentence;
    private string[] challengeSentence;
    private string[] middlePositionSentence;
    private string[] comprehensionSentence;
    private string[] jobSentence;
    private string[] lifeSentence;
    private string[] placeSentence;
    private string[] preJobSentence;
    /// <summary>
    /// For each category entry, the shuffled [status name, "1"] pairs that statusPatern builds from
    /// that entry's StatusList row; DecideStatusStaging cycles through them to label the scene's
    /// effects.
    /// </summary>
    private string[][][] enemyStatusStaging;
    private string[][][] powerStatusStaging;
    private string[][][] challengeStatusStaging;
    private string[][][] middlePositionStatusStaging;
    private string[][][] comprehensionStatusStaging;
    private string[][][] jobStatusStaging;
    private string[][][] lifeStatusStaging;
    private string[][][] placeStatusStaging;


    /// <summary>
    /// プレイヤーのステータス
    /// </summary>
    public int Pedigree;
    public int Sports;
    public int Music;
    public int Illust;
    public int Literature;
    public int Machine;
    public int Communication;
    public int Education;
    public int Medicine;
    public int Entertainment;
    public int Nature;
    public int Craftsman;
    public int Physical;
    public int Servant;
    public int Brain;
    public int Food;
    public int Creator;
    public int ForeignCo;
    public int Aesthetics;
    public int Business;
    public int Mathematics;
    public int Law;
    public int Individual;
    public int Curiosity;
    public int Fantasy;

    /// <summary>
    /// プレイヤーの名前
    /// </summary>
    public string Name = "太郎";
    /// <summary>
    /// Copied from CurrentState.specialName by StartMethod. When true, DecideJob takes the job and
    /// the scene patterns from CurrentState instead of the hash, no Life entries are loaded, no
    /// pre-job phrases are chosen, and statusPatern skips its padding to five pairs.
    /// </summary>
    private bool specialName = false;

    /// <summary>
    /// The final job of this story, picked from the StatusList rows the stats qualify for or taken
    /// from CurrentState.specialJobId. It names the last job sentence, keys the PreJob query and
    /// indexes AlreadyJobLog in writeJobIdToData.
    /// </summary>
    private int JobId;

    /// <summary>
    /// プレイヤーの分布を整えるための下積み生成パタン
    /// </summary>
    private int decidePreJobPattern;

    /// <summary>
    /// The scene's total memory points, stored by DecideStatusStaging before it splits them into
    /// chunks. OverPointOfLightweight compares it with multiples of the display limit, so it must
    /// stay unchanged while one scene's counting loop and filling loop run.
    /// </summary>
    private int MaxCountForOverPointOfLightweight;

    /// <summary>
    /// 生成されるセンテンスのパターンを保持する変数
    /// </summary>
    private int[] sentencePattern = new int[6];

    /// <summary>
    /// パタンが決まった後のセンテンスを置いておく変数達
    /// </summary>
    private string[] sentenceStart = new string[3];
    private string[] sentenceMiddle1 = new string[3];
    private string[] sentenceMiddle2 = new string[5];
    private string[] sentenceMiddle3 = new string[3];
    private string[] sentenceEnd = new string[7];
    /// <summary>
    /// sentenceFaild and sentenceEndFaild are failure versions of the middle2 scene and of the
    /// ending. The sizes declared here are replaced by InsertSentence whenever a chosen case needs
    /// a different number of parts.
    /// </summary>
    private string[] sentenceFaild = new string[5];
    private string[] sentenceEndFaild = new string[7];
    /// <summary>
    /// The finished scene texts: 0 start, 1 middle1, 2 middle2, 3 middle3, 4 end, 5 failure version
    /// of middle2, 6 failure version of the end. InsertSentence fills only entries that are still
    /// empty, which is how a partial rerun through StartMethod keeps earlier scenes.
    /// </summary>
    private string[] sentenceBox =
        { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
    /// <summary>
    /// Per scene, the cues InsertSentence builds: each row starts with a character offset into that
    /// scene's text, then a tag, then the text the cue shows, and in some rows a second text.
    /// Indexes match sentenceBox.
    /// </summary>
    private string[][][] stagingInfoBox = new string[7][][];
    /// <summary>
    /// Per scene, the output of DecideStatusStaging: rows of status name, start offset and point
    /// count as strings. Indexes match sentenceBox.
    /// </summary>
    private string[][][] stagingStatusBox = new string[7][][];

    /// <summary>
    /// Multiplier applied to every scene's memory count, set by DecideBaseStatusCount to a value
    /// from 0.02 up to 30; values well below 1 make the requiredCount term round down toward zero.
    /// </summary>
    public float statusBaseCount = 1;
    /// <summary>
    /// Replaces statusBaseCount from scene 2 onward when it is above 1. DecideBaseStatusCount
    /// raises it (to 2.9, 4.2 or 5.5) only when the base roll landed below 10, so a weak base roll
    /// can be offset in the later scenes.
    /// </summary>
    public float statusBaseBonusCount = 1;

    /// <summary>
    /// Exclusive upper bound on job IDs: the job query keeps ID below it and the random picks in
    /// DecideJob take a value modulo it, giving 0 to 523. useIDBox below holds the twelve IDs that
    /// GetSentenceDataFromDB reads in order through one shared cursor.
    /// </summary>
    private int DBMaxId = 524;
    //各人が生成対象とする経歴のIDを保持しておく数値 max12
    private int[] useIDBox = new int[12];

    /// <summary>
    /// Generates the story as soon as the component starts, then turns the main camera's
    /// Antialiasing effect on only at lightweight level 0. Camera.main must carry that component,
    /// because GetComponent returns null otherwise and setting enabled then throws.
    /// </summary>
    private void Start()
    {
        StartMethod();

        if (DataManager.LoadData2.GameLightweightLv == 0)
        {
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
        }
        else
        {
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
        }
    }

    /// <summary>
    /// Runs the whole generation chain. isSpecial -1 means no reset; any other value clears the
    /// per-run counters and the scenes from stage isSpecial onward, while earlier finished texts in
    /// sentenceBox are kept and reused by InsertSentence.
    /// </summary>
    public void StartMethod(int isSpecial = -1)
    {
        if (isSpecial != -1)
        {
            // DecideSentencePattern only increments these counters, so without zeroing them a
            // rerun would size every category array from the sum of both runs and the cursors in
            // InsertSentence would no longer line up.
            enemy = power = challenge = middlePosition = comprehension = job = life = place = 0;
            // The memory bonus is set only when its roll wins, so a rerun starts it again from 1.
            statusBaseBonusCount = 1;
            // Each level clears one more scene than the next: isSpecial 1 or less (other than -1)
            // clears everything, 3 keeps boxes 0 and 1 and regenerates from the success and
            // failure scenes on, and 5 or more keeps boxes 0 to 3.
            if (isSpecial <= 1)
            {
                sentenceBox[0] = string.Empty;
                sentenceStart = new string[3];
            }
            if (isSpecial <= 2)
            {
                sentenceBox[1] = string.Empty;
                sentenceMiddle1 = new string[3];
            }
            if (isSpecial <= 3)
            {
                sentenceBox[2] = string.Empty;
                // Level 3 clears the failure scene together with the success scene because both
                // are built around the same challenge entry.
                sentenceBox[5] = string.Empty;
                sentenceMiddle2 = new string[5];
                sentenceFaild = new string[5];
                sentenceEndFaild = new string[7];
            }
            if (isSpecial <= 4)
            {
                sentenceBox[3] = string.Empty;
                sentenceMiddle3 = new string[3];
            }
            // The end boxes 4 and 6 are cleared at every level, so the ending is always
            // regenerated on a rerun.
            sentenceBox[4] = string.Empty;
            sentenceBox[6] = string.Empty;
            sentenceEnd = new string[7];
            // Both staging tables are recreated at every level, so the cues and effects of all
            // scenes are rebuilt even where a scene's text is kept.
            stagingInfoBox = new string[7][][];
            stagingStatusBox = new string[7][][];
        }

        // An empty CurrentState.name leaves Name as it was, starting from the field's default.
        if (CurrentState.name.Length != 0)
        {
            Name = CurrentState.name;
        }

        // Must be read before DecideJob, which branches on it, and before statusPatern, whose
        // padding loop checks this field.
        specialName = CurrentState.specialName;

        // Every later step reads fixed windows of this string with int.Parse, so each window must
        // parse as an integer. DesideStatus alone may read up to index 29, so 30 characters are
        // needed when all five of its rolls fall below 50.
        var statusHash = CurrentState.statusHash;

        // Order matters: the first two calls see the stats before DesideStatus adds this run's 25
        // points, DecideJob must see them after, DecideJob may fix the scene patterns that
        // DecideSentencePattern then leaves alone, and InsertSentence reads what
        // GetSentenceDataFromDB loaded.
        DecideStrongNewGameProbability(statusHash);
        DecideBaseStatusCount(statusHash);
        // Adds 25 points to CurrentState's stats; the job filter in DecideJob then compares the
        // StatusList requirements against these raised values.
        DesideStatus(statusHash);
        DecideJob(statusHash);
        CurrentState.currentJobID = JobId;
        DecideSentencePattern(statusHash);
        GetSentenceDataFromDB(statusHash);
        InsertSentence(statusHash);
        SendScenariosToStagingManager(statusHash);

        // Only the success path, boxes 0 to 4, goes into resultText; the failure scenes in boxes 5
        // and 6 reach StagingManager only through sentenceBox.
        CurrentState.resultText = sentenceBox[0] + sentenceBox[1] + sentenceBox[2] + sentenceBox[3] +
                                  sentenceBox[4];
    }

    /// <summary>
    /// プレイヤーが強い世界に生成される確率コントロール値を決定する。byハッシュ
    /// </summary>
    private void DecideStrongNewGameProbability(string statusHash)
    {
        // Any nonzero strongNewGameCount skips the whole roll, so nothing is added to
        // strongNewGameProbability on such a call.
        if (CurrentState.strongNewGameCount != 0) return;

        //正規化
        int totalStatus = CurrentState.Pedigree * 25 + CurrentState.Sports * 24 + CurrentState.Music * 23 + CurrentState.Illust * 22 + CurrentState.Literature * 21 + CurrentState.Machine * 20 + CurrentState.Communication * 19 + CurrentState.Education * 18 + CurrentState.Medicine * 17 + CurrentState.Entertainment * 16 + CurrentState.Nature * 15 + CurrentState.Craftsman * 14 + CurrentState.Physical * 13 + CurrentState.Servant * 12 + CurrentState.Brain * 11 + CurrentState.Food * 10 + CurrentState.Creator * 9 + CurrentState.ForeignCo * 8 + CurrentState.Aesthetics * 7 + CurrentState.Business * 6 + CurrentState.Mathematics * 5 + CurrentState.Law * 4 + CurrentState.Individual * 3 + CurrentState.Curiosity * 2 + CurrentState.Fantasy;
        // A zero weighted sum would make every product below zero and fix every roll to the same
        // value; using 1 keeps the hash digits deciding.
        if (totalStatus == 0) totalStatus = 1;

        // Digits 6 to 8 times the weighted sum, modulo 99, give 0 to 98 before the spirit bonus.
        // Example: digits 123 with a sum of 40 give 4920 % 99 = 69, which falls in the band that
        // sets 50.
        var dicing = int.Parse(statusHash.Substring(6, 3)) * totalStatus % 99;

        //富豪状態を見やすいレア度アップ（これ以外の文字列なら副作用は出ない）
        switch (CurrentState.spirit)
        {
            // These bonuses push dicing past 98, so the bands from 100 upward are reachable only
            // with one of these spirits; the largest, 70, gives at most 168, which still lands in
            // the last band below 170.
            case "Rare":
                dicing += 10;
                break;
            case "SRare":
                dicing += 20;
                break;
            case "SSRare":
                dicing += 30;
                break;
            case "SSSRare":
                dicing += 40;
                break;
            case "ExRare":
                dicing += 50;
                break;
            case "Demon":
                dicing += 60;
                break;
            case "God":
                dicing += 70;
                break;
            case "Neko":
                dicing += 31;
                break;
            case "Ribon":
                dicing += 31;
                break;
            case "Kuma":
                dicing += 41;
                break;
            case "Gao":
                dicing += 41;
                break;
            case "Nezumi":
                dicing += 51;
                break;
        }

        // Stays 0 when no band sets it, which given the 0 to 168 range can only happen in the
        // lowest band when the hidden roll misses.
        int probabilityUpper = 0; // n/100

        //スペシャル補正
        if (dicing < 10)
        {
            //隠しスペシャル
            int specialUpperDicing = int.Parse(statusHash.Substring(8, 2)) * totalStatus % 7;
            // Digits 8 and 9 times the sum modulo 7; a result of 0, one value in seven, turns the
            // worst band into a 500 jump.
            if (specialUpperDicing == 0)
            {
                probabilityUpper = 500;
            }
        }
        else if (dicing < 60)
        {
            probabilityUpper = 0;
        }
        else if (dicing < 75)
        {
            probabilityUpper = 50;
        }
        else if (dicing < 85)
        {
            probabilityUpper = 90;
        }
        else if (dicing < 90)
        {
            probabilityUpper = 100;
        }
        else if (dicing < 95)
        {
            probabilityUpper = 125;
        }
        else if (dicing < 100)
        {
            probabilityUpper = 150;
        }
        else if (dicing < 105)
        {
            probabilityUpper = 175;
        }
        else if (dicing < 110)
        {
            probabilityUpper = 225;
        }
        else if (dicing < 115)
        {
            probabilityUpper = 275;
        }
        else if (dicing < 120)
        {
            probabilityUpper = 350;
        }
        else if (dicing < 125)
        {
            probabilityUpper = 400;
        }
        else if (dicing < 130)
        {
            probabilityUpper = 400;
        }
        else if (dicing < 135)
        {
            probabilityUpper = 450;
        }
        else if (dicing < 140)
        {
            probabilityUpper = 500;
        }
        else if (dicing < 145)
        {
            probabilityUpper = 550;
        }
        else if (dicing < 150)
        {
            probabilityUpper = 600;
        }
        else if (dicing < 155)
        {
            probabilityUpper = 675;
        }
        else if (dicing < 160)
        {
            probabilityUpper = 750;
        }
        else if (dicing < 165)
        {
            probabilityUpper = 825;
        }
        else if (dicing < 170)
        {
            probabilityUpper = 1000;
        }

        //乱数加算
        int randomDicing = int.Parse(statusHash.Substring(8, 3)) * totalStatus % 199 - 100;
        // Digits 8 to 10 give a spread of -100 to 98, so a low band can end negative. Example:
        // dicing 72 sets 50, and a spread of 30 makes 80, which then qualifies for the extra step
        // below.
        probabilityUpper += randomDicing;

        //追加確率
        if (probabilityUpper < 200) //特別に強くしてあげる
        {
            // Two more rolls of 0 to 99: the first chooses between a fifth of the bonus and the
            // whole bonus, the second scales StorongNewGameUp as a percentage.
            var ExtraStorongProbability = int.Parse(statusHash.Substring(10, 3)) * totalStatus % 100;
            var DiceNumberArgs = int.Parse(statusHash.Substring(12, 3)) * totalStatus % 100;
            // Rolls below 60 take the reduced branch. Example: DiceNumberArgs 40 and
            // StorongNewGameUp 100 add (0.4 × 100) / 5 = 8 here, or 40 in the other branch; the
            // cast truncates toward zero.
            if (ExtraStorongProbability < 60) //1/5
            {
                probabilityUpper += (int)((((float)DiceNumberArgs / 100) * DataManager.LoadData4.StorongNewGameUp) / 5f);
            }
            else
            {
                probabilityUpper += (int)((((float)DiceNumberArgs / 100) * DataManager.LoadData4.StorongNewGameUp));
            }
        }

        // Added to the value already stored in CurrentState rather than replacing it.
        CurrentState.strongNewGameProbability += probabilityUpper;
    }

    /// <summary>
    /// ステータスベース値を人生ステータスを決める前に操作しておく。
    /// </summary>
    /// <param name="statusHash"></param>
    private void DecideBaseStatusCount(string statusHash)
    {
        //正規化
        int totalStatus = CurrentState.Pedigree + CurrentState.Sports * 2 + CurrentState.Music * 3 + CurrentState.Illust * 4 + CurrentState.Literature * 5 + CurrentState.Machine * 6 + CurrentState.Communication * 7 + CurrentState.Education * 8 + CurrentState.Medicine * 9 + CurrentState.Entertainment * 10 + CurrentState.Nature * 11 + CurrentState.Craftsman * 12 + CurrentState.Physical * 13 + CurrentState.Servant * 14 + CurrentState.Brain * 15 + CurrentState.Food * 16 + CurrentState.Creator * 17 + CurrentState.ForeignCo * 18 + CurrentState.Aesthetics * 19 + CurrentState.Business * 20 + CurrentState.Mathematics * 21 + CurrentState.Law * 22 + CurrentState.Individual * 23 + CurrentState.Curiosity * 24 + CurrentState.Fantasy * 25;

        // Same zero guard as the strong-game roll, but the weights run 1 to 25 in the opposite
        // order, so the two rolls react differently to the same stats.
        if (totalStatus == 0) totalStatus = 1;

        //まずは下振れ防止
        int statusBaseDice = int.Parse(statusHash.Substring(5, 3)) * totalStatus % 31;
        //富豪状態を見やすいレア度アップ
        switch (CurrentState.spirit)
        {
            // Every bonus is at least 1, so the 0 case below is reachable only when spirit matches
            // none of these; the largest, 21, gives at most 51, the top band.
            case "Rare":
                statusBaseDice += 1;
                break;
            case "SRare":
                statusBaseDice += 3;
                break;
            case "SSRare":
                statusBaseDice += 6;
                break;
            case "SSSRare":
                statusBaseDice += 10;
                break;
            case "ExRare":
                statusBaseDice += 14;
                break;
            case "Demon":
                statusBaseDice += 19;
                break;
            case "God":
                statusBaseDice += 21;
                break;
            case "Neko":
                statusBaseDice += 7;
                break;
            case "Ribon":
                statusBaseDice += 7;
                break;
            case "Kuma":
                statusBaseDice += 11;
                break;
            case "Gao":
                statusBaseDice += 11;
                break;
            case "Nezumi":
                statusBaseDice += 15;
                break;
        }

        // This default also covers a roll of 0 whose hidden roll misses.
        statusBaseCount = 0.02f;
        // Digits 8 and 9 times the sum modulo 7; a result of 0 turns the lowest roll into 13.
        if (statusBaseDice == 0)
        {
            //隠しスペシャル
            int specialUpperDicing = int.Parse(statusHash.Substring(8, 2)) * totalStatus % 7;
            if (specialUpperDicing == 0)
            {
                statusBaseCount = 13;
            }
        }
        else if (statusBaseDice >= 0 && statusBaseDice < 2)
        {
            // Example: digits 5 to 7 reading 417 with a sum of 3 give 1251 % 31 = 11, which with
            // no spirit lands in the 0.7 band.
            statusBaseCount = 0.02f;
        }
        else if (statusBaseDice >= 2 && statusBaseDice < 6)
        {
            statusBaseCount = 0.25f;
        }
        else if (statusBaseDice >= 6 && statusBaseDice < 15)
        {
            statusBaseCount = 0.7f;
        }
        else if (statusBaseDice >= 15 && statusBaseDice < 24)
        {
            statusBaseCount = 1f;
        }
        else if (statusBaseDice >= 24 && statusBaseDice < 28)
        {
            statusBaseCount = 1.4f;
        }
        else if (statusBaseDice >= 28 && statusBaseDice < 30)
        {
            statusBaseCount = 2.5f;
        }
        else if (statusBaseDice >= 30 && statusBaseDice < 31)
        {
            // Without a spirit bonus the roll tops out at 30, so 7 is the best plain result and
            // the bands from 31 upward need a bonus.
            statusBaseCount = 7;
        }
        else if (statusBaseDice >= 31 && statusBaseDice < 32)
        {
            statusBaseCount = 8;
        }
        else if (statusBaseDice >= 32 && statusBaseDice < 34)
        {
            statusBaseCount = 9;
        }
        else if (statusBaseDice >= 34 && statusBaseDice < 37)
        {
            statusBaseCount = 10;
        }
        else if (statusBaseDice >= 37 && statusBaseDice < 41)
        {
            statusBaseCount = 12;
        }
        else if (statusBaseDice >= 41 && statusBaseDice < 45)
        {
            statusBaseCount = 15;
        }
        else if (statusBaseDice >= 45 && statusBaseDice < 50)
        {
            statusBaseCount = 19;
        }
        else if (statusBaseDice >= 50 && statusBaseDice < 51)
        {
            statusBaseCount = 25;
        }
        else if (statusBaseDice >= 51 && statusBaseDice < 52)
        {
            statusBaseCount = 30;
        }


        //ボーナス(記憶)
        int statusBaseDiceForMemory = int.Parse(statusHash.Substring(4, 3)) * totalStatus % 27;
        // Digits 4 to 6 times the sum modulo 27 give 0 to 26; only when the base roll was below 10
        // do the values 0, 1 to 2 and 3 to 6 set 5.5, 4.2 and 2.9.
        if (statusBaseDiceForMemory < 1 && statusBaseDice < 10)
        {
            statusBaseBonusCount = 5.5f;
        }
        else if (statusBaseDiceForMemory < 3 && statusBaseDice < 10)
        {
            statusBaseBonusCount = 4.2f;
        }
        else if (statusBaseDiceForMemory < 7 && statusBaseDice < 10)
        {
            statusBaseBonusCount = 2.9f;
        }
    }

    private void SendScenariosToStagingManager(string statusHash)
    {

        // Digit 1 decides the flag: an even digit sets it.
        int random = int.Parse(statusHash.Substring(1, 1)) % 2;
        var IsAbObviationStatus = false;

        if (random == 0)
        {
            IsAbObviationStatus = true;
        }

        // Requires a StagingManager component on the same GameObject, because GetComponent returns
        // null otherwise.
        GetComponent<StagingManager>().InitializeScenarios(sentenceBox, stagingInfoBox, stagingStatusBox, Name, IsAbObviationStatus);
    }

    /// <summary>
    /// 生成されたハッシュ値に基づいてステータスを決定する。
    /// </summary>
    private void DesideStatus(string statusHash)
    {
        // forCount walks the roll windows 0-1, 1-2 up to 4-5, and statusNumber walks the stat
        // windows from index 4; both advance by one, so neighbouring windows share a digit.
        int forCount = 0;
        int statusNumber = 4;
        // Each of the five rounds hands out exactly 5 points (five times 1, 2+2+1, or one 5), so
        // every call adds 25 points in total to CurrentState.
        for (int i = 0; i < 5; i++)
        {
            int diceForStatus;
            int diceOne = int.Parse(statusHash.Substring(forCount, 2));
            forCount++;
            // The two-digit roll is 0 to 99. Example: a roll of 37 gives five single points; a
            // stat window reading 62 then gives 62 % 25 = 12, one point to Physical.
            if (diceOne < 50)
            {
                diceForStatus = 0;
            }
            else if (diceOne < 90)
            {
                diceForStatus = 1;
            }
            else
            {
                diceForStatus = 2;
            }

            switch (diceForStatus)
            {
                case 0:
                    for (int j = 0; j < 5; j++)
                    {
                        // The % 25 keeps every index inside PlusStatus's 0 to 24 cases.
                        PlusStatus(int.Parse(statusHash.Substring(statusNumber, 2)) % 25, 1);
                        statusNumber++;
                    }
                    break;
                case 1:
                    PlusStatus(int.Parse(statusHash.Substring(statusNumber, 2)) % 25, 2);
                    statusNumber++;
                    PlusStatus(int.Parse(statusHash.Substring(statusNumber, 2)) % 25, 2);
                    statusNumber++;
                    PlusStatus(int.Parse(statusHash.Substring(statusNumber, 2)) % 25, 1);
                    statusNumber++;
                    break;
                case 2:
                    PlusStatus(int.Parse(statusHash.Substring(statusNumber, 2)) % 25, 5);
                    statusNumber++;
                    break;
            }
        }
    }

    /// <summary>
    /// Adds val to the CurrentState stat at index No, in the same order as SwtichStatusText; an
    /// index outside 0 to 24 matches no case and changes nothing.
    /// </summary>
    private void PlusStatus(int No, int val)
    {
        switch (No)
        {
            case 0:
                CurrentState.Pedigree += val;
                break;
            case 1:
                CurrentState.Sports += val;
                break;
            case 2:
                CurrentState.Music += val;
                break;
            case 3:
                CurrentState.Illust += val;
                break;
            case 4:
                CurrentState.Literature += val;
                break;
            case 5:
                CurrentState.Machine += val;
                break;
            case 6:
                CurrentState.Communication += val;
                break;
            case 7:
                CurrentState.Education += val;
                break;
            case 8:
                CurrentState.Medicine += val;
                break;
            case 9:
                CurrentState.Entertainment += val;
                break;
            case 10:
                CurrentState.Nature += val;
                break;
            case 11:
                CurrentState.Craftsman += val;
                break;
            case 12:
                CurrentState.Physical += val;
                break;
            case 13:
                CurrentState.Servant += val;
                break;
            case 14:
                CurrentState.Brain += val;
                break;
            case 15:
                CurrentState.Food += val;
                break;
            case 16:
                CurrentState.Creator += val;
                break;
            case 17:
                CurrentState.ForeignCo += val;
                break;
            case 18:
                CurrentState.Aesthetics += val;
                break;
            case 19:
                CurrentState.Business += val;
                break;
            case 20:
                CurrentState.Mathematics += val;
                break;
            case 21:
                CurrentState.Law += val;
                break;
            case 22:
                CurrentState.Individual += val;
                break;
            case 23:
                CurrentState.Curiosity += val;
                break;
            case 24:
                CurrentState.Fantasy += val;
                break;
        }
    }

    private void DecideJob(string statusHash)
    {
        SqliteDatabase sqlDB = new SqliteDatabase("GameFour2.db");

        //スペシャルらへん
        if (specialName)
        {
            // A special name bypasses the stat query: the job, all twelve IDs and the scene
            // patterns come from CurrentState.
            DecideJobForspecialName();
        }
        else
        {
            // Keeps only job IDs whose every StatusList requirement is at most the player's
            // matching stat and whose ID is below DBMaxId. The values are ints formatted straight
            // into the SQL text.
            string sql = String.Format("SELECT ID FROM StatusList WHERE Pedigree <= {0} AND Sports <= {1} AND Music <= {2} AND Illust <= {3} AND Literature <= {4} AND Machine <= {5} AND Communication <= {6} AND Education <= {7} AND Medicine <= {8} AND Entertainment <= {9} AND Nature <= {10} AND Craftsman <= {11} AND Physical <= {12} AND Servant <= {13} AND Brain <= {14} AND Food <= {15} AND Creator <= {16} AND ForeignCo <= {17} AND Aesthetics <= {18} AND Business <= {19} AND Mathematics <= {20} AND Law <= {21} AND Individual <= {22} AND Curiosity <= {23} AND Fantasy <= {24} AND ID < {25};", CurrentState.Pedigree, CurrentState.Sports, CurrentState.Music, CurrentState.Illust, CurrentState.Literature, CurrentState.Machine, CurrentState.Communication, CurrentState.Education, CurrentState.Medicine, CurrentState.Entertainment, CurrentState.Nature, CurrentState.Craftsman, CurrentState.Physical, CurrentState.Servant, CurrentState.Brain, CurrentState.Food, CurrentState.Creator, CurrentState.ForeignCo, CurrentState.Aesthetics, CurrentState.Business, CurrentState.Mathematics, CurrentState.Law, CurrentState.Individual, CurrentState.Curiosity, CurrentState.Fantasy, DBMaxId);
            DataTable dt = sqlDB.ExecuteQuery(sql);
            int rowsCount = dt.Rows.Count;

            // Digits 0 to 4 modulo the row count pick the job, so the query must return at least
            // one row, since rowsCount is the divisor. Example: 48213 with 40 rows picks row 13.
            int value = int.Parse(statusHash.Substring(0, 5)) % rowsCount;
            //ステータスにあった職業IDを取得してlistに登録。
            JobId = (int)dt.Rows[value]["ID"];

            // A fresh array each call, so no ID from an earlier run survives.
            useIDBox = new int[12];
            for (var i = 0; i < useIDBox.Length; i++)
            {
                // For slot i, digits i+1 to i+4, divided by 3, give the last digit of the result
                // as the choice. Example: 4821 / 3 = 1607, choice 7, so the slot takes a
                // qualifying row picked by the five-digit window.
                var SevenDicing = (int.Parse(statusHash.Substring(i + 1, 4)) / 3) % 10;
                if (SevenDicing < 1) //少確率で同じ職業、2割の確率で特殊、その他はステータスに比例する職業を選択する。
                {
                    // Choice 0 repeats the final job.
                    useIDBox[i] = JobId;
                }
                else if (SevenDicing < 3)
                {
                    // Choices 1 and 2 take any ID from 0 to 523, ignoring the stat filter.
                    useIDBox[i] = int.Parse(statusHash.Substring(i + 1, 4)) / 7 % DBMaxId;// 1/DBMaxId の確立で不自然になる可能性がある
                }
                else
                {
                    // Choices 3 to 9 pick another qualifying row; slot 11 reads up to index 16, so
                    // the hash needs digits that far.
                    value = int.Parse(statusHash.Substring(i + 1, 5)) % rowsCount;
                    useIDBox[i] = (int)dt.Rows[value]["ID"];
                }
            }
        }
    }

    /// <summary>
    /// Fills JobId and all twelve useIDBox slots with CurrentState.specialJobId, so every category
    /// sentence comes from that one ID, and fixes slots 0 to 4 of sentencePattern. Slot 5 is never
    /// set here, so it keeps its previous value, 0 on a first run, which matches no failure case; a
    /// specialSentencePattern other than 1 or 2 leaves slots 0 to 4 unchanged too.
    /// </summary>
    void DecideJobForspecialName()
    {
        JobId = CurrentState.specialJobId;

        useIDBox = new int[12];
        for (var i = 0; i < useIDBox.Length; i++)
        {
            useIDBox[i] = JobId;
        }


        switch (CurrentState.specialSentencePattern)
        {
            //幼少期の挑戦パターン
            case 1:
                // These patterns use middle2 cases 3 and 4, middle3 case 5 and end cases 5 and 6,
                // none of which the hash in DecideSentencePattern can produce.
                sentencePattern[0] = 1;
                sentencePattern[1] = 2;
                sentencePattern[2] = 3;
                sentencePattern[3] = 1;
                sentencePattern[4] = 5;
                break;
            //突然に挑戦パターン
            case 2:
                sentencePattern[0] = 1;
                sentencePattern[1] = 2;
                sentencePattern[2] = 4;
                sentencePattern[3] = 5;
                sentencePattern[4] = 6;
                break;
        }
    }

    /// <summary>
    /// 文章生成する大元のパターンを作成します。
    /// </summary>
    private void DecideSentencePattern(string statusHash)
    {
        // Each slot divides a digit window by 11 and takes a remainder plus 1. Example: digits 0
        // to 3 reading 5083 give 5083 / 11 = 462 and 462 % 3 + 1 = 1, the place start, which needs
        // one place entry.
        if (!specialName)
        {
            sentencePattern[0] = (int.Parse(statusHash.Substring(0, 4)) / 11) % 3 + 1;
        }

        // Each switch counts the entries its chosen case will take in InsertSentence; a change to
        // a case there must be mirrored here, or InsertSentence indexes past the end of a category
        // array.
        switch (sentencePattern[0])
        {
            case 1:
                place++;
                break;
            case 2:
                job++;
                break;
            case 3:
                middlePosition++;
                break;
        }

        if (!specialName)
        {
            // Slots 1, 3 and 4 read four digits and take % 4, giving 1 to 4; slots 2 and 5 read
            // three digits and take % 2, giving 1 or 2.
            sentencePattern[1] = (int.Parse(statusHash.Substring(1, 4)) / 11) % 4 + 1;
        }

        switch (sentencePattern[1])
        {
            case 1:
                middlePosition++;
                break;
            case 2:
                comprehension++;
                break;
            case 3:
                place++;
                break;
            case 4:
                enemy++;
                break;
        }

        if (!specialName)
        {
            sentencePattern[2] = (int.Parse(statusHash.Substring(2, 3)) / 11) % 2 + 1;
        }

        // Only cases 1 and 2 come from the hash; 3 and 4 arrive from special-name patterns and
        // each needs one power entry.
        switch (sentencePattern[2])
        {
            case 1:
                comprehension++;
                break;
            case 2:
                power++;
                break;
            case 3:
                power++;
                break;
            case 4:
                power++;
                break;
        }

        if (!specialName)
        {
            // Slot 5 reads digits 3 to 5 and slot 3 reads digits 3 to 6, so the two windows
            // overlap.
            sentencePattern[5] = (int.Parse(statusHash.Substring(3, 3)) / 11) % 2 + 1;
        }

        switch (sentencePattern[5])
        {
            case 1:
                comprehension++;
                break;
            case 2:
                enemy++;
                break;
        }

        if (!specialName)
        {
            sentencePattern[3] = (int.Parse(statusHash.Substring(3, 4)) / 11) % 4 + 1;
        }

        // Case 3 takes both a place and a comprehension entry; case 5 comes only from a special
        // pattern and takes nothing.
        switch (sentencePattern[3])
        {
            case 1:
                enemy++;
                break;
            case 2:
                place++;
                break;
            case 3:
                place++;
                comprehension++;
                break;
            case 4:
                power++;
                break;
            case 5:
                break;
        }

        if (!specialName)
        {
            sentencePattern[4] = (int.Parse(statusHash.Substring(4, 4)) / 11) % 4 + 1;
        }

        switch (sentencePattern[4])
        {
            case 1:
                power++;
                break;
            case 2:
                place++;
                break;
            case 3:
                enemy++;
                power++;
                break;
            case 4:
                enemy++;
                break;
            case 5:
                break;
            case 6:
                break;
        }

        // Every story has one challenge, shared by the success and failure scenes, one life and
        // the final job, which GetSentenceDataFromDB loads from JobId. With the largest case in
        // every slot the total is 11 entries, within useIDBox's 12.
        challenge++;
        life++;
        job++;
    }

    private void GetSentenceDataFromDB(string statusHash)
    {
        SqliteDatabase sqlDB = new SqliteDatabase("GameFour2.db");

        // One cursor into useIDBox shared by all categories, so IDs are handed out in the fixed
        // order enemy, power, challenge, middlePosition, comprehension, job, life, place;
        // reordering these blocks changes which ID each sentence gets.
        int value = 0;

        // Arrays are reallocated only when the count is positive; with a zero count the field
        // keeps whatever it held before.
        if (enemy > 0)
        {
            enemySentence = new string[enemy];
            enemyStatusStaging = new string[enemy][][];
            for (int i = 0; i < enemy; i++)
            {
                // The ID is an int from the hash or from the StatusList query, formatted directly
                // into the SQL text.
                string sql = String.Format("SELECT name FROM Enemy WHERE id = {0} LIMIT 1;", useIDBox[value]);
                DataTable dt = sqlDB.ExecuteQuery(sql);

                // Rows[0] assumes the table has a row for every ID that useIDBox can hold.
                enemySentence[i] = (string)dt.Rows[0]["name"];

                //ステータスの取得
                sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                dt = sqlDB.ExecuteQuery(sql);
                // The same ID's StatusList row supplies the status names used for this entry's
                // effects.
                enemyStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                value++;
            }
        }

        if (power > 0)
        {
            powerSentence = new string[power];
            powerStatusStaging = new string[power][][];
            for (int i = 0; i < power; i++)
            {
                string sql = String.Format("SELECT name FROM Power WHERE id = {0} LIMIT 1;", useIDBox[value]);
                DataTable dt = sqlDB.ExecuteQuery(sql);

                powerSentence[i] = (string)dt.Rows[0]["name"];

                //ステータスの取得
                sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                dt = sqlDB.ExecuteQuery(sql);
                powerStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                value++;
            }
        }

        if (challenge > 0)
        {
            challengeSentence = new string[challenge];
            challengeStatusStaging = new string[challenge][][];
            for (int i = 0; i < challenge; i++)
            {
                string sql = String.Format("SELECT name FROM Challenge WHERE id = {0} LIMIT 1;", useIDBox[value]);
                DataTable dt = sqlDB.ExecuteQuery(sql);

                challengeSentence[i] = (string)dt.Rows[0]["name"];

                //ステータスの取得
                sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                dt = sqlDB.ExecuteQuery(sql);
                challengeStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                value++;
            }
        }

        if (middlePosition > 0)
        {
            middlePositionSentence = new string[middlePosition];
            middlePositionStatusStaging = new string[middlePosition][][];
            for (int i = 0; i < middlePosition; i++)
            {
                string sql = String.Format("SELECT name FROM MiddlePosition WHERE id = {0} LIMIT 1;",
                    useIDBox[value]);
                DataTable dt = sqlDB.ExecuteQuery(sql);

                middlePositionSentence[i] = (string)dt.Rows[0]["name"];

                //ステータスの取得
                sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                dt = sqlDB.ExecuteQuery(sql);
                middlePositionStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                value++;
            }
        }

        if (comprehension > 0)
        {
            comprehensionSentence = new string[comprehension];
            comprehensionStatusStaging = new string[comprehension][][];
            for (int i = 0; i < comprehension; i++)
            {
                string sql = String.Format("SELECT name FROM Comprehension WHERE id = {0} LIMIT 1;",
                    useIDBox[value]);
                DataTable dt = sqlDB.ExecuteQuery(sql);

                comprehensionSentence[i] = (string)dt.Rows[0]["name"];
                // Also published as currentSatori; with two comprehension entries the second one
                // wins.
                CurrentState.currentSatori = (string)dt.Rows[0]["name"];

                //ステータスの取得
                sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                dt = sqlDB.ExecuteQuery(sql);
                comprehensionStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                value++;
            }
        }

        if (job > 0)
        {
            jobSentence = new string[job];
            jobStatusStaging = new string[job][][];
            for (int i = 0; i < job; i++)
            {
                //最後だけjobを使う。
                if (i + 1 == job)
                {
                    // The last job slot is always the final JobId and does not consume a useIDBox
                    // entry; InsertSentence's end cases read it last, which is why currentJob
                    // later comes from jobSentence[dJob - 1].
                    string sql = String.Format("SELECT name FROM Job WHERE id = {0} LIMIT 1;",
                        JobId);
                    DataTable dt = sqlDB.ExecuteQuery(sql);
                    jobSentence[i] = (string)dt.Rows[0]["name"];

                    //ステータスの取得
                    sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", JobId);
                    dt = sqlDB.ExecuteQuery(sql);
                    jobStatusStaging[i] = statusPatern(dt.Rows, statusHash);
                }
                else
                {
                    // Earlier job slots, used by the parent start case, take ordinary useIDBox IDs
                    // and advance the shared cursor.
                    string sql = String.Format("SELECT name FROM Job WHERE id = {0} LIMIT 1;", useIDBox[value]);
                    DataTable dt = sqlDB.ExecuteQuery(sql);
                    jobSentence[i] = (string)dt.Rows[0]["name"];

                    //ステータスの取得
                    sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                    dt = sqlDB.ExecuteQuery(sql);
                    jobStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                    value++;
                }
            }
        }

        // Skipped for special names, so lifeSentence keeps its previous contents; the special
        // endings 5 and 6 never read it.
        if (life > 0 && !specialName)
        {
            lifeSentence = new string[life];
            lifeStatusStaging = new string[life][][];
            for (int i = 0; i < life; i++)
            {
                string sql = String.Format("SELECT name FROM Life WHERE id = {0} LIMIT 1;", useIDBox[value]);
                DataTable dt = sqlDB.ExecuteQuery(sql);

                lifeSentence[i] = (string)dt.Rows[0]["name"];

                //ステータスの取得
                sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                dt = sqlDB.ExecuteQuery(sql);
                lifeStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                value++;
            }
        }

        if (place > 0)
        {
            placeSentence = new string[place];
            placeStatusStaging = new string[place][][];
            for (int i = 0; i < place; i++)
            {
                string sql = String.Format("SELECT name FROM Place WHERE id = {0} LIMIT 1;", useIDBox[value]);
                DataTable dt = sqlDB.ExecuteQuery(sql);

                placeSentence[i] = (string)dt.Rows[0]["name"];

                //ステータスの取得
                sql = String.Format("SELECT * FROM StatusList WHERE id = {0} LIMIT 1;", useIDBox[value]);
                dt = sqlDB.ExecuteQuery(sql);
                placeStatusStaging[i] = statusPatern(dt.Rows, statusHash);

                value++;
            }
        }

        // Special names get no pre-job phrases, and decidePreJobPattern keeps its old value.
        if (!specialName)
        {
            preJobSentence = new string[2];
            string sql = String.Format("SELECT bad, normal, good FROM PreJob WHERE id = {0} LIMIT 1;", JobId);
            DataTable dt = sqlDB.ExecuteQuery(sql);

            // Digits 7 and 8 modulo 3 choose the pair; index 0 always holds the lower rank and
            // index 1 the higher, which InsertSentence puts into the failure and success endings
            // respectively. Example: 58 % 3 = 1 gives normal and good.
            switch (int.Parse(statusHash.Substring(7, 2)) % 3)
            {
                case 0:
                    decidePreJobPattern = 0;
                    preJobSentence[0] = (string)dt.Rows[0]["bad"];
                    preJobSentence[1] = (string)dt.Rows[0]["normal"];
                    break;
                case 1:
                    decidePreJobPattern = 1;
                    preJobSentence[0] = (string)dt.Rows[0]["normal"];
                    preJobSentence[1] = (string)dt.Rows[0]["good"];
                    break;
                case 2:
                    decidePreJobPattern = 2;
                    preJobSentence[0] = (string)dt.Rows[0]["bad"];
                    preJobSentence[1] = (string)dt.Rows[0]["good"];
                    break;
            }
        }
    }

    /// <summary>
    /// ステータスパターンから演出に必要な記憶ステータスの決定
    /// </summary>
    private string[][] statusPatern(List<DataRow> dataRow, string statusHash)
    {
        // Builds the pool of status names one entry can show. For a normal name each StatusList
        // column adds its name once per point: Sports 2 and Music 1 give Sports, Sports, Music. c
        // counts the pairs so far, and each pair grows the array by one.
        int c = 0;
        string[][] stagingBox = new string[0][];

        // Reads CurrentState.specialName here but the instance field in the padding loop;
        // StartMethod copies one into the other, so they agree during a run.
        if (!CurrentState.specialName)
        {
            // Each cell is unboxed with (int), so StatusList values must arrive as boxed ints.
            if ((int)dataRow[0]["Pedigree"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Pedigree"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(0), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Sports"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Sports"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(1), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Music"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Music"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(2), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Illust"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Illust"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(3), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Literature"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Literature"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(4), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Machine"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Machine"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(5), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Communication"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Communication"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(6), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Education"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Education"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(7), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Medicine"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Medicine"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(8), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Entertainment"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Entertainment"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(9), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Nature"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Nature"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(10), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Craftsman"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Craftsman"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(11), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Physical"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Physical"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(12), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Servant"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Servant"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(13), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Brain"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Brain"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(14), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Food"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Food"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(15), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Creator"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Creator"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(16), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["ForeignCo"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["ForeignCo"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(17), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Aesthetics"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Aesthetics"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(18), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Business"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Business"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(19), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Mathematics"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Mathematics"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(20), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Law"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Law"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(21), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Individual"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Individual"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(22), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Curiosity"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Curiosity"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(23), "1" };
                    c++;
                }
            }
            if ((int)dataRow[0]["Fantasy"] > 0)
            {
                for (int i = 0; i < (int)dataRow[0]["Fantasy"]; i++)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { SwtichStatusText(24), "1" };
                    c++;
                }
            }
        }

        //特別名前を使用
        if (CurrentState.specialName)
        {
            // A special name contributes its non-empty status strings from CurrentState, at most
            // three, instead of table values; they are used as given rather than produced by
            // SwtichStatusText.
            for (int i = 0; i < 3; i++)
            {
                if (CurrentState.specialNameStatus[i].Length > 0)
                {
                    Array.Resize(ref stagingBox, c + 1);
                    stagingBox[c] = new string[2] { CurrentState.specialNameStatus[i], "1" };
                    c++;
                }
            }
        }

        //ステータスの個数確保
        for (; c < 5 && !specialName; c++)
        {
            // Pads a normal name's pool to at least five pairs, reading a digit window that starts
            // at the current count. Example: with two pairs, c is 2, digits 2 to 5 read 7350, and
            // 7350 % 25 = 0 adds Pedigree.
            Array.Resize(ref stagingBox, c + 1);
            int status = int.Parse(statusHash.Substring(c, 4)) % 25;
            stagingBox[c] = new string[2] { SwtichStatusText(status), "1" };
        }


        // Fisher-Yates shuffle with an unseeded System.Random, so unlike the hash-driven steps,
        // the order differs from run to run.
        System.Random rng = new System.Random();
        int n = stagingBox.Length;
        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);
            string[] value = stagingBox[k];
            stagingBox[k] = stagingBox[n];
            stagingBox[n] = value;
        }

        return stagingBox;
    }

    /// <summary>
    /// ステータスのnumberを文字列に変換して返す
    /// </summary>
    public static string SwtichStatusText(int key)
    {
        string returnVal;

        // Index order matches PlusStatus and the StatusList column names; anything outside 0 to 24
        // yields an empty string.
        switch (key)
        {
            case 0:
                returnVal = "Pedigree";
                break;
            case 1:
                returnVal = "Sports";
                break;
            case 2:
                returnVal = "Music";
                break;
            case 3:
                returnVal = "Illust";
                break;
            case 4:
                returnVal = "Literature";
                break;
            case 5:
                returnVal = "Machine";
                break;
            case 6:
                returnVal = "Communication";
                break;
            case 7:
                returnVal = "Education";
                break;
            case 8:
                returnVal = "Medicine";
                break;
            case 9:
                returnVal = "Entertainment";
                break;
            case 10:
                returnVal = "Nature";
                break;
            case 11:
                returnVal = "Craftsman";
                break;
            case 12:
                returnVal = "Physical";
                break;
            case 13:
                returnVal = "Servant";
                break;
            case 14:
                returnVal = "Brain";
                break;
            case 15:
                returnVal = "Food";
                break;
            case 16:
                returnVal = "Creator";
                break;
            case 17:
                returnVal = "ForeignCo";
                break;
            case 18:
                returnVal = "Aesthetics";
                break;
            case 19:
                returnVal = "Business";
                break;
            case 20:
                returnVal = "Mathematics";
                break;
            case 21:
                returnVal = "Law";
                break;
            case 22:
                returnVal = "Individual";
                break;
            case 23:
                returnVal = "Curiosity";
                break;
            case 24:
                returnVal = "Fantasy";
                break;
            default:
                returnVal = string.Empty;
                break;
        }

        return returnVal;
    }

    /// <summary>
    /// Maps a StatusList column name to its Japanese display label; any other string, such as a
    /// special-name status, is returned unchanged.
    /// </summary>
    public static string ConvertStatusText(string val)
    {
        string returnText;

        switch (val)
        {
            case "Pedigree":
                returnText = "家柄";
                break;
            case "Sports":
                returnText = "フィジカル";
                break;
            case "Music":
                returnText = "音楽センス";
                break;
            case "Illust":
                returnText = "絵心";
                break;
            case "Literature":
                returnText = "文学センス";
                break;
            case "Machine":
                returnText = "機械好き";
                break;
            case "Communication":
                returnText = "コミュ力";
                break;
            case "Education":
                returnText = "教育適性";
                break;
            case "Medicine":
                returnText = "医";
                break;
            case "Entertainment":
                returnText = "目立ちたがり";
                break;
            case "Nature":
                returnText = "自然大好き";
                break;
            case "Craftsman":
                returnText = "職人気質";
                break;
            case "Physical":
                returnText = "力自慢";
                break;
            case "Servant":
                returnText = "安定志向";
                break;
            case "Brain":
                returnText = "エリート";
                break;
            case "Food":
                returnText = "グルメ";
                break;
            case "Creator":
                returnText = "クリエイター";
                break;
            case "ForeignCo":
                returnText = "海外志向";
                break;
            case "Aesthetics":
                returnText = "美意識高い";
                break;
            case "Business":
                returnText = "お金大好き";
                break;
            case "Mathematics":
                returnText = "数学センス";
                break;
            case "Law":
                returnText = "法";
                break;
            case "Individual":
                returnText = "人嫌い";
                break;
            case "Curiosity":
                returnText = "好奇心";
                break;
            case "Fantasy":
                returnText = "電波";
                break;
            default:
                returnText = val;
                break;
        }
        return returnText;
    }


    /// <summary>
    /// Assembles each scene from fixed fragments and loaded names according to sentencePattern,
    /// records its cues and calls DecideStatusStaging once per scene. The d-counters are read
    /// cursors into the category arrays and must consume entries in the same amounts
    /// DecideSentencePattern counted. Offsets are string lengths, so cue positions count UTF-16
    /// characters, spaces included.
    /// </summary>
    private void InsertSentence(string statusHash)
    {
        //各パターンへの挿入
        int dEnemy = 0;
        int dPower = 0;
        int dChallenge = 0;
        int dMiddlePosition = 0;
        int dComprehension = 0;
        int dJob = 0;
        int dLife = 0;
        int dPlace = 0;
        // Set per scene to that scene's total length, which becomes the endTime of the scene's
        // effects.
        int CumulativeCharacterLength = 0;

        //1つ目の文章が始まり
        switch (sentencePattern[0])
        {
            case 1:
                sentenceStart[0] = Name + "は まず ";
                sentenceStart[1] = placeSentence[dPlace];
                sentenceStart[2] = "で 生まれました ";

                // Cue offsets point just past the text before them. Example: Name 太郎 makes
                // sentenceStart[0] 7 characters long, so the first cue fires at 7 and the second
                // at 7 plus the place name's length.
                stagingInfoBox[0] = new string[][]
                {
                    new string[3]{sentenceStart[0].Length.ToString(), "start-Megaphone", "ｵｷﾞｬｰ"},
                    new string[3]{(sentenceStart[0].Length+sentenceStart[1].Length).ToString(), "start-Place", sentenceStart[1] }
                };

                CumulativeCharacterLength = sentenceStart[0].Length + sentenceStart[1].Length + sentenceStart[2].Length;
                // requiredCount sets the scene's base memory count; startTime 0 spreads the
                // effects over the whole sentence.
                stagingStatusBox[0] = DecideStatusStaging(statusHash, placeStatusStaging[dPlace], 4,0,CumulativeCharacterLength,0);
                dPlace++;
                break;
            case 2:
                sentenceStart[0] = Name + "は まず ";
                sentenceStart[1] = jobSentence[dJob];
                sentenceStart[2] = "の 子供として この世に 生を受けました ";

                stagingInfoBox[0] = new string[][]
                {
                    new string[3]{sentenceStart[0].Length.ToString(), "start-Megaphone", "ｵｷﾞｬｰ"},
                    new string[3]{(sentenceStart[0].Length+sentenceStart[1].Length).ToString(), "start-Parent", sentenceStart[1] }
                };

                CumulativeCharacterLength = sentenceStart[0].Length + sentenceStart[1].Length + sentenceStart[2].Length;
                stagingStatusBox[0] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 4,0,CumulativeCharacterLength,0);
                dJob++;
                break;
            case 3:
                sentenceStart[0] = Name + "は まず ";
                sentenceStart[1] = middlePositionSentence[dMiddlePosition];
                sentenceStart[2] = "の 兄弟として この世に 生を受けました ";

                stagingInfoBox[0] = new string[][]
                {
                    new string[3]{sentenceStart[0].Length.ToString(), "start-Megaphone", "ｵｷﾞｬｰ"},
                    new string[3]{(sentenceStart[0].Length+sentenceStart[1].Length).ToString(), "start-Brother", sentenceStart[1] }
                };

                CumulativeCharacterLength = sentenceStart[0].Length + sentenceStart[1].Length + sentenceStart[2].Length;
                stagingStatusBox[0] = DecideStatusStaging(statusHash, middlePositionStatusStaging[dMiddlePosition], 3, 0, CumulativeCharacterLength, 0);
                dMiddlePosition++;
                break;
        }

        //2つ目の文章が始まり
        switch (sentencePattern[1])
        {
            case 1:
                sentenceMiddle1[0] = "小さい頃は ";
                // This case takes a middlePosition entry counted separately from start case 3, so
                // both can appear in one story.
                sentenceMiddle1[1] = middlePositionSentence[dMiddlePosition];
                sentenceMiddle1[2] = " だったようです ";

                stagingInfoBox[1] = new string[][]
               {
                    new string[3]{sentenceMiddle1[0].Length.ToString(), "middle1-SelfName", sentenceMiddle1[1] }
               };

                CumulativeCharacterLength = sentenceMiddle1[0].Length + sentenceMiddle1[1].Length + sentenceMiddle1[2].Length;
                stagingStatusBox[1] = DecideStatusStaging(statusHash, middlePositionStatusStaging[dMiddlePosition], 7, 0, CumulativeCharacterLength, 1);
                dMiddlePosition++;
                break;
            case 2:
                sentenceMiddle1[0] = "幼い頃は ";
                sentenceMiddle1[1] = comprehensionSentence[dComprehension];
                sentenceMiddle1[2] = "と 周囲に よく言っていた ようです ";

                stagingInfoBox[1] = new string[][]
               {
                    new string[3]{sentenceMiddle1[0].Length.ToString(), "middle1-Said", sentenceMiddle1[1] }
               };

                CumulativeCharacterLength = sentenceMiddle1[0].Length + sentenceMiddle1[1].Length + sentenceMiddle1[2].Length;
                stagingStatusBox[1] = DecideStatusStaging(statusHash, comprehensionStatusStaging[dComprehension], 6, 0, CumulativeCharacterLength, 1);
                dComprehension++;
                break;
            case 3:
                sentenceMiddle1[0] = "子供の頃の夢は ";
                sentenceMiddle1[1] = placeSentence[dPlace];
                sentenceMiddle1[2] = "に 行ってみる事 だったようです ";

                stagingInfoBox[1] = new string[][]
               {
                    new string[3]{sentenceMiddle1[0].Length.ToString(), "middle1-DreamPlace", sentenceMiddle1[1] }
               };

                CumulativeCharacterLength = sentenceMiddle1[0].Length + sentenceMiddle1[1].Length + sentenceMiddle1[2].Length;
                stagingStatusBox[1] = DecideStatusStaging(statusHash, placeStatusStaging[dPlace], 5, 0, CumulativeCharacterLength, 1);
                dPlace++;
                break;
            case 4:
                sentenceMiddle1[0] = "とにかく ";
                sentenceMiddle1[1] = enemySentence[dEnemy];
                sentenceMiddle1[2] = "に 弱い子供 だったようです ";

                stagingInfoBox[1] = new string[][]
                {
                    new string[3]{sentenceMiddle1[0].Length.ToString(), "middle1-Enemy", sentenceMiddle1[1] }
                };

                CumulativeCharacterLength = sentenceMiddle1[0].Length + sentenceMiddle1[1].Length + sentenceMiddle1[2].Length;
                stagingStatusBox[1] = DecideStatusStaging(statusHash, enemyStatusStaging[dEnemy], 4, 0, CumulativeCharacterLength, 1);
                dEnemy++;
                break;
        }

        switch (sentencePattern[2])
        {
            case 1:
                sentenceMiddle2[0] = "ある時 ";
                // The success scene reads challengeSentence[dChallenge] without advancing it; the
                // failure switch below reads the same entry and advances it, so both versions
                // describe one challenge.
                sentenceMiddle2[1] = challengeSentence[dChallenge];
                sentenceMiddle2[2] = " 見事に 成功し そのことで ";
                sentenceMiddle2[3] = comprehensionSentence[dComprehension];
                sentenceMiddle2[4] = "と 気付きました ";

                stagingInfoBox[2] = new string[][]
                {
                    new string[3]{(sentenceMiddle2[0].Length + sentenceMiddle2[1].Length).ToString(), "middle2-Challenge", "挑戦" },
                    new string[3]{(sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + sentenceMiddle2[2].Length).ToString(), "middle2-Discovery", sentenceMiddle2[3]}
                };

                CumulativeCharacterLength = sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + sentenceMiddle2[2].Length + sentenceMiddle2[3].Length + sentenceMiddle2[4].Length;
                // Effects begin one character after the challenge text, so they cover the outcome
                // part of the sentence.
                stagingStatusBox[2] = DecideStatusStaging(statusHash, challengeStatusStaging[dChallenge], 21, sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + 1, CumulativeCharacterLength,2);
                
                // The next comprehension entry goes to the failure scene or to middle3 case 3.
                dComprehension++;
                break;
            case 2:
                sentenceMiddle2[0] = "ある時 ";
                sentenceMiddle2[1] = challengeSentence[dChallenge];
                sentenceMiddle2[2] = " 見事に 成功しました おそらく ";
                sentenceMiddle2[3] = powerSentence[dPower];
                sentenceMiddle2[4] = "の おかげでしょう ";

                stagingInfoBox[2] = new string[][]
                {
                    new string[3]{(sentenceMiddle2[0].Length + sentenceMiddle2[1].Length).ToString(), "middle2-Challenge", "挑戦" },
                    new string[3]{(sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + sentenceMiddle2[2].Length).ToString(), "middle2-Favor", sentenceMiddle2[3]}
                };

                CumulativeCharacterLength = sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + sentenceMiddle2[2].Length + sentenceMiddle2[3].Length + sentenceMiddle2[4].Length;
                stagingStatusBox[2] = DecideStatusStaging(statusHash, challengeStatusStaging[dChallenge], 20, sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + 1, CumulativeCharacterLength, 2);
                dPower++;
                break;
            case 3:
                // Cases 3 and 4 replace the array with three parts and put a cue carrying the
                // power name 11 characters past the end of the challenge text.
                sentenceMiddle2 = new string[3];
                sentenceMiddle2[0] = "ある時 ";
                sentenceMiddle2[1] = challengeSentence[dChallenge];
                sentenceMiddle2[2] = " という 出来事があり それが これからの 人生に 大きな影響を 与えました ";

                stagingInfoBox[2] = new string[][]
                {
                    new string[3]{(sentenceMiddle2[0].Length+sentenceMiddle2[1].Length+11).ToString(), "middle1-Said", powerSentence[dPower]}
                };

                CumulativeCharacterLength = sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + sentenceMiddle2[2].Length;
                stagingStatusBox[2] = DecideStatusStaging(statusHash, challengeStatusStaging[dChallenge], 12, 0, CumulativeCharacterLength, 2);
                dPower++;
                break;
            case 4:
                sentenceMiddle2 = new string[3];
                sentenceMiddle2[0] = "ある時 ";
                sentenceMiddle2[1] = challengeSentence[dChallenge];
                sentenceMiddle2[2] = " という 出来事があり それは 永遠に 忘れられない 記憶と なりました ";

                stagingInfoBox[2] = new string[][]
                {
                    new string[3]{(sentenceMiddle2[0].Length+sentenceMiddle2[1].Length+11).ToString(), "middle1-Said", powerSentence[dPower]}
                };

                CumulativeCharacterLength = sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + sentenceMiddle2[2].Length;
                stagingStatusBox[2] = DecideStatusStaging(statusHash, challengeStatusStaging[dChallenge], 12, 0, CumulativeCharacterLength, 2);
                dPower++;
                break;
        }

        switch (sentencePattern[5])
        {
            case 1:
                sentenceFaild[0] = "ある時 ";
                // The failure scene builds its own parts for box 5 and consumes the next
                // comprehension or enemy entry after those the success scene used.
                sentenceFaild[1] = challengeSentence[dChallenge];
                sentenceFaild[2] = " 見事に失敗し そのことで ";
                sentenceFaild[3] = comprehensionSentence[dComprehension];
                sentenceFaild[4] = "と 気付きました ";

                stagingInfoBox[5] = new string[][]
                {
                    new string[3]{(sentenceFaild[0].Length + sentenceFaild[1].Length).ToString(), "middle2-Challenge", "挑戦" },
                    new string[3]{(sentenceFaild[0].Length + sentenceFaild[1].Length + sentenceFaild[2].Length).ToString(), "middle2-Discovery", sentenceFaild[3]}
                };

                CumulativeCharacterLength = sentenceFaild[0].Length + sentenceFaild[1].Length + sentenceFaild[2].Length + sentenceFaild[3].Length + sentenceFaild[4].Length;
                stagingStatusBox[5] = DecideStatusStaging(statusHash, challengeStatusStaging[dChallenge], 3, sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + 1, CumulativeCharacterLength, 2);
                // The only place dChallenge advances.
                dChallenge++;
                dComprehension++;
                break;
            case 2:
                sentenceFaild[0] = "ある時 ";
                sentenceFaild[1] = challengeSentence[dChallenge];
                sentenceFaild[2] = " ";
                sentenceFaild[3] = enemySentence[dEnemy];
                sentenceFaild[4] = "に 屈する形で 失敗して しまいます ";

                stagingInfoBox[5] = new string[][]
                {
                    new string[3]{(sentenceFaild[0].Length + sentenceFaild[1].Length).ToString(), "middle2-Challenge", "挑戦" },
                    new string[3]{(sentenceFaild[0].Length+sentenceFaild[1].Length + 3).ToString(), "middle2-Lose", sentenceFaild[3]}
                };

                CumulativeCharacterLength = sentenceFaild[0].Length + sentenceFaild[1].Length + sentenceFaild[2].Length + sentenceFaild[3].Length + sentenceFaild[4].Length;
                stagingStatusBox[5] = DecideStatusStaging(statusHash, challengeStatusStaging[dChallenge], 2, sentenceMiddle2[0].Length + sentenceMiddle2[1].Length + 1, CumulativeCharacterLength, 2);
                dChallenge++;
                dEnemy++;
                break;
        }

        switch (sentencePattern[3])
        {
            case 1:
                sentenceMiddle3[0] = "その後は ";
                sentenceMiddle3[1] = enemySentence[dEnemy];
                sentenceMiddle3[2] = "と 戦う毎日を 送ります ";

                stagingInfoBox[3] = new string[][]
               {
                    new string[3]{sentenceMiddle3[0].Length.ToString(), "middle3-Battle", sentenceMiddle3[1] }
               };

                CumulativeCharacterLength = sentenceMiddle3[0].Length + sentenceMiddle3[1].Length + sentenceMiddle3[2].Length;
                stagingStatusBox[3] = DecideStatusStaging(statusHash, enemyStatusStaging[dEnemy], 12, 0, CumulativeCharacterLength, 3);
                dEnemy++;
                break;
            case 2:
                sentenceMiddle3[0] = "その後は 青春の 全てを ";
                sentenceMiddle3[1] = placeSentence[dPlace];
                sentenceMiddle3[2] = "に 捧げました ";

                stagingInfoBox[3] = new string[][]
               {
                    new string[3]{sentenceMiddle3[0].Length.ToString(), "middle3-Devote", sentenceMiddle3[1] }
               };

                CumulativeCharacterLength = sentenceMiddle3[0].Length + sentenceMiddle3[1].Length + sentenceMiddle3[2].Length;
                stagingStatusBox[3] = DecideStatusStaging(statusHash, placeStatusStaging[dPlace], 11, 0, CumulativeCharacterLength, 3);
                dPlace++;
                break;
            case 3:
                // Case 3 grows the array to five parts; its single cue row carries both the place
                // and the comprehension text.
                sentenceMiddle3 = new string[5];
                sentenceMiddle3[0] = "その後 ";
                sentenceMiddle3[1] = placeSentence[dPlace];
                sentenceMiddle3[2] = "を 歩いてると ふと";
                sentenceMiddle3[3] = comprehensionSentence[dComprehension];
                sentenceMiddle3[4] = "と 悟りました ";

                stagingInfoBox[3] = new string[][]
                {
                    new string[4]{sentenceMiddle3[0].Length.ToString(), "middle3-Walk", sentenceMiddle3[1] , sentenceMiddle3[3]}
                };

                CumulativeCharacterLength = sentenceMiddle3[0].Length + sentenceMiddle3[1].Length + sentenceMiddle3[2].Length + sentenceMiddle3[3].Length + sentenceMiddle3[4].Length;
                stagingStatusBox[3] = DecideStatusStaging(statusHash, comprehensionStatusStaging[dComprehension], 10, 0, CumulativeCharacterLength, 3);
                dPlace++;
                dComprehension++;
                break;
            case 4:
                sentenceMiddle3[0] = "その後 成長してからも ";
                sentenceMiddle3[1] = powerSentence[dPower];
                sentenceMiddle3[2] = "だけは 誰にも 負けない という 自信が ありました ";

                stagingInfoBox[3] = new string[][]
               {
                    new string[3]{sentenceMiddle3[0].Length.ToString(), "middle3-Confidence", sentenceMiddle3[1] }
               };

                CumulativeCharacterLength = sentenceMiddle3[0].Length + sentenceMiddle3[1].Length + sentenceMiddle3[2].Length;
                stagingStatusBox[3] = DecideStatusStaging(statusHash, powerStatusStaging[dPower], 9, 0, CumulativeCharacterLength, 3);
                dPower++;
                break;
            case 5:
                // Case 5 has one fixed part and no loaded name; its cue row holds offset 0 and tag
                // "0".
                sentenceMiddle3 = new string[1];
                sentenceMiddle3[0] = "――それからの ことを 知るものは 多く ありません ";

                stagingInfoBox[3] = new string[][]
               {
                    new string[3]{"0","0", string.Empty }
               };

                CumulativeCharacterLength = sentenceMiddle3[0].Length;
                stagingStatusBox[3] = DecideStatusStaging(statusHash, powerStatusStaging[dJob], 9, 0, CumulativeCharacterLength, 3);
                break;
        }

        switch (sentencePattern[4])
        {
            case 1:
                sentenceEnd[0] = "しかし 最後は ";
                sentenceEnd[1] = powerSentence[dPower];
                sentenceEnd[2] = "で ";
                // Every hash-driven end builds two versions from the same names: sentenceEnd takes
                // the higher pre-job phrase and goes to box 4, sentenceEndFaild the lower and goes
                // to box 6. The cursors advance only after both are built.
                sentenceEnd[3] = preJobSentence[1] + jobSentence[dJob];
                sentenceEnd[4] = "に なることが 出来たようです そして 一生を ";
                sentenceEnd[5] = lifeSentence[dLife];
                sentenceEnd[6] = "で 終わりました";

                stagingInfoBox[4] = new string[][]
               {
                    new string[3]{sentenceEnd[0].Length.ToString(), "end-Power", sentenceEnd[1] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length).ToString(), "end-Job", sentenceEnd[3] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length+sentenceEnd[3].Length + sentenceEnd[4].Length).ToString(), "end-Life", sentenceEnd[5]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length;
                stagingStatusBox[4] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 13, 0, CumulativeCharacterLength,4);

                sentenceEndFaild[0] = "しかし 最後は ";
                sentenceEndFaild[1] = powerSentence[dPower];
                sentenceEndFaild[2] = "で ";
                sentenceEndFaild[3] = preJobSentence[0] + jobSentence[dJob];
                sentenceEndFaild[4] = "に なることが 出来たようです そして 一生を ";
                sentenceEndFaild[5] = lifeSentence[dLife];
                sentenceEndFaild[6] = "で 終わりました";

                stagingInfoBox[6] = new string[][]
               {
                    new string[3]{sentenceEndFaild[0].Length.ToString(), "end-Power", sentenceEndFaild[1] },
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length).ToString(), "end-Job", sentenceEndFaild[3] },
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length+sentenceEndFaild[3].Length + sentenceEndFaild[4].Length).ToString(), "end-Life", sentenceEndFaild[5]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length;
                stagingStatusBox[6] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 13, 0, CumulativeCharacterLength,4);


                dPower++;
                dJob++;
                dLife++;
                break;
            case 2:
                sentenceEnd[0] = "しかし 最終的には ";
                sentenceEnd[1] = preJobSentence[1] + jobSentence[dJob];
                sentenceEnd[2] = "に なることが 出来たようです そして ";
                sentenceEnd[3] = placeSentence[dPlace];
                sentenceEnd[4] = "で ";
                sentenceEnd[5] = lifeSentence[dLife];
                sentenceEnd[6] = "を 過ごして 一生を 終えました";

                stagingInfoBox[4] = new string[][]
                {
                    new string[3]{sentenceEnd[0].Length.ToString(), "end-Job", sentenceEnd[1] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length).ToString(), "end-Place", sentenceEnd[3] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length+sentenceEnd[3].Length + sentenceEnd[4].Length).ToString(), "end-Life", sentenceEnd[5]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length;
                stagingStatusBox[4] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 12, 0, CumulativeCharacterLength, 4);


                sentenceEndFaild[0] = "しかし 最終的には ";
                sentenceEndFaild[1] = preJobSentence[0] + jobSentence[dJob];
                sentenceEndFaild[2] = "に なることが 出来たようです そして ";
                sentenceEndFaild[3] = placeSentence[dPlace];
                sentenceEndFaild[4] = "で ";
                sentenceEndFaild[5] = lifeSentence[dLife];
                sentenceEndFaild[6] = "を 過ごして 一生を 終えました";

                stagingInfoBox[6] = new string[][]
               {
                    new string[3]{sentenceEndFaild[0].Length.ToString(), "end-Job", sentenceEndFaild[1] },
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length).ToString(), "end-Place", sentenceEndFaild[3] },
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length+sentenceEndFaild[3].Length + sentenceEndFaild[4].Length).ToString(), "end-Life", sentenceEndFaild[5]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length;
                stagingStatusBox[6] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 12, 0, CumulativeCharacterLength, 4);

                dJob++;
                dPlace++;
                dLife++;
                break;
            case 3:
                // Case 3 needs nine parts, so both arrays are replaced before filling.
                sentenceEnd = new string[9];
                sentenceEnd[0] = "しかし最後は ";
                sentenceEnd[1] = enemySentence[dEnemy];
                sentenceEnd[2] = "を ";
                sentenceEnd[3] = powerSentence[dPower];
                sentenceEnd[4] = "で 跳ね除けて ";
                sentenceEnd[5] = preJobSentence[1] + jobSentence[dJob];
                sentenceEnd[6] = "に なることが 出来ました そして 一生を ";
                sentenceEnd[7] = lifeSentence[dLife];
                sentenceEnd[8] = "で 終わりました";

                stagingInfoBox[4] = new string[][]
               {
                    new string[4]{sentenceEnd[0].Length.ToString(), "end-Except", sentenceEnd[1] , sentenceEnd[3]},
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length+sentenceEnd[3].Length + sentenceEnd[4].Length).ToString(), "end-Job", sentenceEnd[5] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length+sentenceEnd[3].Length + sentenceEnd[4].Length+sentenceEnd[5].Length + sentenceEnd[6].Length).ToString(), "end-Life", sentenceEnd[7]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length+sentenceEnd[7].Length + sentenceEnd[8].Length;
                stagingStatusBox[4] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 11, 0, CumulativeCharacterLength, 4);


                sentenceEndFaild = new string[9];
                sentenceEndFaild[0] = "しかし最後は ";
                sentenceEndFaild[1] = enemySentence[dEnemy];
                sentenceEndFaild[2] = "を ";
                sentenceEndFaild[3] = powerSentence[dPower];
                sentenceEndFaild[4] = "で 跳ね除けて ";
                sentenceEndFaild[5] = preJobSentence[0] + jobSentence[dJob];
                sentenceEndFaild[6] = "に なることが 出来ました そして 一生を ";
                sentenceEndFaild[7] = lifeSentence[dLife];
                sentenceEndFaild[8] = "で 終わりました";

                stagingInfoBox[6] = new string[][]
               {
                    new string[4]{sentenceEndFaild[0].Length.ToString(), "end-Except", sentenceEndFaild[1] , sentenceEndFaild[3]},
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length+sentenceEndFaild[3].Length + sentenceEndFaild[4].Length).ToString(), "end-Job", sentenceEndFaild[5] },
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length+sentenceEndFaild[3].Length + sentenceEndFaild[4].Length+sentenceEndFaild[5].Length + sentenceEndFaild[6].Length).ToString(), "end-Life", sentenceEndFaild[7]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length + sentenceEnd[7].Length + sentenceEnd[8].Length;
                stagingStatusBox[6] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 11, 0, CumulativeCharacterLength, 4);

                dEnemy++;
                dPower++;
                dJob++;
                dLife++;
                break;
            case 4:
                sentenceEnd[0] = "そして それからも ";
                sentenceEnd[1] = enemySentence[dEnemy];
                sentenceEnd[2] = "に 抵抗し続けた所 いつのまにか ";
                sentenceEnd[3] = preJobSentence[1] + jobSentence[dJob];
                sentenceEnd[4] = "に なることが 出来たようです その後は ";
                sentenceEnd[5] = lifeSentence[dLife];
                sentenceEnd[6] = "を 送り 一生を 終えました";

                stagingInfoBox[4] = new string[][]
                {
                    new string[3]{sentenceEnd[0].Length.ToString(), "end-Resistance", sentenceEnd[1] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length).ToString(), "end-Job", sentenceEnd[3] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+sentenceEnd[2].Length+sentenceEnd[3].Length + sentenceEnd[4].Length).ToString(), "end-Life", sentenceEnd[5]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length;
                stagingStatusBox[4] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 10, 0, CumulativeCharacterLength, 4);

                sentenceEndFaild[0] = "そして それからも ";
                sentenceEndFaild[1] = enemySentence[dEnemy];
                sentenceEndFaild[2] = "に 抵抗し続けた所 いつのまにか ";
                sentenceEndFaild[3] = preJobSentence[0] + jobSentence[dJob];
                sentenceEndFaild[4] = "に なることが 出来たようです その後は ";
                sentenceEndFaild[5] = lifeSentence[dLife];
                sentenceEndFaild[6] = "を 送り 一生を 終えました";

                stagingInfoBox[6] = new string[][]
                {
                    new string[3]{sentenceEndFaild[0].Length.ToString(), "end-Resistance", sentenceEndFaild[1] },
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length).ToString(), "end-Job", sentenceEndFaild[3] },
                    new string[3]{(sentenceEndFaild[0].Length+sentenceEndFaild[1].Length+sentenceEndFaild[2].Length+sentenceEndFaild[3].Length + sentenceEndFaild[4].Length).ToString(), "end-Life", sentenceEndFaild[5]}
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length + sentenceEnd[3].Length + sentenceEnd[4].Length + sentenceEnd[5].Length + sentenceEnd[6].Length;
                stagingStatusBox[6] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 10, 0, CumulativeCharacterLength, 4);


                dEnemy++;
                dJob++;
                dLife++;
                break;
            case 5:
                // Ends 5 and 6 use no pre-job phrase and no life entry, so they work for special
                // names, which load neither; they still advance dLife and leave sentenceEndFaild
                // untouched.
                sentenceEnd = new string[3];
                sentenceEnd[0] = "そして いつか ";
                sentenceEnd[1] = jobSentence[dJob];
                sentenceEnd[2] = "に なることを 夢見て……";

                // The second cue carries a fixed text placed 7 characters after the job name.
                stagingInfoBox[4] = new string[][]
                {
                    new string[3]{sentenceEnd[0].Length.ToString(), "end-Job", sentenceEnd[1] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+7).ToString(), "end-Life", "続く・・・" }
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length;
                stagingStatusBox[4] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 10, 0, CumulativeCharacterLength, 4);

                dJob++;
                dLife++;
                break;
            case 6:
                sentenceEnd = new string[3];
                sentenceEnd[0] = "しかし ";
                sentenceEnd[1] = jobSentence[dJob];
                sentenceEnd[2] = "として その人生を まっとうしたと 伝えられています";

                stagingInfoBox[4] = new string[][]
                {
                    new string[3]{sentenceEnd[0].Length.ToString(), "end-Job", sentenceEnd[1] },
                    new string[3]{(sentenceEnd[0].Length+sentenceEnd[1].Length+14).ToString(), "end-Life", "││おしまい" }
               };

                CumulativeCharacterLength = sentenceEnd[0].Length + sentenceEnd[1].Length + sentenceEnd[2].Length;
                stagingStatusBox[4] = DecideStatusStaging(statusHash, jobStatusStaging[dJob], 10, 0, CumulativeCharacterLength, 4);

                dJob++;
                dLife++;
                break;
        }

        // dJob - 1 is the last job read, which every end case takes from the final JobId entry.
        CurrentState.currentJob = jobSentence[dJob - 1];

        if (!specialName)
        {
            // Normal names always load one life entry and two pre-job phrases, so these reads
            // succeed for every hash-driven ending.
            CurrentState.currentLife = lifeSentence[dLife - 1];
            CurrentState.currentPreJobBad = preJobSentence[0];
            CurrentState.currentPreJobGood = preJobSentence[1];
        }
        else
        {
            // Special endings 5 and 6 load no life entry, so currentLife is set to fixed text for
            // them.
            if (sentencePattern[4] == 5)
            {
                CurrentState.currentLife = "物語は続く……";
            }
            else if (sentencePattern[4] == 6)
            {
                CurrentState.currentLife = "――おしまい";
            }
            else
            {
                CurrentState.currentLife = lifeSentence[dLife - 1];
            }
            CurrentState.currentPreJobBad = string.Empty;
            CurrentState.currentPreJobGood = string.Empty;
        }

        // Only empty boxes are filled, so boxes kept by a partial rerun are not rebuilt. Null
        // parts, such as unset slots of a freshly allocated array, add nothing to the
        // concatenation.
        if (sentenceBox[0] == string.Empty)
        {
            foreach (var line in sentenceStart)
            {
                sentenceBox[0] += line;
            }
        }

        if (sentenceBox[1] == string.Empty)
        {
            foreach (var line in sentenceMiddle1)
            {
                sentenceBox[1] += line;
            }
        }

        if (sentenceBox[2] == string.Empty)
        {
            foreach (var line in sentenceMiddle2)
            {
                sentenceBox[2] += line;
            }
        }

        // Box 5 is filled before box 3, but each box gets only its own scene's parts, so the order
        // of these blocks does not change the result.
        if (sentenceBox[5] == string.Empty)
        {
            foreach (var line in sentenceFaild)
            {
                sentenceBox[5] += line;
            }
        }

        if (sentenceBox[3] == string.Empty)
        {
            foreach (var line in sentenceMiddle3)
            {
                sentenceBox[3] += line;
            }
        }

        if (sentenceBox[4] == string.Empty)
        {
            foreach (var line in sentenceEnd)
            {
                sentenceBox[4] += line;
            }
        }

        if (sentenceBox[6] == string.Empty)
        {
            foreach (var line in sentenceEndFaild)
            {
                sentenceBox[6] += line;
            }
        }
    }

    /// <summary>
    /// 各シーンで使用する記憶を挿入する。
    /// </summary>
    /// <param name="statusHash">最奥核</param>
    /// <param name="originBox">ステータスデータ</param>
    /// <param name="requiredCount">NOフィーバー時に生成されるメモリ数</param>
    /// <param name="startTime">このシーンの演出開始位置</param>
    /// <param name="endTime">このシーンの演出終了位置</param>
    /// <returns></returns>
    private string[][] DecideStatusStaging(string statusHash, string[][] originBox, int requiredCount ,int startTime, int endTime,int sceneNumber)
    {
        string[][] returnVal;
        // Digits sceneNumber+1 to +4, divided by 13, modulo 29 give 0 to 28 before the spirit
        // bonus. Example: scene 1 reads digits 2 to 5; 7280 / 13 = 560 and 560 % 29 = 9, the 0.7
        // band. The failure variants reuse scene numbers 2 and 4, so they get the same dice as
        // their success scenes.
        int dice = int.Parse(statusHash.Substring(sceneNumber + 1, 4)) / 13 % 29;

        //スペシャルネームバリュー
        switch (CurrentState.spirit)
        {
            case "Rare":
                dice += 1;
                break;
            case "SRare":
                dice += 3;
                break;
            case "SSRare":
                dice += 6;
                break;
            case "SSSRare":
                dice += 10;
                break;
            case "ExRare":
                dice += 14;
                break;
            case "Demon":
                dice += 19;
                break;
            case "God":
                dice += 21;
                break;
            case "Neko":
                dice += 7;
                break;
            case "Ribon":
                dice += 7;
                break;
            case "Kuma":
                dice += 11;
                break;
            case "Gao":
                dice += 11;
                break;
            case "Nezumi":
                dice += 15;
                break;
        }

        //シーンごとのランダム値
        int sceneOffsetRandom = int.Parse(statusHash.Substring(sceneNumber + 1, 1));

        //記憶を取りやすくする
        float stockingPoint;
        // The base multiplier from DecideBaseStatusCount; from scene 2 on, a memory bonus above 1
        // replaces it rather than multiplying it.
        float requiredMultiplerCount = statusBaseCount; // << -- 全体に影響を与える

        //ベース値を上げる記憶ガチャが成功していたら
        if (sceneNumber >= 2 && statusBaseBonusCount > 1)
        {
            requiredMultiplerCount = statusBaseBonusCount;
        }

        // Every dice value from 0 to 49 falls in one of the bands below, so this 1 is always
        // overwritten.
        stockingPoint = 1;

        // stockingPoint = round(requiredCount × f × multiplier + digit × g), where the band sets f
        // and g is f capped at 6; Mathf.Round sends halves to the even integer. Example:
        // requiredCount 4, multiplier 1, dice 15 (f 1) and digit 3 give round(4 + 3) = 7.
        if (dice < 3)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 0.1f * requiredMultiplerCount) + (sceneOffsetRandom * 0.1f));
        }
        else if (dice < 10)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 0.7f * requiredMultiplerCount) + (sceneOffsetRandom * 0.7f));
        }
        else if (dice < 20)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 1f * requiredMultiplerCount) + (sceneOffsetRandom * 1f));
        }
        else if (dice < 26)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 1.4f * requiredMultiplerCount) + (sceneOffsetRandom * 1.4f));
        }
        else if (dice < 28)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 2.5f * requiredMultiplerCount) + (sceneOffsetRandom * 2.5f));
        }
        else if (dice < 29)
        {
            // From here the digit term stays at × 6 while f keeps growing to 250; dice 29 and
            // above exist only with a spirit bonus.
            stockingPoint = (int)Mathf.Round((requiredCount * 6 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 30)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 8.5f * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 32)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 12 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 35)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 20 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 39)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 40 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 43)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 80 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 48)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 150 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 49)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 200 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }
        else if (dice < 50)
        {
            stockingPoint = (int)Mathf.Round((requiredCount * 250 * requiredMultiplerCount) + (sceneOffsetRandom * 6));
        }

        // With a low multiplier the result can round to 0, and then the else branch gives one
        // effect at the scene's midpoint. Example: requiredCount 4, multiplier 0.02, dice 2 and
        // digit 0 give round(0.008) = 0.
        if (stockingPoint > 0)
        {
            //必要なセリフ総数を求める
            int numberOfArrays = 0;
            // The first pass only counts chunks so the array can be sized; the second pass must
            // make the same chunk sequence, which holds because both start from stockingPoint and
            // nothing changes MaxCountForOverPointOfLightweight between them.
            int pCopy = (int)stockingPoint;
            MaxCountForOverPointOfLightweight = pCopy;
            // Both chunk functions return at least 1 and never more than what is left, so the loop
            // ends exactly at 0 and the chunks sum to stockingPoint.
            while (pCopy > 0)
            {
                numberOfArrays++;

                // The display limit is read in both loops: 0 selects OverPoint, any other value
                // OverPointOfLightweight with that limit.
                if (DataManager.LoadData2.CountMaxOfviewStatusText == 0)
                {
                    pCopy -= OverPoint(pCopy);
                }
                else
                {
                    pCopy -= OverPointOfLightweight(pCopy, DataManager.LoadData2.CountMaxOfviewStatusText);
                }
            }

            // One row per chunk, not per point; each row's point count travels as a string.
            string[][] nStatusBox = new string[numberOfArrays][];
            int InsertIndex = 0;
            int originIndex = 0;
            int insertValue = (int)stockingPoint;

            //シーンの中で出力する文字列に制限が掛かる（つまり中途半端な数の記憶しか取れないこともある）
            while (insertValue > 0)
            {
                int allocatorPoint;
                if (DataManager.LoadData2.CountMaxOfviewStatusText == 0)
                {
                    allocatorPoint = OverPoint(insertValue);
                }
                else
                {
                    allocatorPoint = OverPointOfLightweight(insertValue, DataManager.LoadData2.CountMaxOfviewStatusText);
                }
                // Status names cycle through originBox, wrapping to its start, so a pool smaller
                // than the chunk count repeats names; each row is [status name, points].
                nStatusBox[InsertIndex] = new string[2] { originBox[originIndex][0], allocatorPoint.ToString() };
                InsertIndex++;
                originIndex++;
                if (originBox.Length == originIndex)
                {
                    originIndex = 0;
                }
                insertValue -= allocatorPoint;
            }

            // Unseeded shuffle: which status lands at which time varies between runs even for the
            // same hash.
            System.Random rng = new System.Random();
            int n = nStatusBox.Length;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                string[] value = nStatusBox[k];
                nStatusBox[k] = nStatusBox[n];
                nStatusBox[n] = value;
            }

            returnVal = new string[numberOfArrays][];

            // Start positions are spread evenly over the scene, the first at startTime. Example: 7
            // chunks from 0 to 35 start at 0, 5, 10, 15, 20, 25 and 30. Each output row is [status
            // name, start offset, points].
            float stagingTime = endTime - startTime;
            var stagingStartTime = startTime;
            for (int i = 0; i < numberOfArrays; i++)
            {
                returnVal[i] = new string[3] { nStatusBox[i][0], stagingStartTime.ToString(), nStatusBox[i][1] };
                stagingStartTime = startTime + (int)Mathf.Round((stagingTime / numberOfArrays) * (i + 1));
            }
        }
        else
        {
            // Integer division: 0 to 35 puts the single effect at 17. It reads originBox[0], so
            // the pool must hold at least one pair.
            returnVal = new string[1][] { new string[3] { originBox[0][0], (startTime + (endTime - startTime) / 2).ToString(), "1" } };
            return returnVal;
        }

        return returnVal;
    }

    /// <summary>
    /// Chunk size for the full display mode: bigger chunks while much is left, so large totals
    /// produce a bounded number of effects. Example: from 600 the chunks are 10 until 550 remain,
    /// then 7 until 375 remain, and so on down to single points at 25 or less.
    /// </summary>
    private int OverPoint(int point)
    {

        var rCount = 1;

        if (point > 4300)
        {
            rCount = 200;
        }
        else if (point > 2300)
        {
            rCount = 80;
        }
        else if (point > 1300)
        {
            rCount = 40;
        }
        else if (point > 800)
        {
            rCount = 20;
        }
        else if (point > 550)
        {
            rCount = 10;
        }
        else if (point > 375)
        {
            rCount = 7;
        }
        else if (point > 250)
        {
            rCount = 5;
        }
        else if (point > 150)
        {
            rCount = 4;
        }
        else if (point > 75)
        {
            rCount = 3;
        }
        else if (point > 25)
        {
            rCount = 2;
        }


        // Returns 1 at 25 or less, so small totals become one effect per point.
        return rCount;
    }

    /// <summary>
    /// Example with limit 10 and a scene total of 450: 450 reaches 40 × 10 but not 80 × 10, so
    /// chunks of 80 run while at least 80 remain (five times, down to 50), then one of 40 and one
    /// of 10, giving 7 effects. A larger limit raises every threshold, so the same total gives
    /// smaller chunks and more effects.
    /// </summary>
    private int OverPointOfLightweight(int point, int limit)
    {
        var rCount = 1;

        // A bigger chunk is allowed only when both the scene total reaches the multiple of limit
        // and the remainder covers the chunk. Because of the remainder check, a chunk never
        // overshoots what is left.
        if (MaxCountForOverPointOfLightweight >= 1000 * limit && point >= 5000)
        {
            rCount = 5000;
        }
        else if (MaxCountForOverPointOfLightweight >= 200 * limit && point >= 1000)
        {
            rCount = 1000;
        }
        else if (MaxCountForOverPointOfLightweight >= 80 * limit && point >= 200)
        {
            rCount = 200;
        }
        else if (MaxCountForOverPointOfLightweight >= 40 * limit && point >= 80)
        {
            rCount = 80;
        }
        else if (MaxCountForOverPointOfLightweight >= 20 * limit && point >= 40)
        {
            rCount = 40;
        }
        else if (MaxCountForOverPointOfLightweight >= 10 * limit && point >= 20)
        {
            rCount = 20;
        }
        else if (MaxCountForOverPointOfLightweight >= 7 * limit && point >= 10)
        {
            rCount = 10;
        }
        else if (MaxCountForOverPointOfLightweight >= 5 * limit && point >= 7)
        {
            rCount = 7;
        }
        else if (MaxCountForOverPointOfLightweight >= 4 * limit && point >= 5)
        {
            rCount = 5;
        }
        else if (MaxCountForOverPointOfLightweight >= 3 * limit && point >= 4)
        {
            rCount = 4;
        }
        else if (MaxCountForOverPointOfLightweight >= 2 * limit && point >= 3)
        {
            rCount = 3;
        }
        else if (MaxCountForOverPointOfLightweight >= 1 * limit && point >= 2)
        {
            rCount = 2;
        }

        return rCount;
    }

    /// <summary>
    /// Records the pre-job rank for JobId in AlreadyJobLog. A val of "S" chooses the higher phrase
    /// of the pair picked in GetSentenceDataFromDB and any other value the lower one, matching
    /// boxes 4 and 6, which carry the higher and the lower phrase.
    /// </summary>
    public void writeJobIdToData(string val)
    {
        string preJobRank;
        // Pattern 0 yields bad or normal, 1 normal or good, and any other value bad or good.
        if (decidePreJobPattern == 0)
        {
            preJobRank = "bad";
            if (val == "S")
            {
                preJobRank = "normal";
            }
        }
        else if (decidePreJobPattern == 1)
        {
            preJobRank = "normal";
            if (val == "S")
            {
                preJobRank = "good";
            }
        }
        else
        {
            preJobRank = "bad";
            if (val == "S")
            {
                preJobRank = "good";
            }
        }

        // AlreadyJobLog[JobId] works as a three-bit set: bad 1, normal 2, good 4. Each case below
        // adds its bit only if absent and leaves the log unchanged otherwise. Example: a log of 2
        // (normal seen) plus bad becomes 3.
        var previousJobLog = DataManager.LoadData.AlreadyJobLog[JobId];
        // With all three bits set, the method returns before setting currentPreJob or queuing a
        // trophy.
        if (previousJobLog == 7)
        {
            return;
        }
        switch (preJobRank)
        {
            case "bad":
                // currentPreJob reports 1, 2 or 3 for bad, normal or good.
                CurrentState.currentPreJob = 1;
                if (previousJobLog == 0)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 1;
                }
                else if (previousJobLog == 2)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 3;
                }
                else if (previousJobLog == 4)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 5;
                }
                else if (previousJobLog == 6)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 7;
                }

                break;
            case "normal":
                CurrentState.currentPreJob = 2;
                if (previousJobLog == 0)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 2;
                }
                else if (previousJobLog == 1)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 3;
                }
                else if (previousJobLog == 4)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 6;
                }
                else if (previousJobLog == 5)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 7;
                }

                break;
            case "good":
                CurrentState.currentPreJob = 3;
                if (previousJobLog == 0)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 4;
                }
                else if (previousJobLog == 1)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 5;
                }
                else if (previousJobLog == 2)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 6;
                }
                else if (previousJobLog == 3)
                {
                    DataManager.LoadData.AlreadyJobLog[JobId] = 7;
                }

                break;
        }

        // A log of 0 before this call means no rank was recorded for the job, so a job trophy is
        // queued; the new list replaces trophyStock rather than adding to it.
        if (previousJobLog == 0)
        {
            List<string[]> jobTrophy = new List<string[]>();
            jobTrophy.Add(new string[2] { "Job", JobId.ToString() });
            CurrentState.trophyStock = jobTrophy;
        }
    }
}
