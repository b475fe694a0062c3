using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LevelSelectOpensOnlyReachedLevels()
	{
		Game.Load("Menu");
		Assert.Equal("error: no button 'level2' to click", Game.Do("click level2"));
		Assert.Equal("loaded map1", Game.Do("click level1"));
		Assert.Equal(1, GameManager.mapIndex);
	}
}
