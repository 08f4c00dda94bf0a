/*
 * Keeps the player's combination-skill slots and works out which of them the current five-card
 * lineup can use. LoadUnisonSkillInfos builds one entry per configured rule location, taking the
 * server's entry where the location matches and otherwise making a fresh skill from the rule's
 * first sid. UpdateUnisonSkillInfo then swaps skills in place. getCanUseUnisonSkillRules counts
 * card jobs, sorts them with JobCountComparator, gets the camp from the same lineup and filters
 * the configured rules; GetCanUseSkills maps those rules back to loaded entries by location. The
 * lineup read depends on the static UnisonSkillSelectWindow.intoType, so it must be set before
 * these queries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UnisonSkillManager
{

    private long _SkillExp = 0; //研修经验

    public long SkillExp
    {
        get { return _SkillExp; }
        set { _SkillExp = value; }
    }

    private int _selectIndex = 0;//合体技选择

    public int SelectIndex
    {
        get { return _selectIndex; }
        set { _selectIndex = value; }
    }

    /// <summary>
    /// Looks the manager up in the SingleManager registry by name; the as cast yields null if the
    /// registered object is of another type.
    /// </summary>
    public static UnisonSkillManager Instance
    {
        get { return SingleManager.Instance.getObj("UnisonSkillManager") as UnisonSkillManager; }
    }

    /// <summary>
    /// One comparator instance, reused by every sort in getCanUseUnisonSkillRules.
    /// </summary>
    private JobCountComparator comparator = new JobCountComparator();

    public ArcheSkillInfo ParseMessage(ErlArray message)
    {
        // Expects at least three values, read as location, skill sid and the exp passed to
        // createSkill. The result is always marked learned.
        int locationOrder = StringKit.toInt(message.Value[0].getValueString());
        int sid = StringKit.toInt(message.Value[1].getValueString());
        int exp = StringKit.toInt(message.Value[2].getValueString());
        skill.model.Skill skill = SkillManagerment.Instance.createSkill(sid, exp, 2);
        return new ArcheSkillInfo(locationOrder, true, skill);
    }


    /// <summary>
    /// 依次存放5个技能
    /// </summary>
    private List<ArcheSkillInfo> unisonSkillInfos = new List<ArcheSkillInfo>();

    /// <summary>
    /// 加载合体技配置
    /// </summary>
    public void LoadUnisonSkillInfos(List<ArcheSkillInfo> serverArcheSkillInfo)
    {

        // Clearing first makes each call a full rebuild, and keeps the same list object that
        // GetUnisonSkillInfos hands out. The result follows the order of the config rules, not of
        // the server list.
        unisonSkillInfos.Clear();
        List<UnisonSkillRule> allUnisonSkillRule = UnisonSkillConfigManager.Instance.getUnisonSkillRules();
        //对应全部合体技
        for (int i = 0, count = allUnisonSkillRule.Count; i < count; i++)
        {
            UnisonSkillRule unisonSkillRule = allUnisonSkillRule[i];
            //初始化，且未开启学习每个位置对应的合体技


            if (serverArcheSkillInfo == null)
            {
                // Without server data every rule location gets its first skill sid with the flag
                // false, e.g. five rules give five entries.
                skill.model.Skill skill = SkillManagerment.Instance.createSkill(unisonSkillRule.getFirstSkillSid());
                unisonSkillInfos.Add(new ArcheSkillInfo(unisonSkillRule.location, false, skill));
            }
            else
            {
                ArcheSkillInfo skillInfo = null;

                //获取已学会的技能

                int serverIndex = 0;
                // Linear search for the first server entry with this location. skillInfo still
                // holds the last entry when nothing matches, so the test below uses serverIndex
                // reaching Count rather than a null check.
                for (; serverIndex < serverArcheSkillInfo.Count; serverIndex++)
                {
                    skillInfo = serverArcheSkillInfo[serverIndex];
                    if (skillInfo.location == unisonSkillRule.location)
                        break;
                }
                if (serverIndex == serverArcheSkillInfo.Count)
                {
                    skill.model.Skill skill = SkillManagerment.Instance.createSkill(unisonSkillRule.getFirstSkillSid());
                    unisonSkillInfos.Add(new ArcheSkillInfo(unisonSkillRule.location, false, skill));
                }
                else
                {
                    // The server's entry is added as it is; server entries whose location matches
                    // no rule are dropped.
                    unisonSkillInfos.Add(skillInfo);
                }
            }
        }
    }

    /// <summary>
    /// 更新合体技信息
    /// </summary>
    /// <param name="location"></param>
    /// <param name="skill"></param>
    public void UpdateUnisonSkillInfo(int location, skill.model.Skill skill)
    {
        // Only locations loaded by LoadUnisonSkillInfos can be updated; any other location is
        // ignored without error.
        ArcheSkillInfo skillInfo = getUnisonSkillByLocation(location);
        if (skillInfo != null)
        {
            skillInfo.skill = skill;
        }
    }

    /// <summary>
    /// 获得合体技技能信息
    /// </summary>
    /// <returns></returns>
    public List<ArcheSkillInfo> GetUnisonSkillInfos()
    {
        // Returns the internal list itself, so a caller that changes it changes the manager's
        // state.
        return unisonSkillInfos;
    }

    public ArcheSkillInfo getUnisonSkillInfoByLocation(int location)
    {
        if (unisonSkillInfos == null) return null;
        // Scans from the end and returns the last match, while getUnisonSkillByLocation returns
        // the first; after LoadUnisonSkillInfos these differ only if two rules share a location.
        for (int i = unisonSkillInfos.Count - 1; i >= 0; i--)
        {
            ArcheSkillInfo skillInfo = unisonSkillInfos[i];
            if (skillInfo.location == location)
                return skillInfo;
        }
            
        return null;
    }

    public ArcheSkillInfo getUnisonSkillByLocation(int location)
    {
        List<ArcheSkillInfo> skillInfos = GetUnisonSkillInfos();
        for (int i = 0, count = skillInfos.Count; i < count; i++)
        {
            ArcheSkillInfo skillInfo = skillInfos[i];
            if (skillInfo.location == location)
                return skillInfo;
        }
        return null;
    }

    /// <summary>
    /// 获得当前阵营
    /// </summary>
    /// <returns></returns>
    public EnumArcheCamp GetEnumArcheCamp()
    {//根据卡牌阵营进行资质条件判定

        // Tally of +1 for each card with camp 1 and -1 for each with camp -1; other values add
        // nothing. Example: three camp-1 cards, one camp -1 and one camp 0 give 2, so god camp.
        int countCamp = 0;
        List<Card> cards = null;
        // intoType 0 reads the main army, 1 and 2 read the two god-vs-devil teams.
        if (UnisonSkillSelectWindow.intoType == 0)
        {
            cards = ArmyManager.Instance.getArmy().getPlayersByCard();
        }
        else if (UnisonSkillSelectWindow.intoType == 1)
        {
            cards = GodVsDevilManagement.Instance.getTeam1();
        }
        else if (UnisonSkillSelectWindow.intoType == 2)
        {
            cards = GodVsDevilManagement.Instance.getTeam2();
        }
        for (int i = 0; i < cards.Count; i++)
        {
            Card card = cards[i];
            // A null slot means the lineup is not full, so the result is neutral whatever was
            // counted before it.
            if (card == null)
            {
                //没满5个则为中立阵营
                return EnumArcheCamp.ARCHE_NONE_CAMP;
            }
            else
            {//判定阵营            
                if (card.getArcheCamp() == 1)
                {
                    countCamp++;
                }
                else if (card.getArcheCamp() == -1)
                {
                    countCamp -= 1;
                }
            }
        }
        // A tie, including all-zero camps, falls through to neutral.
        if (countCamp > 0)
        {
            return EnumArcheCamp.ARCHE_GOD_CAMP;
        }
        else if (countCamp < 0)
        {
            return EnumArcheCamp.ARCHE_DEVIL_CAMP;
        }
        //判断为中立阵营
        return EnumArcheCamp.ARCHE_NONE_CAMP;
    }

    /// <summary>
    /// 获得当前阵营中文
    /// </summary>
    /// <returns></returns>
    public string GetEnumArcheCampString()
    {//根据卡牌阵营进行资质条件判定

        EnumArcheCamp enumArcheCamp = GetEnumArcheCamp();

        return GetEnumArcheCampString(enumArcheCamp);
    }

    /// <summary>
    /// 获得当前阵营中文
    /// </summary>
    /// <returns></returns>
    public string GetEnumArcheCampString(EnumArcheCamp camp)
    {
        // The language key is "zhenFaSelect" followed by the camp's integer value.
        return LanguageConfigManager.Instance.getLanguage("zhenFaSelect" + (int)camp);
    }

    /// <summary>
    /// 根据主阵卡牌职业对应数量
    /// </summary>
    /// <returns></returns>
    public ArcheCardJob[] GetMainArmyCountByJob()
    {
        List<Card> cards = null;
        if (UnisonSkillSelectWindow.intoType == 0)
        {
            cards = ArmyManager.Instance.getArmy().getPlayersByCard();
        }
        else if (UnisonSkillSelectWindow.intoType == 1)
        {
            cards=GodVsDevilManagement.Instance.getTeam1();
        }
        else if (UnisonSkillSelectWindow.intoType == 2)
        {
            cards =GodVsDevilManagement.Instance.getTeam2();
        }
        
        // Fewer than five cards returns null, which getCanUseUnisonSkillRules treats as no usable
        // rules.
        if (cards.Count < 5) return null;

        // Four fixed buckets: job 1 to index 0, 2 to 1, 3 to 2, and 5 or 6 to 3; other job values
        // are not counted. A bucket never hit keeps count 0, order 0 and archeJob at the enum's
        // zero value.
        ArcheCardJob[] archeCardJobs = new ArcheCardJob[4];
        for (int i = 0; i < archeCardJobs.Length; i++)
        {
            archeCardJobs[i] = new ArcheCardJob();
        }

        for (int i = 0, count = cards.Count; i < count; i++)
        {
            Card card = cards[i];
            if (card == null)
            {//没满5个则为中立阵营
                // A null card ends counting early and returns the buckets counted so far.
                return archeCardJobs;
            }
            else
            {//判定阵营	
                ArcheCardJob archeCardJob = null;
                switch (card.getJob())
                {
                    case 1:
                        archeCardJob = archeCardJobs[0];
                        archeCardJob.archeJob = EnumArcheJob.ARCHE_POWER_JOB;
                        archeCardJob.order = 1;
                        archeCardJob.count += 1;
                        break;
                    case 2:
                        archeCardJob = archeCardJobs[1];
                        archeCardJob.archeJob = EnumArcheJob.ARCHE_MAGIC_JOB;
                        archeCardJob.order = 2;
                        archeCardJob.count += 1;
                        break;
                    case 3:
                        archeCardJob = archeCardJobs[2];
                        archeCardJob.archeJob = EnumArcheJob.ARCHE_AGILE_JOB;
                        archeCardJob.order = 3;
                        archeCardJob.count += 1;
                        break;
                    case 5:
                    case 6:
                        archeCardJob = archeCardJobs[3];
                        archeCardJob.archeJob = EnumArcheJob.ARCHE_ASSIST_COUNTER_ATTACK_JOB;
                        archeCardJob.order = 4;
                        archeCardJob.count += 1;
                        break;
                }
            }
        }


        return archeCardJobs;
    }

    /// <summary>
    /// 获得当前可用合体技
    /// </summary>
    /// <returns></returns>
    public List<ArcheSkillInfo> GetCanUseSkills()
    {
        // A null rule list passes through as null; a rule with no loaded entry at its location is
        // skipped.
        List<UnisonSkillRule> unisonSkillRules = getCanUseUnisonSkillRules();
        if (unisonSkillRules != null)
        {
            List<ArcheSkillInfo> skillInfos = new List<ArcheSkillInfo>();
            for (int i = 0, count = unisonSkillRules.Count; i < count; i++)
            {
                UnisonSkillRule rule = unisonSkillRules[i];
                ArcheSkillInfo info = getUnisonSkillByLocation(rule.location);
                if (info != null) skillInfos.Add(info);
            }
            return skillInfos;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获得当前位置可用合体技
    /// </summary>
    /// <param name="location"></param>
    /// <returns></returns>
    public ArcheSkillInfo GetCanUseSkillByLocation(int location)
    {
        // Recomputes the full rule evaluation on every call.
        List<ArcheSkillInfo> canUseSkillInfos = GetCanUseSkills();
        if (canUseSkillInfos == null || canUseSkillInfos.Count == 0)
            return null;
        for (int i = 0, count = canUseSkillInfos.Count; i < count; i++)
        {
            ArcheSkillInfo info = canUseSkillInfos[i];
            if (info.location == location)
                return info;
        }
        return null;
    }

    /// <summary>
    /// 获得当前可用合体技规则列表
    /// 无则为null
    /// </summary>
    public List<UnisonSkillRule> getCanUseUnisonSkillRules()
    {
        ArcheCardJob[] archeCardJobs = GetMainArmyCountByJob();
        if (archeCardJobs == null) return null;
        // After sorting, index 0 holds the most common job, with ties going to the lower order.
        // Example: power 2, magic 2, agile 1 puts power first and magic second.
        SetKit.sort(archeCardJobs, comparator);
        List<UnisonSkillRule> rules;
        //无属性，取第一规则
        EnumArcheCamp archeCamp = GetEnumArcheCamp();
        // With no camp only the top job is used, which gives at most one god-camp rule and one
        // devil-camp rule.
        if (archeCamp == EnumArcheCamp.ARCHE_NONE_CAMP)
        {

            int archeJob = (int)archeCardJobs[0].archeJob;
            rules = FilterUnisonSkillRule(archeJob);
        }
        else
        {
            int archeJob = (int)archeCardJobs[0].archeJob;

            int archeJobSecond = (int)archeCardJobs[1].archeJob;
            //取第一资质
            if (archeJobSecond == 0)
            {
                rules = FilterUnisonSkillRule(archeJob);
            }
            else
            {
                // With a camp and two jobs, every rule of that camp matching either job is
                // returned, top job's rules first.
                rules = FilterUnisonSkillRule(archeCamp, archeJob, archeJobSecond);
            }

        }

        return rules;
    }

    /// <summary>
    /// 获得对应资质的合体技规则
    /// </summary>
    /// <param name="archeJob"></param>
    private List<UnisonSkillRule> FilterUnisonSkillRule(int archeJob)
    {
        // Takes only the first matching god-camp rule and then the first matching devil-camp rule,
        // so the result has zero, one or two entries.
        List<UnisonSkillRule> rulesCamp = UnisonSkillConfigManager.Instance.GetUnisonSkillRulesByArcheCamp(EnumArcheCamp.ARCHE_GOD_CAMP);
        List<UnisonSkillRule> rules = new List<UnisonSkillRule>();

        for (int i = 0, count = rulesCamp.Count; i < count; i++)
        {
            UnisonSkillRule rule = rulesCamp[i];
            if (rule.unisonJob == archeJob)
            {
                rules.Add(rule);
                break;
            }
        }

        rulesCamp = UnisonSkillConfigManager.Instance.GetUnisonSkillRulesByArcheCamp(EnumArcheCamp.ARCHE_DEVIL_CAMP);

        for (int i = 0, count = rulesCamp.Count; i < count; i++)
        {
            UnisonSkillRule rule = rulesCamp[i];
            if (rule.unisonJob == archeJob)
            {
                rules.Add(rule);
                break;
            }
        }
        return rules;
    }


    /// <summary>
    /// 获得对应资质的合体技规则
    /// </summary>
    /// <param name="enumArcheCamp"></param>
    /// <param name="archeJobs"></param>
    private List<UnisonSkillRule> FilterUnisonSkillRule(EnumArcheCamp enumArcheCamp, params int[] archeJobs)
    {
        List<UnisonSkillRule> rulesCamp = UnisonSkillConfigManager.Instance.GetUnisonSkillRulesByArcheCamp(enumArcheCamp);
        List<UnisonSkillRule> rules = new List<UnisonSkillRule>();
        // The outer loop over jobs keeps the callers' priority order in the result.
        for (int j = 0; j < archeJobs.Length; j++)
        {
            int archeJob = archeJobs[j];

            for (int i = 0, count = rulesCamp.Count; i < count; i++)
            {
                UnisonSkillRule rule = rulesCamp[i];
                if (rule.unisonJob == archeJob)
                {
                    rules.Add(rule);
                }
            }
        }
        return rules;
    }

    /// <summary>
    /// 职业卡牌统计排序规则
    /// </summary>
    public class JobCountComparator : Comparator
    {


        /// <summary>
        /// Sorts descending by count, then ascending by order; a null or non-ArcheCardJob argument
        /// compares equal.
        /// </summary>
        public int compare(object o1, object o2)
        {
            ArcheCardJob unisionCardJob1 = o1 as ArcheCardJob;
            ArcheCardJob unisionCardJob2 = o2 as ArcheCardJob;

            if (unisionCardJob1 == null || unisionCardJob2 == null) return 0;
            //按数量排序
            if (unisionCardJob1.count > unisionCardJob2.count)
                return -1;
            else if (unisionCardJob1.count < unisionCardJob2.count)
                return 1;
            //按职业排序
            if (unisionCardJob1.order < unisionCardJob2.order)
                return -1;
            else if (unisionCardJob1.order > unisionCardJob2.order)
                return 1;

            return 0;
        }
    }

}

public class ArcheCardJob
{
    public EnumArcheJob archeJob;    //天地之性统计
    /// <summary>
    /// Number of lineup cards that fell into this bucket.
    /// </summary>
    public int count;               //相同资质数量    
    /// <summary>
    /// Fixed tie-break rank from 1 to 4, set by GetMainArmyCountByJob.
    /// </summary>
    public int order;               //排序          
}


public class UnisonSkillRule
{
    /// <summary>
    /// Key that links the rule to its entry in UnisonSkillManager's list.
    /// </summary>
    public int location;        //合体技位置
    public EnumArcheCamp archeCamp;
    public string modelName;//模型名称
    public int unisonJob;   //条件：天地性质      
    public int[] skillSids;     //对应合体技技能，列表
    /// <summary>
    /// 上核
    /// </summary>
    public int[] cardSids;   //上核

    public int additionPro; //加成比例，如:1000=10%增伤
    /// <summary>
    /// 影响阵营
    /// </summary>
    public int effectCamp;//影响阵营
    /// <summary>
    /// 产物位于
    /// </summary>
    public Vector3 effectLoc;//产物位于
    /// <summary>
    /// 旋转|fov视野
    /// </summary>
    public Vector3 effectEulerAngles;//旋转|fov视野

    public float fov;//fov
    /// <summary>
    /// The row is parsed at once, so a malformed row throws here.
    /// </summary>
    public UnisonSkillRule(string str)
    {
        parse(str);
    }

    public void parse(string str)
    {
        // Needs at least eleven pipe-separated fields in fixed order; fewer makes the field
        // indexing throw IndexOutOfRangeException.
        string[] fields = str.Split('|');

        location = StringKit.toInt(fields[0]);
        ParseCamp(fields[1]);
        modelName = fields[2];
        unisonJob = StringKit.toInt(fields[3]);
        // Skill sids are comma-separated in their field, while card sids use '^' because commas
        // also split the vector fields.
        ParseSkillSids(fields[4]);
        ParseCardSids(fields[5]);
        additionPro = StringKit.toInt(fields[6]);
        effectCamp = StringKit.toInt(fields[7]);//影响阵营
        effectLoc = ParseVector3(fields[8]);//产物位于
        effectEulerAngles = ParseVector3(fields[9]);//旋转|fov视野
        fov = StringKit.toFloat(fields[10]);
    }

    private void ParseSkillSids(string str)
    {
        string[] parts = str.Split(',');
        skillSids = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            skillSids[i] = StringKit.toInt(parts[i]);
        }
    }


    private void ParseCamp(string str)
    {
        // The integer is cast straight to the enum, so a value with no named member is kept as a
        // bare number.
        archeCamp = (EnumArcheCamp)StringKit.toInt(str);
    }


    private void ParseCardSids(string str)
    {
        string[] parts = str.Split('^');
        cardSids = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            cardSids[i] = StringKit.toInt(parts[i]);
        }
    }

    private Vector3 ParseVector3(string str)
    {
        // Only exactly three numbers give a vector, read as integers; anything else gives
        // Vector3.zero.
        int[] coords = StringKit.toArrayInt(str, ',');
        Vector3 res;
        if (coords.Length == 3)
        {
            res = new Vector3(coords[0], coords[1], coords[2]);
        }
        else
        {
            res = Vector3.zero;
        }
        return res;
    }

    /// <summary>
    /// //加成比例，如:1000=10%增伤
    /// </summary>
    /// <param name="cardSid"></param>
    /// <returns></returns>
    public int GetAdditionPro(int cardSid)
    {
        // Gives the rule's single additionPro whatever cardSid is passed.
        return additionPro;
    }

    /// <summary>
    /// 获得排列位置对应的首个技能世界id
    /// </summary>
    /// <returns></returns>
    public int getFirstSkillSid()
    {
        // The starting skill, used by LoadUnisonSkillInfos for slots with no server entry; an
        // empty skillSids array would throw here.
        return skillSids[0];
    }

    /// <summary>
    /// 判断是否存在合体技Sid
    /// </summary>
    public bool isExistsSkillSid(int skillSid)
    {
        for (int i = 0; i < skillSids.Length; i++)
        {
            if (skillSids[i] == skillSid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获得下一技能世界id
    /// </summary>
    /// <param name="skillSid">当前技能世界id</param>
    /// <returns>下一技能世界id(无则是－1)</returns>
    public int getNextEvoSkillSid(int skillSid)
    {

        // Finds the current sid's index and returns the next one. Example: sids {101,102,103} with
        // 102 gives 103, and with 103 gives -1. An unknown sid leaves index at Length, so it also
        // gives -1.
        int index = 0;
        for (; index < skillSids.Length; index++)
        {
            if (skillSids[index] == skillSid)
                break;
        }

        int nextIndex = index + 1;
        if (nextIndex <= skillSids.Length - 1)
            return skillSids[nextIndex];
        else
            return -1;
    }
}
