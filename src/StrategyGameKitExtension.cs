/*
 * Returns a character's index in CharacterLoader's player or opponent list, chosen by its team
 * type, or -1 if it is not found or has another team type.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;

public static class StrategyGameKitExtension
{
	public static int GetCharacterIndexInLoaderList( this ZendaRa.StrategyGameKit.BaseCharacter character )
	{
		if( character.TeamType == TeamType.Player )
		{
			for( int i = 0; i < CharacterLoader.Instance.PlayerTeamList.Count; ++i )
			{
				if( CharacterLoader.Instance.PlayerTeamList[i] == character )
				{
					return i;
				}
			}
		}
		else if( character.TeamType == TeamType.Enemy )
		{
			for( int i = 0; i < CharacterLoader.Instance.OpponentTeamList.Count; ++i )
			{
				if( CharacterLoader.Instance.OpponentTeamList[i] == character )
				{
					return i;
				}
			}
		}

		return -1;
	}
}
