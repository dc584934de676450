/*
 * Chooses and plays a role's voice lines during a card game. The constructor resolves, once, the
 * scene object named by the role's id that carries the AudioSource. Each public Play method builds
 * a clip name from a fixed prefix and the role id, and the shared PlaySound looks that clip up and
 * plays it on the one source. PlaySoundWhenChuPai first turns the highest card point into up to
 * four rank labels. It then picks a name by card type, flipping a random coin where a type has two
 * recorded variants.
 */
using UnityEngine;

public class TelnenexRoleHumanSound
{
    private GameObject HumanSoundPlane;

    private TelnenexRoleModelInScenes roleModelInScenes;

    private TelnenexResource GameResource;
   
    public TelnenexRoleHumanSound(TelnenexRoleModelInScenes roleModelInScenes, TelnenexResource GameResource)
    {
        this.roleModelInScenes = roleModelInScenes;
        this.GameResource = GameResource;
        // The sound object is looked up only here, so a later RoleId change on the model does not
        // move playback to another object. The clip names below still read RoleId on each call.
        HumanSoundPlane = GameResource.ResourceInScenes.resSounds[string.Format("HumanSound_{0}", roleModelInScenes.RoleId)];
    }

    public void InitHumanSound()
    {

    }

    /// <summary>
    /// 人物出牌语音播放
    /// </summary>
    public void PlaySoundWhenChuPai(EnumTelnenexCardType cardType, int counterCards, int maxPointCard ,bool isTheFirst)
    {
        // Stays empty for card types the switch below does not name, and for a Dragon of fewer
        // than three cards whose top card is not A. It is still passed to PlaySound.
        string soundName = string.Empty;
        int seed = 1;
        // Rank labels used by the Dragon names: maxone is the top card, maxtwo and maxthree the
        // next two below it, and mintwo three below it. They keep "3" unless a case below sets
        // them, as happens for values no case matches; TWO sets only maxone.
        string mintwo = "3";
        string maxthree = "3";
        string maxtwo = "3";
        string maxone = "3";
        switch (maxPointCard)
        {
            case (int)EnumTelnenexCardPoint.J:
                maxone = "J";
                maxtwo = "10";
                maxthree = "9";
                mintwo = "8";
                break;
            case (int)EnumTelnenexCardPoint.Q:
                maxone = "Q";
                maxtwo = "J";
                maxthree = "10";
                mintwo = "9";
                break;
            case (int)EnumTelnenexCardPoint.K:
                maxone = "K";
                maxtwo = "Q";
                maxthree = "J";
                mintwo = "10";
                break;
            case (int)EnumTelnenexCardPoint.A:
                maxone = "A";
                maxtwo = "K";
                maxthree = "Q";
                mintwo = "J";
                break;
            case (int)EnumTelnenexCardPoint.TWO:
                maxone = "2";
                break;
            // Numeric points share one rule. For 7 this gives maxone "7", maxtwo "6", maxthree "5"
            // and mintwo "4".
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
                maxone = maxPointCard.ToString();
                mintwo = (maxPointCard - 3).ToString();
                maxthree = (maxPointCard - 2).ToString();
                maxtwo = (maxPointCard - 1).ToString();
                break;
        }
        switch (cardType)
        {
            case EnumTelnenexCardType.ChaCard:
                // Random.value lies in [0, 1], so this yields 0 or 1 about evenly, choosing
                // between recorded variants 1 and 2. Gou, long Dragon and DoubleDragon use the
                // same flip.
                seed = (int)(UnityEngine.Random.value * 100.0f) % 2;
                if(seed == 1)
                {
                    soundName = string.Format("Cha_{0}_{1}",roleModelInScenes.RoleId, 1);
                }
                else
                {
                    soundName = string.Format("Cha_{0}_{1}", roleModelInScenes.RoleId, 2);
                }
                break;
            case EnumTelnenexCardType.GouCard:
                seed = (int)(UnityEngine.Random.value * 100.0f) % 2;
                if (seed == 1)
                {
                    soundName = string.Format("Gou_{0}_{1}", roleModelInScenes.RoleId, 1);
                }
                else
                {
                    soundName = string.Format("Gou_{0}_{1}", roleModelInScenes.RoleId, 2);
                }
                break;
            case EnumTelnenexCardType.SingleCard:
                soundName = string.Format("Single_{0}_{1}", roleModelInScenes.RoleId, maxone);
                break;
            case EnumTelnenexCardType.Pair:
                soundName = string.Format("Pair_{0}_{1}", roleModelInScenes.RoleId, maxone);
                break;
            case EnumTelnenexCardType.Cannon:
                soundName = string.Format("Cannon_{0}_{1}", roleModelInScenes.RoleId, maxone);
                break;
            case EnumTelnenexCardType.Sisibi:
                soundName = string.Format("A44_{0}", roleModelInScenes.RoleId);
                break;
            case EnumTelnenexCardType.Boom:
                soundName = string.Format("Boom_{0}", roleModelInScenes.RoleId, maxone);
                break;
            case EnumTelnenexCardType.DoubleRedTen:
                soundName = string.Format("DoubleRenTen_{0}", roleModelInScenes.RoleId);
                break;
            case EnumTelnenexCardType.DoubleBlackTen:
                soundName = string.Format("DoubleBlackTen_{0}", roleModelInScenes.RoleId);
                break;
            case EnumTelnenexCardType.Dragon:
                // A top card of A takes precedence over the count and gives the MaxDragon clip.
                // Otherwise, a 3-card run topped by 7 gives Dragon_<RoleId>_5_6_7 and a 4-card run
                // gives Dragon_<RoleId>_4_5_6_7. Longer runs use a single LongDragon name when
                // isTheFirst is set, and a random numbered variant otherwise.
                if (maxPointCard == (int)EnumTelnenexCardPoint.A)
                {
                    soundName = string.Format("Dragon_{0}_MaxDragon", roleModelInScenes.RoleId);
                }
                else if (counterCards == 3)
                {
                    soundName = string.Format("Dragon_{0}_{1}_{2}_{3}", roleModelInScenes.RoleId, maxthree, maxtwo, maxone);
                }
                else if (counterCards == 4)
                {
                    soundName = string.Format("Dragon_{0}_{1}_{2}_{3}_{4}", roleModelInScenes.RoleId, mintwo, maxthree, maxtwo, maxone);
                }
                else if (counterCards > 4)
                {
                    if (isTheFirst)
                    {
                        soundName = string.Format("Dragon_{0}_LongDragon", roleModelInScenes.RoleId);
                    }
                    else
                    {
                        seed = (int)(UnityEngine.Random.value * 100.0f) % 2;
                        if(seed == 1)
                        {
                            soundName = string.Format("Dragon_{0}_LongDragon_{1}", roleModelInScenes.RoleId, 2);
                        }
                        else
                        {
                            soundName = string.Format("Dragon_{0}_LongDragon_{1}", roleModelInScenes.RoleId, 1);
                        }
                    }
                }
                break;
            case EnumTelnenexCardType.DoubleDragon:
                seed = (int)(UnityEngine.Random.value * 100.0f) % 2;
                if (seed == 1)
                {
                    soundName = string.Format("DoubleDragon_{0}_{1}", roleModelInScenes.RoleId, 1);
                }
                else
                {
                    soundName = string.Format("DoubleDragon_{0}_{1}", roleModelInScenes.RoleId, 2);
                }
                break;
            default:
                break;
        }
        PlaySound(soundName);
    }




