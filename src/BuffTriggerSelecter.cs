/*
 * Picks one character, driven by a buff on the source. If the source carries a buff of the
 * configured type, the result is the source character held by that buff skill's effect formula,
 * whether or not it was among the candidates. Otherwise one candidate is kept at random.
 */
using System.Collections.Generic;

public class BuffTriggerSelecter : BaseSelecter
{
	protected int buffType;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		buffType = StringKit.toInt(str[1]);
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		// An empty list is left as is, even when a matching buff exists.
		if (selectList.Count == 0)
		{
			return;
		}
		Skill buffSkill = getBuffSkillByType(source);
		if (buffSkill != null)
		{
			CharacterData buffSource = buffSkill.getEffect().getFormula().getDataTransmitter().getSource();
			selectList.Clear();
			selectList.Add(buffSource);
		}
		else
		{
			// Draws 1 to Count and subtracts 1, giving a list index.
			int index = BattleManager.Instance.randomValue(1, selectList.Count + 1) - 1;
			CharacterData item = selectList[index];
			selectList.Clear();
			selectList.Add(item);
		}
	}
	
	/// <summary>
	/// Returns the skill of the first non-null buff whose sample type matches, or null.
	/// </summary>
	private Skill getBuffSkillByType(CharacterData source)
	{
		List<BuffData> buffs = source.getBuffs();
		if (buffs != null)
		{
			for (int i = 0; i < buffs.Count; i++)
			{
				BuffData buffData = buffs[i];
				if (buffData == null)
				{
					continue;
				}
				if (buffData.sample.getType() == buffType)
				{
					return buffData.skill;
				}
			}
		}
		return null;
	}
}
