/*
 * Replaces the candidates with the player in a fixed slot of a fixed camp, both read from config.
 */
using System.Collections.Generic;

public class TeamPosSelecter : BaseSelecter
{
	private int camp;
	private int posIndex;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		camp = StringKit.toInt(str[1]);
		posIndex = StringKit.toInt(str[2]);
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		int slot = posIndex;
		// For a pet target with slot -1, the slot is taken from the pet's master string instead,
		// when that string is non-empty.
		if (target.isPet() && posIndex == -1 && !string.IsNullOrEmpty(target.master))
		{
			slot = StringKit.toInt(target.master);
		}
		selectList.Clear();
		BattleTeamManager battleTeamManager = BattleManager.Instance.getBattleTeamManager(camp);
		// The list stays empty if the camp has no team manager.
		if (battleTeamManager != null)
		{
			selectList.Add(battleTeamManager.getPlayerByTeamPosIndex(slot));
		}
	}
}
