/*
 * Drives the menu through the host's click commands to check level locks, the shop tabs, item
 * details, buying and equipping. Game.Load wipes PlayerPrefs, so every test starts from a fresh
 * save with 1000 money, three owned weapons and only level 1 open. Purchases and slots are saved
 * in PlayerPrefs, and the last test reloads the scene without Game.Load to prove they persist.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static BtItem Item(string name)
	{
		// Looks up a shop button by the weapon name used in the click commands.
		return Scenes.items.Find(i => i.name == name);
	}

	[Fact]
	public void LevelSelectLocksUnreachedLevelsAndLoadsAnOpenOne()
	{
		Game.Load("Menu");
		BtLevel level2 = Scenes.levels[1];
		Assert.Equal("lock", level2.GetComponent<UI2DSprite>().sprite2D.name);
		Assert.False(level2.GetComponent<Collider>().enabled);
		Assert.False(level2.unlockView.activeSelf);
		// The locked button's collider is disabled, so the host finds nothing to click and returns
		// this error as the output of the last command.
		Assert.Equal("error: no button 'level2' to click", Game.Do("click level2"));

		Assert.Equal("loaded map1", Game.Do("click level1"));
		Assert.Equal(1, GameManager.mapIndex);
	}

	[Fact]
	public void TabsShowTheirViewAndHideTheOther()
	{
		Game.Load("Menu");
		Game.Do("click shop");
		Assert.True(Scenes.shopView.activeSelf);
		Assert.False(Scenes.levelView.activeSelf);
		Game.Do("click levels");
		Assert.True(Scenes.levelView.activeSelf);
		Assert.False(Scenes.shopView.activeSelf);
	}

	[Fact]
	public void BrowsingShowsTheItemAndTheButtonForItsState()
	{
		Game.Load("Menu");
		Game.Do("click shop", "click FLAME_THROWER");
		ItemDetail d = Scenes.detail;
		// Selecting an item fills the detail panel with its name, text, damage, ammo and fire
		// rate, plus the action its state allows.
		Assert.Equal(new[] { "Flame Thrower", "Burm everything", "10", "80", "0.1" }, new[] { d.name.text, d.detail.text, d.damage.text, d.ammo.text, d.rate.text });
		Assert.Equal("Buy", d.buttonTxt.text);
		Assert.Single(d.GetComponentsInChildren<UI2DSprite>());

		Game.Do("click MACHINE_GUN");
		// The machine gun starts owned and equipped, so no button is shown, and the panel text
		// still reads as before.
		Assert.False(d.button.gameObject.activeSelf);
		Assert.Equal("Burm everything", d.detail.text);
		Assert.Single(d.GetComponentsInChildren<UI2DSprite>());

		Game.Do("click PISTOL");
		Assert.Equal("Pistol", d.name.text);
		// "click detail" buys the pistol; selecting it again turns the button into Equip.
		Game.Do("click detail", "click PISTOL");
		Assert.Equal("Equip", d.buttonTxt.text);
	}

	[Fact]
	public void BuyingTakesTheMoneyOnlyWhenThereIsEnough()
	{
		Game.Load("Menu");
		// The gun costs 3000 but only 1000 is held, so the purchase does nothing.
		Game.Do("click shop", "click C25_MARRUGO", "click detail");
		Assert.Equal(1000, Mapcontroller.instance.Money);
		Assert.Equal("3000", Item("C25_MARRUGO").state.text);
		Assert.False(Item("C25_MARRUGO").IsBought);

		Game.Do("click PISTOL", "click detail");
		// The pistol costs 300: 1000 becomes 700, and ownership is saved as 1 under its name.
		Assert.Equal(700, Mapcontroller.instance.Money);
		Assert.Equal("700", Mapcontroller.instance.moneyTxt.text);
		Assert.Equal(1, PlayerPrefs.GetInt("PISTOL"));
		Assert.Equal("EQUIP", Item("PISTOL").state.text);
		Assert.Equal("Buy", Scenes.detail.buttonTxt.text);
	}

	[Fact]
	public void EquippingReplacesTheSlotsItemAndSavesTheSlot()
	{
		Game.Load("Menu");
		Game.Do("click shop", "click PISTOL", "click detail", "click detail");
		Assert.Equal("EQUIPPED", Item("PISTOL").state.text);
		Assert.True(Item("PISTOL").enquippedIcon.activeSelf);
		// The pistol takes slot 1 from the machine gun, while the knife keeps its own slot.
		Assert.Equal("EQUIP", Item("MACHINE_GUN").state.text);
		Assert.False(Item("MACHINE_GUN").enquippedIcon.activeSelf);
		Assert.False(Scenes.detail.button.gameObject.activeSelf);
		Assert.Equal((int)PlayerWeapon.TYPE.PISTOL, PlayerPrefs.GetInt("slot1"));
		Assert.Equal("EQUIPPED", Item("KNIFE").state.text);
	}

	[Fact]
	public void TheShopKeepsOwnershipAndSlotsAcrossVisits()
	{
		Game.Load("Menu");
		Game.Do("click shop");
		Assert.All(new[] { "MACHINE_GUN", "KNIFE", "STING_GUN" }, name => Assert.True(Item(name).IsBought));
		Game.Do("click NINJA_STAR", "click detail", "click detail");
		// Reloading the scene directly keeps PlayerPrefs, unlike Game.Load.
		Application.LoadLevel("Menu");
		Game.Do("click shop");
		Assert.Equal("EQUIPPED", Item("NINJA_STAR").state.text);
		Assert.Equal("EQUIP", Item("KNIFE").state.text);
		Assert.Equal("800", Item("GOLD_PISTOL").state.text);
		// The ninja star costs 600 (1000 down to 400) and takes slot 2 from the knife.
		Assert.Equal(400, Mapcontroller.instance.Money);
		Game.Do("click KNIFE", "click detail");
		Assert.Equal((int)PlayerWeapon.TYPE.KNIFE, PlayerPrefs.GetInt("slot2"));
		Assert.Equal("EQUIP", Item("NINJA_STAR").state.text);
	}
}
