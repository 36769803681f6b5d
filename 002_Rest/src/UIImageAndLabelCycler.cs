/*
 * Extends the image cycler so that a label's text, and optionally its background color, change in
 * step with the images. The label fades out and in alongside the image. Animate stores the label
 * state, then the base Animate loads textures, and TexturesLoaded shows the first value before
 * cycling starts.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class UIImageAndLabelCycler : UIImageCycler
{
	private iGUILabel _label;

	private int _valueIndex;

	private List<string> _values = new List<string>();

	private List<Color> _valueColors = new List<Color>();

	/// <summary>
	/// Gives the opacity as text, or a placeholder when no image or label is set.
	/// </summary>
	public string ImageOpacity
	{
		get
		{
			if (_image != null)
			{
				return _image.opacity.ToString();
			}
			return "<No Image>";
		}
	}

	public string LabelOpacity
	{
		get
		{
			if (_label != null)
			{
				return _label.opacity.ToString();
			}
			return "<No Label>";
		}
	}

	public void Animate(List<string> imageNames, List<string> values, iGUIImage image, iGUILabel valueLabel, List<Color> imageColors = null, List<Color> valueColors = null)
	{
		_label = valueLabel;
		_label.setOpacity(1f);
		_values = values;
		_valueColors = valueColors;
		// The value index and image index both start at StartIndex, so the label and image begin
		// on the same entry.
		_valueIndex = _startIndex;
		_loadingTextures = true;
		_imageIndex = _startIndex;
		Animate(imageNames, image, imageColors);
	}

	protected override void TexturesLoaded(ResourceCollection rc, List<object> payload)
	{
		if (_label != null)
		{
			// Values, and colors when given, need an entry at the current value index.
			_label.label.text = _values[_valueIndex];
			if (_valueColors != null)
			{
				_label.backgroundColor = _valueColors[_valueIndex];
			}
			_label.setOpacity(1f);
		}
		base.TexturesLoaded(rc, payload);
	}

	protected override void FadeOut()
	{
		base.FadeOut();
		if (_label != null)
		{
			// The label fades over the same 0.25 seconds as the image.
			_label.fadeTo(0f, 0.25f);
		}
	}

	protected override void FadeIn()
	{
		base.FadeIn();
		if (_label != null)
		{
			_label.fadeTo(1f, 0.25f);
		}
	}

	protected override void IncrementIGUIElements()
	{
		base.IncrementIGUIElements();
		_valueIndex++;
		// The value index wraps on the value list's own count, so three values run 0, 1, 2, 0.
		if (_valueIndex >= _values.Count)
		{
			_valueIndex = 0;
		}
		if (_label != null)
		{
			_label.label.text = _values[_valueIndex];
			if (_valueColors != null)
			{
				_label.backgroundColor = _valueColors[_valueIndex];
			}
		}
	}

	public override void StopCycling()
	{
		if (_label != null)
		{
			// Stops the label's running fades before the base stops the cycle coroutine and the
			// image fades.
			_label.StopAllCoroutines();
		}
		base.StopCycling();
	}
}
