/*
 * Round-trips an Item through ES2UserType_Item over one rewound memory stream; the assembly
 * attribute keeps the tests serial, since the scene tests share static engine state.
 */
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
	[Fact]
	public void AnItemIsSavedAndLoadedBack()
	{
		var stream = new MemoryStream();
		var type = new ES2UserType_Item();
		type.Write(new Item { itemID = 45, itemValue = 3 }, new ES2Writer(stream));
		stream.Position = 0;
		var item = (Item)type.Read(new ES2Reader(stream));
		Assert.Equal(45, item.itemID);
		Assert.Equal(3, item.itemValue);
	}
}
