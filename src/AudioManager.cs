/*
 * Plays sound effects and background music through one AudioSource taken from the same GameObject
 * in Start, so every method needs Start to have run first. The sound-effect methods map a string
 * or number code to one of the Inspector-assigned clips and play it with PlayOneShot, which lets
 * effects overlap and leaves the source's clip alone. The BGM methods instead set AudioSource.clip
 * and call Play or Stop, so the music and the effects share the same source. Unknown codes fall
 * back to a default clip rather than doing nothing.
 */
using System.Collections;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    //オーディオのサウンドエフェクト
    private AudioSource audioSource;
    //スタートボタンのサウンドエフェクト セット
    public AudioClip startButtonSE;
    //名前OKボタンのサウンドエフェクト セット
    public AudioClip nameOKButtonSE;
    //才能を確認ボタンのサウンドエフェクト セット
    public AudioClip selectStatusButtonSE;
    //ステータスOKボタンのサウンドエフェクト セット
    public AudioClip statusOKButtonSE;
    //右カーテンを開けるときのサウンドエフェクト セット
    public AudioClip rightButtonOpenSE;
    //右カーテンを閉めるときのサウンドエフェクト セット
    public AudioClip rightButtonCloseSE;
    //設定カーテンを開けるときのサウンドエフェクト セット
    public AudioClip configButtonOpenSE;
    //設定カーテンを閉めるときのサウンドエフェクト セット
    public AudioClip configButtonCloseSE;
    //吹き出し風船開くときのサウンドエフェクト セット
    public AudioClip balloonSE;

    //ホワイトアウトシーケンス関連
    public AudioClip whiteOut1;
    public AudioClip whiteOut2;

    //才能確認ボタン押して受信
    public AudioClip popUpStatus;
    //才能表示シーケンス関連
    public AudioClip challengeSE;
    public AudioClip successSE;
    public AudioClip failedES;

    //名前確認時の会話演出音
    public AudioClip serifSE;
    public AudioClip nonObjSE;
    public AudioClip otherObjSE;
    public AudioClip jobSE;
    public AudioClip lifeSE;

    //悪い判定
    public AudioClip badSE;
    //緊急演出
    public AudioClip emergencySE;

    //ニューゲーム時のテキスト演出
    public AudioClip viewStrongNewGameOneStringSE;
    public AudioClip lastDrumSE;

    //結果画面及び殿堂表示用
    public AudioClip resultTextSE;
    public AudioClip resultScoreSE;
    public AudioClip getTrophySE;
    public AudioClip alertPanelSE;

    //BGM
    public AudioClip MainBGM;
    public AudioClip RoadBGM1;
    public AudioClip RoadBGM2;
    public AudioClip RoadBGM3;
    public AudioClip RoadBGM4;

    // Use this for initialization
    void Start()
    {
        // Every play method goes through this reference, so an AudioSource component must sit on
        // the same GameObject as this script.
        this.audioSource = this.gameObject.GetComponent<AudioSource>();
    }

    public void buttonSE(string strOfSE)
    {
        // Starting from startButtonSE means an unmatched code still makes a sound; for example,
        // buttonSE("unknown") plays the start button clip.
        AudioClip clip = this.startButtonSE;

		// The == string comparison is exact and case-sensitive, so "Start" or "start " match
		// nothing and fall through to the default clip.
		if (strOfSE == "start")
        {
            clip = this.startButtonSE;
        }else if (strOfSE == "nameOK")
        {
            clip = this.nameOKButtonSE;
        }
        else if (strOfSE == "selectStatus")
        {
            clip = this.selectStatusButtonSE;
        }
        else if (strOfSE == "buttonOK")
        {
            clip = this.statusOKButtonSE;
        }
        else if (strOfSE == "openR")
        {
            clip = this.rightButtonOpenSE;
        }
        else if (strOfSE == "closeR")
        {
            clip = this.rightButtonCloseSE;
        }
        else if (strOfSE == "openC")
        {
            clip = this.configButtonOpenSE;
        }
        else if (strOfSE == "closeC")
        {
            clip = this.configButtonCloseSE;
        }
        else if (strOfSE == "balloon")
        {
            clip = this.balloonSE;
        }

        // PlayOneShot does not replace audioSource.clip, so a BGM started by StartMainBGM or
        // StartRoadBGM keeps playing under the effect.
        this.audioSource.PlayOneShot(clip);
    }

    public void WhiteOut(int NoOfSE)
    {
        // Any NoOfSE other than 1 or 2, such as 0, plays the start button sound instead of a
        // white-out clip.
        AudioClip clip = this.startButtonSE;

        if (NoOfSE == 1)
        {
            clip = this.whiteOut1;
        }
        else if (NoOfSE == 2)
        {
            clip = this.whiteOut2;
        }

        this.audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// Codes 1, 2 and 3 pick the challenge, success and failure clips; any other number plays
    /// startButtonSE.
    /// </summary>
    public void Challenge(int NoOfSE)
    {
        AudioClip clip = this.startButtonSE;

        if (NoOfSE == 1)
        {
            clip = this.challengeSE;
        }
        else if (NoOfSE == 2)
        {
            clip = this.successSE;
        }
        else if (NoOfSE == 3)
        {
            clip = this.failedES;
        }

        this.audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// Both 1 and 2 select popUpStatus, so only values outside that pair change the result, to
    /// startButtonSE.
    /// </summary>
    public void PopUpStatus(int NoOfSE)
    {
        AudioClip clip = this.startButtonSE;

        if (NoOfSE == 1)
        {
            clip = this.popUpStatus;
        }
        else if (NoOfSE == 2)
        {
            clip = this.popUpStatus;
        }

        this.audioSource.PlayOneShot(clip);
    }


    /// <summary>
    /// Codes 1 to 5 pick serif, nonObj, otherObj, job and life clips in that order; 0 or 6 plays
    /// startButtonSE.
    /// </summary>
    public void Staging(int NoOfSE)
    {
        AudioClip clip = this.startButtonSE;

        if (NoOfSE == 1)
        {
            clip = this.serifSE;
        }
        else if (NoOfSE == 2)
        {
            clip = this.nonObjSE;
        }
        else if (NoOfSE == 3)
        {
            clip = this.otherObjSE;
        }
        else if (NoOfSE == 4)
        {
            clip = this.jobSE;
        }
        else if (NoOfSE == 5)
        {
            clip = this.lifeSE;
        }


        this.audioSource.PlayOneShot(clip);
    }

    public void StrongNewGameSE(int NoOfSE)
    {
        // The default here is emergencySE, and code 2 also reaches the PlayOneShot below, so
        // StrongNewGameSE(2) plays emergencySE at once and also starts the delayed sequence.
        AudioClip clip = this.emergencySE;

        if (NoOfSE == 1)
        {
            clip = this.emergencySE;
        }else if (NoOfSE == 2)
        {
            this.StartCoroutine(ViewTextOnStrongNewGameCroutine());
        }

        
        this.audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// From the moment it starts, resultScoreSE sounds at 0.25, 0.45 and 0.65 seconds and
    /// lastDrumSE at 0.85 seconds; as a coroutine of this MonoBehaviour it stops if the GameObject
    /// is deactivated or destroyed.
    /// </summary>
    IEnumerator ViewTextOnStrongNewGameCroutine()
    {
        AudioClip SE = this.resultScoreSE;

        yield return new WaitForSeconds(0.25f);
        audioSource.PlayOneShot(SE);
        yield return new WaitForSeconds(0.2f);
        audioSource.PlayOneShot(SE);
        yield return new WaitForSeconds(0.2f);
        audioSource.PlayOneShot(SE);
        yield return new WaitForSeconds(0.2f);
        audioSource.PlayOneShot(this.lastDrumSE);
    }

    /// <summary>
    /// Code 1 plays resultTextSE and code 2 resultScoreSE; other values play startButtonSE.
    /// </summary>
    public void Result(int NoOfSE)
    {
        AudioClip clip = this.startButtonSE;

        if (NoOfSE == 1)
        {
            clip = this.resultTextSE;
        }
        else if (NoOfSE == 2)
        {
            clip = this.resultScoreSE;
        }

        this.audioSource.PlayOneShot(clip);
    }

    public void GetTrophySE()
    {
        AudioClip clip = this.getTrophySE;

        this.audioSource.PlayOneShot(clip);
    }

    public void AlertPanelSE()
    {
        AudioClip clip = this.alertPanelSE;

        this.audioSource.PlayOneShot(clip);
    }

    public void BadSE()
    {
        AudioClip clip = this.badSE;

        this.audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// BGMを再生
    /// </summary>
    public void StartMainBGM()
    {
        // Setting clip and calling Play restarts from the beginning and replaces whatever BGM was
        // playing; looping depends on how the AudioSource is set up, since it is not changed here.
        audioSource.clip = this.MainBGM;
        audioSource.Play();
    }

    public void StartRoadBGM()
    {
        // The integer overload of Random.Range excludes its upper bound, so songNo is 1, 2, 3 or
        // 4, each equally likely.
        int songNo = Random.Range(1, 5);

        if (songNo == 1)
        {
            audioSource.clip = this.RoadBGM1;
        }else if (songNo == 2)
        {
            audioSource.clip = this.RoadBGM2;
        }
        else if (songNo == 3)
        {
            audioSource.clip = this.RoadBGM3;
        }
        else
        {
            // Only songNo 4 can reach this branch, so each of the four road tracks has a
            // one-in-four chance.
            audioSource.clip = this.RoadBGM4;
        }

        audioSource.Play();
    }

    public void StopBGM()
    {
        // Stop halts the clip set by StartMainBGM or StartRoadBGM on the shared source.
        audioSource.Stop();
    }

}
