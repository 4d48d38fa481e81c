/*
 * Writes values into a fresh folder, then reopens it with Play.Fresh as a restart would. Missing
 * keys read as 0 or false. 120 less 20 leaves 100. Cat reads bought while Drum does not. The max
 * level keeps 5 after a later write of 3, so a lower value does not replace it.
 */
using System.IO;
using Xunit;

public class SaveTests
{
	[Fact]
	public void SavedValuesSurviveARestartAndMissingKeysReadAsNothing()
	{
		string dir = Path.Combine(Path.GetTempPath(), "boxgame-save-" + System.Guid.NewGuid().ToString("N"));
		Play.Fresh(null, dir);
		Assert.Equal(0, FileManager.readCoinCount());
		Assert.False(FileManager.ReadBoxBuyWithKindOf(GlobalHeader.BoxKindOf.Cat));
		Assert.False(FileManager.ReadIsUnusualPowerExit());
		FileManager.writeCoinCount(120);
		FileManager.spendCoinCount(20);
		FileManager.BoxBuyWithKindOf(GlobalHeader.BoxKindOf.Cat);
		FileManager.writeCharacterMAXLevel(5);
		FileManager.writeCharacterMAXLevel(3);

		Play.Fresh(null, dir);
		Assert.Equal(100, FileManager.readCoinCount());
		Assert.True(FileManager.ReadBoxBuyWithKindOf(GlobalHeader.BoxKindOf.Cat));
		Assert.False(FileManager.ReadBoxBuyWithKindOf(GlobalHeader.BoxKindOf.Drum));
		Assert.Equal(5, FileManager.readCharacterMAXLevel());
	}
}
