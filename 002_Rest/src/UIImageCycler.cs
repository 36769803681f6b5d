/*
 * Loads named textures through ResourceCache, shows the one at StartIndex, then loops: fade out,
 * step to the next texture with wraparound, fade in. Animate hides the image and requests
 * textures. TexturesLoaded fills the texture list and starts the CycleContent coroutine.
 * Subclasses hook FadeOut, FadeIn and IncrementIGUIElements. Cycling restarts on enable when
 * StartCyclingOnEnable is set, and stops on disable or destroy.
 */
using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class UIImageCycler : MonoBehaviour
{
	public enum ImageCyclerStates
	{
		FADE_IN = 0,
		FADE_OUT = 1
	}

	protected const float FADE_IN_INTERVAL = 0.25f;

	protected const float FADE_OUT_INTERVAL = 0.25f;

	protected const float IMAGE_DISPLAY_INTERVAL = 2f;

	protected const float FADE_OUT_DELAY = 1.75f;

	public bool StartCyclingOnEnable = true;

	protected iGUIImage _image;

	protected List<string> _imageNames;

	protected List<Color> _imageColors;

	protected List<Texture2D> _textures = new List<Texture2D>();

	protected int _imageIndex;

	protected int _startIndex;

	protected ImageCyclerStates _fadeState;

	protected bool _loadingTextures;

	public int StartIndex
	{
		get
		{
			return _startIndex;
		}
		set
		{
			_startIndex = value;
		}
	}

	public bool IsLoadingTextures
	{
		get
		{
			return _loadingTextures;
		}
	}

	public ImageCyclerStates ImageCyclerState
	{
		get
		{
			return _fadeState;
		}
	}

	protected virtual void TexturesLoaded(ResourceCollection rc, List<object> payload)
	{
		foreach (string imageName in _imageNames)
		{
			// Only the first resource per name is used. Non-texture resources are skipped, so the
			// texture list can be shorter than the name list.
			object resource = rc.Get(imageName)[0].Get();
			Texture2D texture2D = resource as Texture2D;
			if (texture2D != null)
			{
				_textures.Add(texture2D);
			}
		}
		_image.setEnabled(true);
		// The start index must fall inside the loaded texture list.
		_image.image = _textures[_imageIndex];
		if (_imageColors != null)
		{
			_image.backgroundColor = _imageColors[_imageIndex];
		}
		_image.setOpacity(1f);
		_loadingTextures = false;
		StartCycling();
	}

	protected virtual void FadeOut()
	{
		_fadeState = ImageCyclerStates.FADE_OUT;
		if (_image != null)
		{
			_image.fadeTo(0f, FADE_OUT_INTERVAL);
		}
	}

	protected virtual void FadeIn()
	{
		_fadeState = ImageCyclerStates.FADE_IN;
		if (_image != null)
		{
			// Opacity is reset to zero so that every fade-in starts from fully transparent.
			_image.setOpacity(0f);
			_image.fadeTo(1f, FADE_IN_INTERVAL);
		}
	}

	protected virtual void IncrementIGUIElements()
	{
		_imageIndex++;
		// The index wraps on the texture count, so with three textures index 2 steps to 0.
		if (_imageIndex >= _textures.Count)
		{
			_imageIndex = 0;
		}
		if (_image != null)
		{
			_image.image = _textures[_imageIndex];
			if (_imageColors != null)
			{
				_image.backgroundColor = _imageColors[_imageIndex];
			}
		}
	}

	public virtual IEnumerator CycleContent()
	{
		while (true)
		{
			// This check runs on every pass, so a list with fewer than two names, or one not yet
			// set, ends the coroutine.
			if (_imageNames == null || _imageNames.Count <= 1)
			{
				yield break;
			}
			FadeOut();
			yield return new WaitForSeconds(FADE_OUT_INTERVAL);
			IncrementIGUIElements();
			FadeIn();
			// Each image stays 0.25 seconds fading in plus 2 seconds shown. With the 0.25-second
			// fade-out, a full cycle lasts 2.5 seconds.
			yield return new WaitForSeconds(FADE_IN_INTERVAL + IMAGE_DISPLAY_INTERVAL);
		}
	}

	public void Animate(List<string> imageNames, iGUIImage image, List<Color> imageColors = null)
	{
		_image = image;
		_imageNames = imageNames;
		_imageColors = imageColors;
		_imageIndex = _startIndex;
		_fadeState = ImageCyclerStates.FADE_IN;
		// The image stays hidden until TexturesLoaded enables it and sets full opacity.
		_image.setEnabled(false);
		_image.setOpacity(0f);
		LoadTextures();
	}

	protected void LoadTextures()
	{
		_loadingTextures = true;
		_textures.Clear();
		ResourceCache.Instance.GetResources(_imageNames, TexturesLoaded);
	}

	private void OnDisable()
	{
		StopCycling();
	}

	private void OnDestroy()
	{
		StopCycling();
	}

	private void OnEnable()
	{
		if (StartCyclingOnEnable)
		{
			StartCycling();
		}
	}

	public void StartCycling()
	{
		// Stopping by name first keeps a single CycleContent coroutine running. The coroutine is
		// started by name so that StopCoroutine can find it by name.
		StopCoroutine("CycleContent");
		StartCoroutine("CycleContent");
	}

	public virtual void StopCycling()
	{
		StopCoroutine("CycleContent");
		if (_image != null)
		{
			_image.StopAllCoroutines();
		}
	}
}