    /// <summary>
    /// 亮牌语音
    /// </summary>
    public void PlayLiangCardSound()
    {
        // Each of these one-line players builds <prefix>_<RoleId>, so every role needs its own
        // clip stored under that key.
        string soundName = string.Format("LiangPai_{0}", roleModelInScenes.RoleId);
        PlaySound(soundName);
    }

    /// <summary>
    /// 韭牌语音
    /// </summary>
    public void PlayJiuCardSound()
    {
        string soundName = string.Format("JiuPai_{0}", roleModelInScenes.RoleId);
        PlaySound(soundName);
    }

    public void PlayDingCardSound()
    {
        string soundName = string.Format("DingPai_{0}", roleModelInScenes.RoleId);
        PlaySound(soundName);
    }

    /// <summary>
    /// 投降语音
    /// </summary>
    public void PlaySurrenderSound()
    {
        string soundName = string.Format("Surrender_{0}", roleModelInScenes.RoleId);
        PlaySound(soundName);
    }

    /// <summary>
    /// 过牌语音
    /// </summary>
    public void PlayPassSound()
    {
        string soundName = string.Format("Pass_{0}", roleModelInScenes.RoleId);
        PlaySound(soundName);
    }

    /// <summary>
    /// 放弃语音
    /// </summary>
    public void PlayGiveUpSound()
    {
        string soundName = string.Format("GiveUp_{0}", roleModelInScenes.RoleId);
        PlaySound(soundName);
    }




    /// <summary>
    /// 播放指定声音
    /// </summary>
    private void PlaySound(string soundName)
    {
        // Clip names built above must match keys in allHumanSounds exactly. Setting the clip and
        // calling Play on the role's single AudioSource restarts it, so a new line cuts off any
        // line this role is still speaking.
        HumanSoundPlane.GetComponent<AudioSource>().clip = GameResource.ResourceInScenes.allHumanSounds[soundName];
        HumanSoundPlane.GetComponent<AudioSource>().Play();
    }
}
