/*
 * Checks the privacy scene across two starts. On the first, its link is printed and Okay saves
 * acceptance, disables the button and moves to Splash between 0.9 and 1.1 seconds. After Restart,
 * the saved value sends it straight to Splash.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void PrivacyPolicyIsAcceptedOnceAndThenSkipped()
    {
        Open("PrivacyPolicy");
        Run("click PP/Link");
        Assert.Contains("[url] http://www.privacy-site.example/privacypolicy.php", Printed());
        Run("click PP/Okay");
        Assert.Equal(1, PlayerPrefs.GetInt("Accepted"));
        Assert.False(Find("PP/Okay").GetComponent<Button>().interactable);
        Run("wait 0.9");
        Assert.Equal("PrivacyPolicy", Application.loadedLevelName);
        Run("wait 0.2");
        Assert.Equal("Splash", Application.loadedLevelName);

        Restart();
        Open("PrivacyPolicy");
        Assert.Equal("Splash", Application.loadedLevelName);
    }
}
