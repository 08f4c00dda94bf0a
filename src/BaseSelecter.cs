/*
 * Base for selectors that narrow a candidate list in place, after optional config parsing.
 */
using System.Collections.Generic;

public abstract class BaseSelecter
{
	/// <summary>
	/// Set through setSource before selecter runs; subclasses use it as the reference character.
	/// </summary>
	protected CharacterData source;

	public virtual void parse(string[] str)
	{
	}

	public void setSource(CharacterData source)
	{
		this.source = source;
	}

	public abstract void selecter(CharacterData target, List<CharacterData> selectList);
}
