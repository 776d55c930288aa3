using System.Linq;
using Xunit;

public class StoryTests
{
	[Fact]
	public void StartMethodFillsTheStoryFromTheDatabase()
	{
		Start.Run();
		Assert.StartsWith("tarouは まず ", CurrentState.resultText);
		Assert.Contains("職業" + CurrentState.currentJobID, CurrentState.resultText);
		Assert.Matches("(場所|職業|立場)[0-9]+", CurrentState.resultText);
	}
}
