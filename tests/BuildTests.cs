using Xunit;

public class BuildTests
{
    [Fact]
    public void TheFirstSceneStarts()
    {
        Play.Start("0");
        Assert.True(Play.Shown("share"));
    }
}
