namespace iGUI
{
	public enum AspectRatioFitStrategy
	{
		ScaleUp,
		ScaleDown
	}

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum ColorAnimationTarget
	{
		Label,
		Background,
		Both
	}
	/// @endcond

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUIButtonType
	{
		Button,
		ButtonBigBlack,
		ButtonBigGreen,
		ButtonBigRed,
		ButtonBigSilver,
		ButtonBigYellow,
		ButtonSmallBlack,
		ButtonSmallBlue,
		ButtonSmallLightBlue,
		ButtonSmallRed,
		ButtonSmallSilver,
		ButtonSmallForward,
		ButtonSmallBack,
		ListItem
	}
	/// @endcond


	public enum iGUICheckboxLayout
	{
		Vertical,
		Horizontal
	}

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUICheckboxType
	{
		Toggle,
		Radio,
		BigCheck
	}
	/// @endcond

	public enum iGUIDevice
	{
		/// <summary>
		/// Any is 0, so a field that is never set means Any rather than a specific device.
		/// </summary>
		Any,
		iOS,
		Android,
		AllMobile,
		PC,
		Mac,
		AllStandalone,
		Web,
		Editor
	}

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUIDropDownListDirection
	{
		Down,
		Up
	}
	/// @endcond



	public enum iGUIImageScaleMode
	{
		OriginalSize,
		ScaleAndFit,
		ScaleAndCrop,
		StretchToFill
	}

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUIKnobControlType
	{
		PointAt,
		PhysicalRotate,
		VerticalSlider,
		HorizontalSlider
	}
	/// @endcond

	public enum iGUILayout
	{
		/// <summary>
		/// Free is 0 and therefore the default layout of an unset field.
		/// </summary>
		Free,
		Vertical,
		Horizontal,
		VerticalDense,
		HorizontalDense,
		VerticalDenseFromBottom,
		HorizontalDenseFromRight,
		/// <summary>
		/// No layout of the container's own: the name the game's GridLayout uses for Free.
		/// </summary>
		None = Free
	}

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUIListDirection
	{
		TopToBottom,
		BottomToTop,
		LeftToRight,
		RightToLeft,
		LeftToRightAndWrap,
		None,
		/// <summary>
		/// Values are positional, so None is 5 and TopToBottomAndWrap is 6. If these values are
		/// ever stored as numbers, add new members only at the end, because inserting one shifts
		/// every later value.
		/// </summary>
		TopToBottomAndWrap,
	}
	/// @endcond


	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUILoading
	{
		Indicator, ProgressBar, Both
	};
	/// @endcond

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUILoadingType
	{
		Smooth, Stepped, Custom
	};
	/// @endcond

	public enum iGUIPanelType
	{
		GlassPanelBlack,
		GlassPanelBlue,
		Box
	}

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUIResolutionCondition
	{
		Any,
		Width,
		Height,
		Dpi
	};
	/// @endcond

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUIRotateDirection
	{
		ClockWise,
		CounterClockWise
	}
	/// @endcond

	public enum iGUITabAlignment
	{
		Left,
		Center,
		Right
	}

	public enum iGUITabPosition
	{
		Up,
		Down
	}

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUITabType
	{
		Black,
		Button
	}
	/// @endcond

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUITabVerticalAlignment
	{
		Up,
		Middle,
		Down
	}
	/// @endcond

	/// @cond SUPRESS-CODEGEN-ENUMS
	public enum iGUITextureAnimationLoopType
	{
		Stop,
		Pause,
		RewindAndPause,
		Loop
	}
	/// @endcond

	public enum iGUITextureAnimationState
	{
		/// <summary>
		/// Stopped is 0, so a new or unset state reads as Stopped.
		/// </summary>
		Stopped,
		Paused,
		Playing
	};

	public enum TooltipRenderStrategy
	{
		Window,
		Plain
	}
}
