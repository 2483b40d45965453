/*
 * Smoke tests: the default menu boots and its title tap opens the options page, and the race scene
 * runs two seconds without printing an exception.
 */
using UnityEngine;
using Xunit;

public class BootTests : Harness
{
	[Fact]
	public void MenuStartsAndTitleLeadsToOptions()
	{
		Boot();
		Assert.Contains("scene: NewMenu", Printed);
		Run("wait 1", "tap TapToCont", "wait 1.5");
		Assert.True(Find("OptionsHolder").activeInHierarchy);
		Assert.True(Find("Main Camera").GetComponent<OptionGui_page>().enabled);
	}

	[Fact]
	public void RaceRunsWithoutExceptions()
	{
		Boot("MainGame");
		string printed = Run("wait 2", "show IntegerAdsManager");
		Assert.DoesNotContain("Exception", Printed);
		Assert.Contains("AdmobXmlData = \"0,1,2\"", printed);
	}
}
