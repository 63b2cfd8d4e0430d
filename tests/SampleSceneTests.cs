/*
 * Checks the sample scenes: the camera orbit and its Rotate toggle, the dropdown Submit result,
 * and the digit and phone-number input validators.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SampleSceneTests
{
    [Fact]
    public void CameraOrbitsAtFortyDegreesASecondUntilRotateIsClicked()
    {
        Run("CatDemoScene", "wait 1");
        var camera = Obj("Main Camera").transform;
        // Atan2(-x, -z) reads zero for a camera on the negative z axis. After one second at 40
        // degrees a second, the angle must be 39 to 41.5.
        Assert.InRange(Mathf.Rad2Deg * System.MathF.Atan2(-camera.position.x, -camera.position.z), 39, 41.5f);
        Then("click Rotate");
        var stopped = camera.position;
        Then("wait 1");
        Assert.Equal(stopped, camera.position);
        Assert.False(Obj("RotateCheck").activeSelf);
        Then("click Rotate", "wait 0.5");
        Assert.NotEqual(stopped, camera.position);
        Assert.True(Obj("RotateCheck").activeSelf);
    }

    [Fact]
    public void SubmitWritesBothDropdownValuesOrAsksForASelection()
    {
        Run("TMPSampleScene", "click Submit");
        Assert.Equal("Error: Please make a selection", Text("ResultText"));
        Then("select Dropdown 2", "select PlaceholderDropdown 0", "click Submit");
        Assert.Equal("Selected values:\n2 - 0", Text("ResultText"));
    }

    [Fact]
    public void ValidatorsKeepDigitsAndBuildAPhoneNumber()
    {
        var output = Run("TMPSampleScene", "type DigitsField 12a3", "type PhoneField 5551234567", "type PhoneField x");
        Assert.Contains("DigitsField: 123\n", output);
        // The stray x must leave the phone text unchanged, so the same formatted number is printed
        // once more at the end.
        Assert.Contains("PhoneField: (555) 123-4567\n> type PhoneField x\n", output);
        Assert.EndsWith("PhoneField: (555) 123-4567\n", output);
    }
}
