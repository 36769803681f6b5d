using iGUI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The iGUI core through the library's own code: layout, a tap on a button (a drag let go over
	/// it is no click), a mouse drag on a list box, and an action that tweens over frames.
	/// </summary>
	[Collection("Engine")]
	public class iGUITests
	{
		public iGUITests()
		{
			EngineHost.Reset();
		}

		static iGUIRoot NewRoot()
		{
			return new GameObject("Root").AddComponent<iGUIRoot>();
		}

		[Theory]
		[InlineData(false, 1)]
		[InlineData(true, 0)]
		public void TapOnButtonCallsItsCallbacksUnlessPassive(bool passive, int expected)
		{
			iGUIRoot root = NewRoot();
			iGUIButton button = root.addElement<iGUIButton>(new Rect(100, 100, 200, 50));
			iGUIButton other = root.addElement<iGUIButton>(new Rect(400, 100, 200, 50));
			button.passive = passive;
			int downs = 0, clicks = 0, ups = 0, otherClicks = 0;
			button.clickDownCallback = caller => downs++;
			button.clickCallback = caller => clicks++;
			button.clickUpCallback = caller => ups++;
			other.clickCallback = caller => otherClicks++;
			EngineHost.RunFrame();

			EngineHost.MouseDown(150, 120);
			EngineHost.RunFrame();
			Assert.Equal(expected, downs);
			Assert.Equal(0, clicks);

			EngineHost.MouseUp(150, 120);
			EngineHost.RunFrame();
			Assert.Equal(expected, clicks);
			Assert.Equal(expected, ups);

			EngineHost.Tap(50, 50);
			Assert.Equal(expected, clicks);

			// A drag from the other button let go over this one clicks neither.
			EngineHost.MouseDown(450, 120);
			EngineHost.RunFrame();
			EngineHost.MoveMouse(150, 120);
			EngineHost.RunFrame();
			EngineHost.MouseUp(150, 120);
			EngineHost.RunFrame();
			Assert.Equal(expected, clicks);
			Assert.Equal(0, otherClicks);
		}

		[Fact]
		public void MouseDragScrollsAListBoxByTheDistanceMoved()
		{
			iGUIRoot root = NewRoot();
			iGUIListBox list = root.addElement<iGUIListBox>(new Rect(100, 100, 300, 400));
			list.direction = iGUIListDirection.TopToBottom;
			for (int i = 0; i < 20; i++)
			{
				list.addElement<iGUILabel>(new Rect(0, 0, 1f, 50));
			}
			list.setVerticalScrollPosition(200);
			EngineHost.RunFrame();

			// A press off the screen's middle row, moved 10 pixels a frame.
			EngineHost.MouseDown(250, 200);
			EngineHost.RunFrame();
			for (int i = 1; i <= 3; i++)
			{
				EngineHost.MoveMouse(250, 200 + 10 * i);
				EngineHost.RunFrame();
			}
			EngineHost.MouseUp(250, 230);
			EngineHost.RunFrame();

			Assert.Equal(30f, Mathf.Abs(list.getVerticalScrollPosition() - 200f), 3);
		}

		[Fact]
		public void ChildRectComesFromPositionAndSizeInItsContainer()
		{
			iGUIRoot root = NewRoot();
			iGUIContainer container = root.addElement<iGUIContainer>(new Rect(100, 50, 400, 300));
			// Fractions place and size within the container, other values are pixels.
			iGUILabel label = container.addElement<iGUILabel>(new Rect(0.5f, 1f, 0.5f, 40));
			Assert.Equal(new Rect(200, 310, 200, 40), label.rect);

			container.padding = new RectOffset(10, 10, 20, 0);
			container.refreshRect();
			Assert.Equal(new Rect(205, 310, 190, 40), label.rect);

			// The root's scale works about the screen's centre.
			root.dpiScale = 2f;
			root.refreshRect();
			Rect onScreen = label.getAbsoluteRect();
			Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
			Assert.Equal(centre.x + (label.rect.x - centre.x) * 2f, onScreen.x, 3);
			Assert.Equal(label.rect.width * 2f, onScreen.width, 3);
		}

		[Fact]
		public void OpacityAnimationTweensOverFramesThenRunsItsCompleteActions()
		{
			iGUILabel label = NewRoot().addElement<iGUILabel>(new Rect(0, 0, 100, 20));
			iGUIOpacityAnimation fade = label.addAction<iGUIOpacityAnimation>("onEnable");
			fade.time = 0.5f;
			iGUIDisableAction disable = label.gameObject.AddComponent<iGUIDisableAction>();
			disable.targets = new iGUIElement[] { label };
			fade.onComplete = new iGUIAction[] { disable };
			fade.init(label);
			EngineHost.RunFrame();

			label.setEnabled(true);
			EngineHost.RunFrames(6);
			Assert.InRange(label.opacity, 0.05f, 0.95f);
			Assert.True(label.enabled);

			EngineHost.RunFor(0.5f);
			Assert.Equal(1f, label.opacity);
			Assert.False(label.enabled);
		}
	}
}
