/*
 * Builds a GUI root with text fields, types into them through TapAndType, and checks their values,
 * focus and change callbacks. The constructor resets the engine host before adding the root, and
 * both the constructor and Field run one frame after adding an element and before it is used.
 */
using iGUI;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The host's taps and typing reach the game's own text fields through the engine's GUI, as a
/// person's would on the player.
/// </summary>
[Collection("Engine")]
public class GuiInputTests
{
	private readonly iGUIRoot _root;

	public GuiInputTests()
	{
		EngineHost.Reset();
		_root = new GameObject("root").AddComponent<iGUIRoot>();
		EngineHost.RunFrame();
	}

	private iGUITextfield Field(string name, float y)
	{
		iGUITextfield field = _root.addElement<iGUITextfield>(name, new Rect(100, y, 200, 30));
		EngineHost.RunFrame();
		return field;
	}

	[Fact]
	public void TypingIntoATappedFieldSetsItsValueAndReportsEachChange()
	{
		iGUITextfield name = Field("Name", 100);
		iGUITextfield other = Field("Other", 200);
		int changes = 0;
		name.valueChangeCallback = caller => changes++;

		TapAndType(name, "abc");

		Assert.Equal("abc", name.value);
		// One callback per typed character, so "abc" gives 3.
		Assert.Equal(3, changes);
		Assert.True(name.hasFocus());
		Assert.Equal(string.Empty, other.value);
	}

	[Fact]
	public void ReadOnlyFieldKeepsItsValueAndMaxLengthCutsTyping()
	{
		iGUITextfield locked = Field("Locked", 100);
		locked.value = "fixed";
		locked.readOnly = true;
		iGUITextfield code = Field("Code", 200);
		code.maxLength = 4;

		TapAndType(locked, "xyz");
		TapAndType(code, "123456");

		Assert.Equal("fixed", locked.value);
		Assert.Equal("1234", code.value);
	}
}
