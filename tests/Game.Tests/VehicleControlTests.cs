/*
 * Checks each control scheme's four factors against held arrow keys in a level scene. AddScheme
 * adds the scheme to a vehicle object and, for ControlVariant schemes, gives each input an arrow
 * key whose analog value rises at 2 per second while held and falls back at 4 per second once
 * released. Tests hold and release keys via Host.SetKey and advance time with Host.Frame(seconds)
 * before reading the factors.
 */
using System;
using UnityEngine;
using Xunit;

public class VehicleControlTests : SceneTest
{
	/// <summary>A scheme on a vehicle, with the arrow keys as its inputs; held keys reach 1 in 0.5 s.</summary>
	static IControlVariant AddScheme(Type scheme)
	{
		Component component = null;
		Host.LoadScene("Level", () => component = new GameObject("Vehicle").AddComponent(scheme));
		// Schemes that are not ControlVariant get no key inputs and are returned as they are.
		if (component is ControlVariant variant)
		{
			variant.throttle = Entry(KeyCode.UpArrow);
			variant.brake = Entry(KeyCode.DownArrow);
			variant.rotateLeft = Entry(KeyCode.LeftArrow);
			variant.rotateRight = Entry(KeyCode.RightArrow);
		}
		return (IControlVariant)component;
	}

	static VehicleInput Entry(KeyCode key)
	{
		var input = new VehicleInput { key = key, digitalToAnalogInput = new DigitalToAnalogInput { riseSpeed = 2f } };
		// goBackToDefaultSpeed is set by reflection, so a released key falls 0.5 in 0.125 s, e.g.
		// from −1 to −0.5.
		Host.SetField(input, "goBackToDefaultSpeed", 4f);
		return input;
	}

	static float[] Factors(IControlVariant scheme)
	{
		return new[] { scheme.GetThrottleBrakeFactor(), scheme.GetAirControlTranslationFactor(),
			scheme.GetAirControlRotationFactor(), scheme.GetAirControlAngularAccelerationFactor() };
	}

	[Theory]
	[InlineData(typeof(NoControl), 0f, 0f, 0f, 0f)]
	[InlineData(typeof(ThrottleBrake), 1f, 0f, 0f, 0f)]
	[InlineData(typeof(ThrottleBrakeAirControlTranslation), 1f, 1f, 0f, 0f)]
	[InlineData(typeof(ThrottleBrakeAirControlRotation), 1f, 0f, 0.5f, 0f)]
	[InlineData(typeof(ThrottleBrakeAirControlAngularAcceleration), 1f, 0f, 0f, -0.5f)]
	public void SchemesGiveTheirFactorsFromTheHeldKeys(Type type, float throttleBrake, float translation, float rotation, float angular)
	{
		var scheme = AddScheme(type);
		Host.SetKey(KeyCode.UpArrow, true);
		// Up is held for 0.5 s in total and reaches 1; Right is held for 0.25 s and reaches 0.5.
		Host.Frame(0.25f);
		Host.SetKey(KeyCode.RightArrow, true);
		Host.Frame(0.25f);

		// Right's 0.5 appears as +0.5 in the rotation scheme and −0.5 in the angular-acceleration
		// scheme.
		Assert.Equal(new[] { throttleBrake, translation, rotation, angular }, Factors(scheme));
	}

	[Fact]
	public void KeysRiseToTheirEndWhileHeldAndGoBackToZeroWhenReleased()
	{
		var scheme = (ThrottleBrakeAirControlRotation)AddScheme(typeof(ThrottleBrakeAirControlRotation));
		IControlVariant factors = scheme;
		Host.SetKey(KeyCode.DownArrow, true);
		Host.SetKey(KeyCode.LeftArrow, true);
		Host.Frame(0.25f);
		// Down and Left each rise to 0.5 in 0.25 s and show as −0.5 in the throttle/brake and
		// rotation factors.
		Assert.Equal(new[] { -0.5f, 0f, -0.5f, 0f }, Factors(factors));
		Assert.True(scheme.brake.isHoldingButton && scheme.rotateLeft.isHoldingButton);
		Assert.False(scheme.throttle.isHoldingButton);

		// One more second saturates both at −1.
		Host.Frame(1f);
		Assert.Equal(new[] { -1f, 0f, -1f, 0f }, Factors(factors));

		Host.SetKey(KeyCode.UpArrow, true);
		Host.SetKey(KeyCode.LeftArrow, false);
		Host.Frame(0.125f);
		// Up rises 0.25 while Down stays at −1, giving −0.75; Left falls 0.5 at 4 per second to
		// −0.5.
		Assert.Equal(new[] { -0.75f, 0f, -0.5f, 0f }, Factors(factors));
		Assert.False(scheme.rotateLeft.isHoldingButton);

		Host.SetKey(KeyCode.DownArrow, false);
		Host.Frame(1f);
		// After a second Down has fallen to 0 and Up has reached 1, and Left is back at 0.
		Assert.Equal(new[] { 1f, 0f, 0f, 0f }, Factors(factors));
	}
}
