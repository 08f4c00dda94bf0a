/*
 * Replaces the candidates with the first living player of the source's team, or empties the list
 * when there is none.
 */
using System.Collections.Generic;

public class MoveMasterSelecter : BaseSelecter
{
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		BattleTeamManager battleTeamManager = BattleManager.Instance.getBattleTeamManager(source.camp);
		CharacterData nextPetMaster = getNextPetMaster(battleTeamManager);
		selectList.Clear();
		if (nextPetMaster != null)
		{
			selectList.Add(nextPetMaster);
		}
	}
	
	/// <summary>
	/// Walks players in list order and returns the first one that is not dead. Returns null when
	/// the list is null or every player is dead.
	/// </summary>
	public static CharacterData getNextPetMaster(BattleTeamManager battleTeamManager)
	{
		List<CharacterData> players = battleTeamManager.getPlayers();
		if (players == null)
		{
			return null;
		}
		CharacterData player = null;
		for (int i = 0; i < players.Count; i++)
		{
			player = players[i];
			if (!player.isDead())
			{
				return player;
			}
		}
		return null;
	}
}
