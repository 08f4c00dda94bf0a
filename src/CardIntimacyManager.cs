/*
 * Holds the player's card intimacy entries, each keyed by card sid with an exp value, and is
 * reached through the SingleManager singleton. Server data arrives through parseInfo, which
 * updates matching entries or appends new ones. Windows read entries by sid or read the list
 * itself. foreachAllCard rebuilds the list from the card collection with zero exp, while
 * getAllCardIntimacy builds a similar list without storing it.
 */
using System.Collections.Generic;
using System.Collections;

public class CardIntimacyManager
{
    public List<CardIntimacy> intimacyList = new List<CardIntimacy>();

    public CardIntimacyManager()
    {
    }

    public static CardIntimacyManager Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<CardIntimacyManager>();
        }
    }

    /// <summary>
    /// Null input is ignored. Each element is cast to ErlArray; elements that are not one become
    /// null and are skipped by updateIntimacyFromServer.
    /// </summary>
    public void parseInfo(ErlList array)
    {
        if (array == null) return;
        for(int i=0;i<array.Value.Length;i++)
        {
            updateIntimacyFromServer(array.Value[i] as ErlArray);
        }
    }

    /// <summary>
    /// Expects exactly [sid, exp] and drops any other shape. An existing entry with the same sid
    /// gets its exp updated in place; otherwise a new entry is appended, so this path never creates
    /// duplicate sids.
    /// </summary>
    public void updateIntimacyFromServer(ErlArray ea)
    {
        if (ea == null || ea.Value.Length != 2)
        {
            return;
        }
        int sid = StringKit.toInt(ea.Value[0].getValueString());
        long expMax = EXPSampleManager.Instance.getMaxExp(81);
        // Exp is clamped to the cap, e.g. 9999 with a cap of 5000 stores 5000.
        long exp = System.Math.Min(StringKit.toLong(ea.Value[1].getValueString()), expMax);
        bool isHave = false;
        for (int i = 0; i < intimacyList.Count; i++)
        {
            if (intimacyList[i].sid == sid)
            {
                intimacyList[i].updateExp(exp);
                isHave = true;
                break;
            }
        }
        if (!isHave)
        {
            intimacyList.Add(new CardIntimacy(sid, exp));
        }
    }

    /// <summary>
    /// Linear search; returns null when no entry has the sid.
    /// </summary>
    public CardIntimacy getCardintimacyBySid(int sid)
    {
        for (int i = 0; i < intimacyList.Count; i++)
        {
            if (intimacyList[i].sid == sid)
            {
                return intimacyList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the stored list itself, so callers see later updates, and any changes they make
    /// alter the manager's data.
    /// </summary>
    public List<CardIntimacy> getIntimacyList()
    {
        return intimacyList;
    }

    /// <summary>
    /// Matches on the evolveSid of the card's role sample, not the card's own sid. With no match,
    /// it returns a newly constructed CardBaseAttribute.
    /// </summary>
    public CardBaseAttribute getCardBaseAttributeByCard(Card card)
    {
        for (int i = 0; i < intimacyList.Count; i++)
        {
            if (intimacyList[i].sid == card.getRoleSampleBySid().evolveSid) 
            {
                return intimacyList[i].getIntimacyBaseAttribute();
            }
        }
        return new  CardBaseAttribute();
    }

    /// <summary>
    /// Discards the current list, including any server exp. It then adds a zero-exp entry for each
    /// card that is not awakened, has quality id 4 or more, and whose next evolution sid has a hero
    /// road entry whose conquest count has reached its mission count.
    /// </summary>
    public void foreachAllCard()
    {
        ArrayList cardList = PictureManagerment.Instance.cardList;
        intimacyList = new List<CardIntimacy>();
        for (int i = 0; i < cardList.Count; i++)
        {
            Card card = cardList[i] as Card;
            if (card == null || card.isAwaken() || card.getQualityId() < 4)
            {
                continue;
            }
            if (!HeroRoadManagerment.Instance.isHaveBySid(card.getEvolveNextSid()))
            {
                continue;
            }
            if (HeroRoadManagerment.Instance.map[card.getEvolveNextSid()].conquestCount < HeroRoadManagerment.Instance.map[card.getEvolveNextSid()].sample.getMissionCount())
            {
                continue;
            }
            intimacyList.Add(new CardIntimacy(card.sid, 0));
        }
    }

    /// <summary>
    /// Same filters as foreachAllCard except the quality check. It returns a new list and leaves
    /// intimacyList unchanged.
    /// </summary>
    public List<CardIntimacy> getAllCardIntimacy()
    {
        ArrayList cardList = PictureManagerment.Instance.cardList;
        List<CardIntimacy> allcardIntimacyList = new List<CardIntimacy>();
        for (int i = 0; i < cardList.Count; i++)
        {
            Card card = cardList[i] as Card;
            if (card == null || card.isAwaken())
            {
                continue;
            }
            if (!HeroRoadManagerment.Instance.isHaveBySid(card.getEvolveNextSid()))
            {
                continue;
            }
            if (HeroRoadManagerment.Instance.map[card.getEvolveNextSid()].conquestCount < HeroRoadManagerment.Instance.map[card.getEvolveNextSid()].sample.getMissionCount())
            {
                continue;
            }
            allcardIntimacyList.Add(new CardIntimacy(card.sid, 0));
        }
        return allcardIntimacyList;
    }
}
