/*
 * Chooses and plays a seat character's voice lines. The constructor finds the role's speaker
 * object in resSounds by its RoleId. Each public method builds a clip key from the role id and,
 * for played cards, from the card type and top card, then hands the key to PlaySound.
 * PlaySoundWhenChuPai first turns maxPointCard into up to four rank labels, then picks a key
 * pattern by card type.
 */
using System;
using UnityEngine;

public class JlhsRoleHumanSound
{
    #region Variables
    private GameObject HumanSoundPlane;
    private JlhsRoleModelInScenes roleModelInScenes;
    private JlhsResource GameResource;
    #endregion

    #region Constructor
    public JlhsRoleHumanSound(JlhsRoleModelInScenes roleModelInScenes, JlhsResource GameResource)
    {
        this.roleModelInScenes = roleModelInScenes;
        this.GameResource = GameResource;
        // The key is "HumanSound_" plus the role id, so RoleId 2 gives "HumanSound_2". The speaker
        // object is resolved once here and reused by every PlaySound call.
        this.HumanSoundPlane = GameResource.ResourceInScenes.resSounds[string.Format("HumanSound_{0}", roleModelInScenes.RoleId)];
    }
    #endregion

    #region 逻辑函数
    /// <summary>
    /// 初始化人物声音
    /// </summary>
    public void InitHumanSound()
    {
    }
    /// <summary>
    /// 出牌声音
    /// </summary>
    public void PlaySoundWhenChuPai(EnumJlhsCardType cardType, int counterCards, int maxPointCard, bool isTheFirst)
    {
        string accessMark = string.Empty;
        int ranNumber = 1;
        //声音索引
        string jin = "3";
        string shi = "3";
        string jv = "3";
        string chuan = "3";
        //判断
        switch (maxPointCard)
        {
            // For 3 to 10 the labels are plain numbers counting down, so maxPointCard 7 gives
            // chuan "7", shi "6", jv "5" and jin "4". At 3 the lower labels become "2", "1" and
            // "0".
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
                chuan = maxPointCard.ToString();
                jin = (maxPointCard - 3).ToString();
                jv = (maxPointCard - 2).ToString();
                shi = (maxPointCard - 1).ToString();
                break;
            // From 11 up the labels switch to letters, so 13 gives chuan "K", shi "Q", jv "J" and
            // jin "10".
            case 11:
                chuan = "J";
                shi = "10";
                jv = "9";
                jin = "8";
                break;
            case 12:
                chuan = "Q";
                shi = "J";
                jv = "10";
                jin = "9";
                break;
            case 13:
                chuan = "K";
                shi = "Q";
                jv = "J";
                jin = "10";
                break;
            case 14:
                chuan = "A";
                shi = "K";
                jv = "Q";
                jin = "J";
                break;
            // Only chuan changes for 15; shi, jv and jin stay "3".
            case 15:
                chuan = "2";                
                break;
        }
        //声音选择
        switch (cardType)
        {
            // Single, pair and cannon keys end in the top card label, so a pair topped by 12 for
            // RoleId 2 gives "Pair_2_Q". Card types with no case here leave accessMark empty, and
            // it is still passed to PlaySound.
            case EnumJlhsCardType.SingleCard:
            case EnumJlhsCardType.SingleRenTen:
                accessMark = string.Format("Single_{0}_{1}", roleModelInScenes.RoleId, chuan);
                Debug.Log(accessMark);
                break;
            case EnumJlhsCardType.Pair:
                accessMark = string.Format("Pair_{0}_{1}", roleModelInScenes.RoleId, chuan);
                Debug.Log(accessMark);
                break;
            case EnumJlhsCardType.Cannon:
                accessMark = string.Format("Cannon_{0}_{1}", roleModelInScenes.RoleId, chuan);
                Debug.Log(accessMark);
                break;
            // The resulting Boom and double red ten keys carry only the role id.
            case EnumJlhsCardType.Boom:
                accessMark = string.Format("Boom_{0}", roleModelInScenes.RoleId, chuan);
                break;
            case EnumJlhsCardType.DoubleRedTen:
                accessMark = string.Format("DoubleRenTen_{0}", roleModelInScenes.RoleId);
                break;
            case EnumJlhsCardType.Dragon:
                // A top card of 14 is checked before the card count, so any dragon topped by 14
                // plays the MaxDragon line.
                if (maxPointCard == 14)
                {
                    accessMark = string.Format("Dragon_{0}_MaxDragon", roleModelInScenes.RoleId);
                }
                else if (counterCards == 3)
                {
                    Debug.Log(accessMark);
                    // A three-card dragon names jv, shi and chuan, so top card 7 with RoleId 2
                    // gives "Dragon_2_5_6_7". The four-card branch below adds jin in front. A
                    // count below 3 matches no branch and leaves accessMark empty.
                    accessMark = string.Format("Dragon_{0}_{1}_{2}_{3}", roleModelInScenes.RoleId, jv, shi, chuan);
                }
                else if (counterCards == 4)
                {
                    accessMark = string.Format("Dragon_{0}_{1}_{2}_{3}_{4}", roleModelInScenes.RoleId, jin, jv, shi, chuan);
                }
                else if (counterCards > 4)
                {
                    // When isTheFirst is true the plain LongDragon line plays; otherwise variant 1
                    // or 2 is chosen at random.
                    if (isTheFirst)
                    {
                        accessMark = string.Format("Dragon_{0}_LongDragon", roleModelInScenes.RoleId);
                    }
                    else
                    {
                        // Random.value lies in 0 to 1, so value*100 % 2 lies below 2 and the int
                        // cast truncates it to 0 or 1. A 1 picks variant 2 and a 0 picks variant
                        // 1.
                        ranNumber = (int)(UnityEngine.Random.value * 100 % 2);
                        if (ranNumber == 1)
                        {
                            accessMark = string.Format("Dragon_{0}_LongDragon_{1}", roleModelInScenes.RoleId, 2);
                        }
                        else
                        {
                            accessMark = string.Format("Dragon_{0}_LongDragon_{1}", roleModelInScenes.RoleId, 1);
                        }
                    }
                }
                break;
            case EnumJlhsCardType.DoubleDragon:
                // Same 0-or-1 draw as for long dragons, but here 1 selects DoubleDragon variant 1
                // and 0 selects variant 2.
                ranNumber = (int)(UnityEngine.Random.value * 100 % 2);
                if (ranNumber == 1)
                {
                    accessMark = string.Format("DoubleDragon_{0}_{1}", roleModelInScenes.RoleId, 1);
                }
                else
                {
                    accessMark = string.Format("DoubleDragon_{0}_{1}", roleModelInScenes.RoleId, 2);
                }
                break;
        }
        this.PlaySound(accessMark);
    }
    /// <summary>
    /// 开始亮牌声音
    /// </summary>
    public void PlayLiangCardSound()
    {
        // Bid and status lines use a fixed prefix plus the role id, so RoleId 2 gives
        // "LiangPai_2", and likewise "JiuPai_2", "DingPai_2", "Pass_2" and "GiveUp_2".
        string accessMark = string.Format("LiangPai_{0}", roleModelInScenes.RoleId);
        this.PlaySound(accessMark);
    }
    /// <summary>
    /// 开始就牌声音
    /// </summary>
    public void PlayJiuCardSound()
    {
        string accessMark = string.Format("JiuPai_{0}", roleModelInScenes.RoleId);
        this.PlaySound(accessMark);
    }
    /// <summary>
    /// 开始定牌声音
    /// </summary>
    public void PlayDingCardSound()
    {
        string accessMark = string.Format("DingPai_{0}", roleModelInScenes.RoleId);
        this.PlaySound(accessMark);
    }
    /// <summary>
    /// 开始要不起声音
    /// </summary>
    public void PlayPassSound()
    {
        string accessMark = string.Format("Pass_{0}", roleModelInScenes.RoleId);
        this.PlaySound(accessMark);
    }
    /// <summary>
    /// 开始投降声音
    /// </summary>
    public void PlayGiveUpSound()
    {
        string accessMark = string.Format("GiveUp_{0}", roleModelInScenes.RoleId);
        this.PlaySound(accessMark);
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="soundName"></param>
    private void PlaySound(string soundName)
    {
        // Clips come from TelnenexResourceInAssetsBundle.Sounds, not GameResource. Each role has one
        // AudioSource, so a new line replaces the clip and restarts playback.
        HumanSoundPlane.GetComponent<AudioSource>().clip = TelnenexResourceInAssetsBundle.Sounds[soundName] as AudioClip;
        HumanSoundPlane.GetComponent<AudioSource>().Play();//声音播放
    }
    #endregion
}
