/*
 * Checks that starting the game loads the item catalogue completely and that lookups by type,
 * level and hero return the stored entries, or null outside the table.
 */
using Xunit;

public class CatalogueTests
{
	[Fact]
	public void StartLoadsEveryItemTheGameLooksUp()
	{
		Play.Start();
		// Types 0 to 4 have six levels and type 5 has two, each for two heroes: 5*6*2 + 2*2 = 64,
		// the full count.
		Assert.Equal(64, DataController.Items.Count);
		for (int type = 0; type < 6; type++)
			for (int level = 0; level < (type < 5 ? 6 : 2); level++)
				for (int hero = 0; hero < 2; hero++)
				{
					var item = DataController.GetInfoItemBytype(type, level, hero);
					Assert.NotNull(item);
					Assert.Equal((type, level, hero), (item.typeOfItem, item.levelID, item.typeCha));
				}
		var sword = DataController.GetInfoItemBytype(0, 0, 0);
		Assert.Equal("Sword 1", sword.Information.name);
		Assert.Equal(40, sword.Information.attackphy);
		Assert.Equal(4, sword.currentAtkPhy);
		// The lookup returns the very instance stored in Items, not a copy.
		Assert.Same(DataController.Items[0], sword);
	}

	[Fact]
	public void AnItemNotInTheCatalogueIsNull()
	{
		Play.Start();
		// Level 2 of type 5 and hero index 2 lie outside the table and give null.
		Assert.Null(DataController.GetInfoItemBytype(5, 2, 0));
		Assert.Null(DataController.GetInfoItemBytype(0, 0, 2));
	}
}
