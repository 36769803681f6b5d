using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// Plays the reward particles of the interface: coin, gem, key, voucher, rune, unit and potion
/// images that fly from where a reward is won to where it is counted. The images are those of the
/// ParticleManagerV prefab (ParticleManagerElements), laid over every screen just above the top bar
/// once first needed. A parameter set says how many particles fly and for how long.
/// </summary>
public class ParticleManager : ILoggable, ILifecycleAware
{
	public enum SupportedAnimationParamSets
	{
		GlobalHUDCoinsAndGems,
		InBattleRewards,
		ItemAwardedOnButtonPress
	}

	private const string PREFAB = "Prefabs/ParticleManagerV";
	/// <summary>
	/// Each particle of a burst leaves this many seconds after the one before it.
	/// </summary>
	private const float PARTICLE_INTERVAL = 0.1f;

	[Inject]
	private CoroutineCreator _coroutineCreator;

	private ParticleManagerElements _elements;

	private ParticleManagerElements Elements
	{
		get
		{
			if (_elements == null)
			{
				GameObject root = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(PREFAB, typeof(GameObject)));
				root.GetComponent<iGUIRoot>().depth = (int)DepthEnum.GlobalUi - 1;
				_elements = root.GetComponent<ParticleManagerElements>();
				_elements.LoadParticles();
			}
			return _elements;
		}
	}

	private static int GetParticleCount(SupportedAnimationParamSets paramSet)
	{
		return paramSet == SupportedAnimationParamSets.ItemAwardedOnButtonPress ? 1 : 5;
	}

	private static float GetDuration(SupportedAnimationParamSets paramSet)
	{
		return paramSet == SupportedAnimationParamSets.InBattleRewards ? 0.75f : 1f;
	}

	private static SupportedAnimationParamSets ParseParamSet(string paramSetName)
	{
		return (SupportedAnimationParamSets)Enum.Parse(typeof(SupportedAnimationParamSets), paramSetName);
	}

	public void PlayCoinAnim(string paramSetName, Vector2 start, Vector2 target)
	{
		PlayCoinsOrGemsAnim(false, ParseParamSet(paramSetName), start, target);
	}

	public void PlayGemsAnim(string paramSetName, Vector2 start, Vector2 target)
	{
		PlayCoinsOrGemsAnim(true, ParseParamSet(paramSetName), start, target);
	}

	public void PlayCoinsOrGemsAnim(bool isGems, SupportedAnimationParamSets paramSet, Vector2 start, Vector2 target)
	{
		List<iGUIImage> images = isGems ? Elements._gemImages : Elements._coinImages;
		for (int i = 0; i < Math.Min(GetParticleCount(paramSet), images.Count); i++)
		{
			Fly(images[i], start, target, i * PARTICLE_INTERVAL, GetDuration(paramSet));
		}
	}

	/// <summary>
	/// One particle of each kind of reward in the bundle: coins and gems, each key and voucher, a
	/// rune and a unit of each rarity won, and revive potions.
	/// </summary>
	public void PlayRewardsBundle(Vector2 start, Vector2 target, RewardsBundle rewardsBundle)
	{
		ParticleManagerElements elements = Elements;
		List<iGUIImage> particles = new List<iGUIImage>();
		Dictionary<CurrencyEnum, iGUIImage> currencies = new Dictionary<CurrencyEnum, iGUIImage>
		{
			{ CurrencyEnum.Gold, elements.GoldParticle01 },
			{ CurrencyEnum.Gems, elements.GemParticle01 },
			{ CurrencyEnum.Revive_Potion, elements.RevivePotionParticle }
		};
		foreach (KeyValuePair<CurrencyEnum, iGUIImage> currency in currencies)
		{
			if (rewardsBundle.Items.ContainsKey((int)currency.Key))
			{
				particles.Add(currency.Value);
			}
		}
		foreach (int keyId in rewardsBundle.KeyDictionary.Keys)
		{
			iGUIImage image;
			if (elements._keyImagesDictionary.TryGetValue(keyId, out image))
			{
				particles.Add(image);
			}
		}
		foreach (int voucherId in rewardsBundle.VoucherDictionary.Keys)
		{
			iGUIImage image;
			if (elements._voucherImagesDictionary.TryGetValue(voucherId, out image))
			{
				particles.Add(image);
			}
		}
		iGUIImage[] runeParticles = { elements.CommonRuneParticle, elements.UncommonRuneParticle, elements.RareRuneParticle, elements.EpicRuneParticle, elements.LegendaryRuneParticle };
		iGUIImage[] unitParticles = { elements.CommonUnitParticle, elements.UncommonUnitParticle, elements.RareUnitParticle, elements.EpicUnitParticle, elements.LegendaryUnitParticle };
		for (RarityEnum rarity = RarityEnum.Common; rarity <= RarityEnum.Legendary; rarity++)
		{
			if (rewardsBundle.GetNumRunesOfRarity(rarity) > 0)
			{
				particles.Add(runeParticles[rarity - RarityEnum.Common]);
			}
			if (rewardsBundle.GetNumUnitsOfRarity(rarity) > 0)
			{
				particles.Add(unitParticles[rarity - RarityEnum.Common]);
			}
		}
		for (int i = 0; i < particles.Count; i++)
		{
			Fly(particles[i], start, target, i * PARTICLE_INTERVAL, GetDuration(SupportedAnimationParamSets.GlobalHUDCoinsAndGems));
		}
	}

	/// <summary>
	/// Moves each of the caller's images from its position scaled by startOffset to its position
	/// scaled by destinationOffset, fading it out; then hides it where it was.
	/// </summary>
	public void ParameterizedAnimation(string paramSetName, Vector2 startOffset, Vector2 destinationOffset, List<iGUIImage> targets)
	{
		float duration = GetDuration(ParseParamSet(paramSetName));
		foreach (iGUIImage image in targets)
		{
			iGUIImage target = image;
			Rect home = target.positionAndSize;
			target.opacity = 1f;
			target.setEnabled(true);
			target.moveTo(new Rect(home.x * startOffset.x, home.y * startOffset.y, home.width, home.height), new Rect(home.x * destinationOffset.x, home.y * destinationOffset.y, home.width, home.height), duration);
			target.fadeTo(0f, duration);
			_coroutineCreator.DelayAction(() =>
			{
				if (target != null)
				{
					target.setEnabled(false);
					target.setPositionAndSize(home);
				}
			}, duration);
		}
	}

	/// <summary>
	/// Shows the image centred on from after delay and moves it to be centred on to.
	/// </summary>
	private void Fly(iGUIImage image, Vector2 from, Vector2 to, float delay, float duration)
	{
		Rect size = image.positionAndSize;
		Rect start = new Rect(from.x - size.width / 2f, from.y - size.height / 2f, size.width, size.height);
		Rect end = new Rect(to.x - size.width / 2f, to.y - size.height / 2f, size.width, size.height);
		_coroutineCreator.DelayAction(() =>
		{
			image.opacity = 1f;
			image.setEnabled(true);
			image.moveTo(start, end, duration);
			_coroutineCreator.DelayAction(() => image.setEnabled(false), duration);
		}, delay);
	}

	public void Reset()
	{
		if (_elements != null)
		{
			_elements.ReleaseParticles();
			_elements.DestroyAll();
			_elements = null;
		}
	}
}
