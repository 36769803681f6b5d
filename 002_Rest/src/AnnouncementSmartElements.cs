/*
 * Builds a scrollable announcement screen from an interstitial message's list of typed content
 * elements. SetData fills in the title, subtitle and footer, clears earlier content, and collects
 * every texture and prefab the elements need into one ResourceCache request. When that request
 * finishes or fails, CreateContent lays the elements out with either the new-style or the
 * old-style builder, chosen by the interstitial type. Both builders end by sizing the scroll area
 * from the items they created. Loaded resources stay in _imageObjects until Shutdown releases
 * them, and the per-prefab counters must be reset before each build because the card builders take
 * handles by position.
 */
using iGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnnouncementSmartElements : Elements, ILoggable
{
	public const string ANNOUNCEMENT_SMART_PREFAB = "ui.AnnouncementSmart";

	public const string ANNOUNCEMENT_GEAR_CARD_SMART_PREFAB = "ui.AnnouncementGearCardSmart";

	public const string ANNOUNCEMENT_UNIT_CARD_SMART_PREFAB = "ui.AnnouncementUnitCardSmart";

	public const string ANNOUNCEMENT_TWO_COLUMN_SMART_PREFAB = "ui.AnnouncementTwoColumnSmart";

	public const string TEXT_STRING = "TEXT";

	public const string IMAGE_STRING = "IMAGE";

	public const string GEAR_STRING = "GEAR";

	public const string UNIT_STRING = "UNIT";

	public const string TWO_COLUMN_STRING = "TWO_COLUMN";

	public const string CENTERED_MODIFIER = "CENTERED";

	public const string HORIZONTAL_STRETCH = "HORIZONTAL_STRETCH";

	public const string PIXEL_PERFECT = "PIXEL_PERFECT";

	[HideInInspector]
	public iGUIContainer AnnouncementContainer;

	[HideInInspector]
	public iGUIContainer FooterBarContainer;

	[HideInInspector]
	public iGUIContainer AnnouncementHeaderBar;

	[HideInInspector]
	public iGUILabel AnnouncementTitleLabel;

	[HideInInspector]
	public iGUILabel AnnouncementNewsLabel;

	[HideInInspector]
	public iGUILabel AnnouncementSubtitleLabel;

	[HideInInspector]
	public iGUIScrollView AnnouncementScrollView;

	[HideInInspector]
	public iGUIContainer AnnouncementNewsContainer;

	[HideInInspector]
	public iGUIButton FooterButton;

	[HideInInspector]
	public iGUILabel FooterLabel;

	[HideInInspector]
	public iGUIAction FooterButtonAction;

	[Inject]
	private IPlatformSupportPlugin _platformSupportPlugin;

	private string _footerURL;

	/// <summary>
	/// Set by SetData from the interstitial type. On an unrecognised type it keeps its earlier
	/// value, which is false on first use. It selects the builder, the label font sizing and the
	/// label options.
	/// </summary>
	private bool _useNewStyleAnnouncement;

	/// <summary>
	/// Each of these five counters indexes the handles loaded under one prefab name. Each card
	/// builder takes the next handle, so the n-th card of a kind gets the n-th copy that SetData
	/// requested.
	/// </summary>
	private int _gearDetailsPrefabIndex;

	private int _unitDetailsPrefabIndex;

	private int _announcementGearCardPrefabIndex;

	private int _announcementUnitCardPrefabIndex;

	private int _announcementTwoColumnPrefabIndex;

	private LocalizationManager _localizationManager;

	/// <summary>
	/// Holds the resources from the latest successful load, looked up by name. It is null until a
	/// load succeeds and again after Shutdown; while it is null, image builders log an error and
	/// card builders return without output.
	/// </summary>
	private ResourceCollection _imageObjects;

	/// <summary>
	/// Passed only to old-style labels.
	/// </summary>
	private readonly float RELATIVE_FONT_CHARACTER_DENSITY_VALUE = 35f;

	/// <summary>
	/// Font size for old-style labels; new-style labels take their size from the container width
	/// instead.
	/// </summary>
	private readonly int LABEL_FONT_SIZE = 16;

	public override void Initialize(Action initializedCallback)
	{
		Injector.Instance.Inject(this);
		_localizationManager = LocalizationManager.Instance;
		FooterButton.clickUpCallback = OnFooterButtonPress;
		// If injection leaves the plugin unset, it is fetched from the injector directly. The
		// footer click handler is already wired before initializedCallback runs.
		if (_platformSupportPlugin == null)
		{
			_platformSupportPlugin = Injector.Instance.Get<IPlatformSupportPlugin>();
		}
		initializedCallback();
	}

	public void SetData(InterstitialMessageDO interstitial, Hashtable transitionInfo)
	{
		bool isAnnouncement = interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT;
		bool isAnnouncementV2 = interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT_V2;
		// ANNOUNCEMENT selects the old builder with no bottom item margin. ANNOUNCEMENT_V2 selects
		// the new builder with a 10-unit bottom margin, which SetAnnouncementScrollHeight also
		// counts. Any other type only logs, leaving the style and margin as they were.
		if (isAnnouncement)
		{
			_useNewStyleAnnouncement = false;
			AnnouncementNewsContainer.itemsMargin.bottom = 0;
		}
		else if (isAnnouncementV2)
		{
			_useNewStyleAnnouncement = true;
			AnnouncementNewsContainer.itemsMargin.bottom = 10;
		}
		else
		{
			this.LogError("Invalid interstitial type: " + interstitial.GetInterstitialType());
		}
		// A missing title is logged and its label is hidden; a missing subtitle just hides its
		// label.
		if (!string.IsNullOrEmpty(interstitial.TitleKey))
		{
			AnnouncementTitleLabel.setEnabled(true);
			AnnouncementTitleLabel.label.text = _localizationManager.Localize(interstitial.TitleKey);
		}
		else
		{
			Debug.LogError("SetData: Missing title for interstitial");
			AnnouncementTitleLabel.setEnabled(false);
		}
		if (!string.IsNullOrEmpty(interstitial.SubtitleKey))
		{
			AnnouncementSubtitleLabel.setEnabled(true);
			AnnouncementSubtitleLabel.label.text = _localizationManager.Localize(interstitial.SubtitleKey);
		}
		else
		{
			AnnouncementSubtitleLabel.setEnabled(false);
		}
		FooterButton.label.text = _localizationManager.Localize(interstitial.AnnouncementButtonText);
		FooterLabel.label.text = _localizationManager.Localize(interstitial.AnnouncementFooterText);
		_footerURL = interstitial.URLLink;
		// Without a URL the footer bar is hidden and the scroll view is set to height 1 rather
		// than 0.87.
		if (string.IsNullOrEmpty(_footerURL))
		{
			AnnouncementScrollView.setHeight(1f);
			FooterBarContainer.setEnabled(false);
		}
		else
		{
			AnnouncementScrollView.setHeight(0.87f);
			FooterBarContainer.setEnabled(true);
		}
		// Content starts below the header bar; SetAnnouncementScrollHeight adds the header height
		// for the same reason.
		AnnouncementNewsContainer.positionAndSize.y = AnnouncementHeaderBar.rect.height;
		// Old items are removed and the counters reset before loading, so a repeated SetData
		// neither stacks content nor indexes past the new handles.
		DestroyOldNewsItems();
		_gearDetailsPrefabIndex = 0;
		_unitDetailsPrefabIndex = 0;
		_announcementGearCardPrefabIndex = 0;
		_announcementUnitCardPrefabIndex = 0;
		_announcementTwoColumnPrefabIndex = 0;
		// This list mirrors what the builders will look up. An IMAGE adds its texture (listData[0]
		// when present, else data). GEAR and UNIT add their details prefab, their card prefab and
		// the texture at listData[1]. TWO_COLUMN adds its prefab and the texture at listData[0].
		// TEXT adds nothing. Duplicates are kept, so two UNIT elements request two copies of each
		// unit prefab.
		List<string> resourceNames = new List<string>();
		foreach (InterstitialMessageDO.AnnouncementElement item in interstitial.AnnouncementContent)
		{
			if (item.type.Equals("IMAGE", StringComparison.CurrentCultureIgnoreCase))
			{
				string imageName;
				if (item.listData != null && item.listData.Count > 0)
				{
					imageName = item.listData[0];
				}
				else
				{
					imageName = item.data;
				}
				resourceNames.Add(imageName);
			}
			else if (item.type.Equals("GEAR", StringComparison.CurrentCultureIgnoreCase))
			{
				resourceNames.Add("ui.GearDetailsSmart");
				resourceNames.Add("ui.AnnouncementGearCardSmart");
				if (item.listData.Count >= 2)
				{
					resourceNames.Add(item.listData[1]);
				}
			}
			else if (item.type.Equals("UNIT", StringComparison.CurrentCultureIgnoreCase))
			{
				resourceNames.Add("ui.UnitDetailsSmart");
				resourceNames.Add("ui.AnnouncementUnitCardSmart");
				if (item.listData.Count >= 2)
				{
					resourceNames.Add(item.listData[1]);
				}
			}
			else if (item.type.Equals("TWO_COLUMN", StringComparison.CurrentCultureIgnoreCase))
			{
				resourceNames.Add("ui.AnnouncementTwoColumnSmart");
				if (item.listData.Count >= 1)
				{
					resourceNames.Add(item.listData[0]);
				}
			}
		}
		// With nothing to load, for example content made only of TEXT elements, the content is
		// built at once.
		if (resourceNames.Count > 0)
		{
			// The success callback stores the collection before building so the builders can look
			// up handles. The failure callback builds anyway from whatever _imageObjects holds;
			// when that is null, images log an error and cards are skipped.
			ResourceCache.Instance.GetResources(resourceNames, delegate(ResourceCollection resCollection, List<object> payload)
			{
				_imageObjects = resCollection;
				CreateContent(interstitial.AnnouncementContent);
			}, null, delegate
			{
				CreateContent(interstitial.AnnouncementContent);
			}, null, false, true);
		}
		else
		{
			CreateContent(interstitial.AnnouncementContent);
		}
	}

	private void CreateMockData(InterstitialMessageDO interstitial)
	{
		interstitial.AnnouncementContent = new List<InterstitialMessageDO.AnnouncementElement>();
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "IMAGE",
			data = "tex.Interstitial_GaxkangTheUnbound_nostats",
			modifier = "CENTERED"
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "IMAGE",
			data = "tex.SingleLineSeparator",
			modifier = "HORIZONTAL_STRETCH"
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "IMAGE",
			data = "tex.IconNewsPvE",
			modifier = "PIXEL_PERFECT"
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "UNIT",
			listData = new List<string>
			{
				"146",
				"tex.Interstitial_GuardianOfTheUrn",
				"TU9_chat_announcement"
			}
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "TEXT",
			data = string.Empty,
			listData = new List<string>
			{
				"TU9_chat_announcement",
				"TU9_chat_announcement",
				"TU9_chat_announcement"
			},
			modifier = string.Empty
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "TWO_COLUMN",
			listData = new List<string>
			{
				"tex.Interstitial_Harlequin",
				"APRIL_FOOLS_ANNOUNCEMENT_MESSAGE1"
			}
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "TEXT",
			data = "TU9_chat_announcement",
			modifier = string.Empty
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "TEXT",
			data = "TU9_chat_announcement",
			modifier = string.Empty
		});
		interstitial.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement
		{
			type = "TEXT",
			data = string.Empty,
			listData = new List<string>
			{
				"TU9_chat_announcement",
				"TU9_chat_announcement",
				"TU9_chat_announcement"
			},
			modifier = string.Empty
		});
	}

	/// <summary>
	/// Dispatches on the style chosen in SetData. It runs only after resource loading has completed
	/// or failed.
	/// </summary>
	private void CreateContent(List<InterstitialMessageDO.AnnouncementElement> announcementContent)
	{
		if (_useNewStyleAnnouncement)
		{
			CreateContent_New(announcementContent);
		}
		else
		{
			CreateContent_Old(announcementContent);
		}
	}

	/// <summary>
	/// Creates one child per element, in content order, each named by childIndex. childIndex
	/// advances for every element, including rejected or failed ones, so a child's name keeps its
	/// element's position in the list.
	/// </summary>
	private void CreateContent_New(List<InterstitialMessageDO.AnnouncementElement> announcementContent)
	{
		int childIndex = 0;
		foreach (InterstitialMessageDO.AnnouncementElement item in announcementContent)
		{
			if (item.type.Equals("TEXT", StringComparison.CurrentCultureIgnoreCase))
			{
				// A TEXT element with listData localizes each key and joins the results with
				// single spaces; keys ["a","b"] give "L(a) L(b)". Otherwise data is localized on
				// its own.
				if (item.listData == null || item.listData.Count == 0)
				{
					CreateNewsLabel(_localizationManager.Localize(item.data), item.modifier, childIndex);
				}
				else
				{
					string[] localizedKeys = new string[item.listData.Count];
					int keyIndex;
					for (keyIndex = 0; keyIndex < item.listData.Count; keyIndex++)
					{
						localizedKeys[keyIndex] = _localizationManager.Localize(item.listData[keyIndex]);
					}
					string data = string.Join(" ", localizedKeys);
					CreateNewsLabel(data, item.modifier, childIndex);
				}
			}
			else if (item.type.Equals("IMAGE", StringComparison.CurrentCultureIgnoreCase))
			{
				string id;
				if (item.listData != null && item.listData.Count > 0)
				{
					id = item.listData[0];
				}
				else
				{
					id = item.data;
				}
				CreateNewsImage(id, item.modifier, childIndex);
			}
			else if (item.type.Equals("GEAR", StringComparison.CurrentCultureIgnoreCase))
			{
				// GEAR needs exactly [gearId, texture]. UNIT needs exactly [unitId, texture,
				// flavor key], and the flavor key is localized here.
				if (item.listData.Count == 2)
				{
					CreateNewsGearCard(item.listData[0], item.listData[1], childIndex);
				}
				else
				{
					this.LogError("Incorrect number of data parameters for GEAR announcement type.  Found " + item.listData.Count + " but need 2.");
				}
			}
			else if (item.type.Equals("UNIT", StringComparison.CurrentCultureIgnoreCase))
			{
				if (item.listData.Count == 3)
				{
					CreateNewsUnitCard(item.listData[0], item.listData[1], _localizationManager.Localize(item.listData[2]), childIndex);
				}
				else
				{
					this.LogError("Incorrect number of data parameters for UNIT announcement type.  Found " + item.listData.Count + " but need 3.");
				}
			}
			else if (item.type.Equals("TWO_COLUMN", StringComparison.CurrentCultureIgnoreCase))
			{
				// listData[0] is the texture. Every later key is localized and the results are
				// joined by newlines, so [tex, k1, k2] gives "L(k1)\nL(k2)".
				if (item.listData.Count >= 2)
				{
					string text = string.Empty;
					for (int i = 1; i < item.listData.Count; i++)
					{
						if (i != 1)
						{
							text += "\n";
						}
						text += _localizationManager.Localize(item.listData[i]);
					}
					CreateNewsTwoColumn(item.listData[0], text, childIndex);
				}
				else
				{
					this.LogError("Incorrect number of data parameters for TWO_COLUMN announcement type.  Found " + item.listData.Count + " but need 2 or more.");
				}
			}
			else
			{
				Debug.LogError("SetData: Encountered unexpected Announcement Element Type: " + item.type);
			}
			childIndex++;
		}
		// Sizing runs after all children exist because it sums their heights.
		SetAnnouncementScrollHeight();
	}

	/// <summary>
	/// Children are copied into a list first, because detaching inside the index loop would shift
	/// the remaining children and skip some. Each child is detached before Destroy, which Unity
	/// defers to the end of the frame, so the container stops counting it right away.
	/// </summary>
	private void DestroyOldNewsItems()
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < AnnouncementNewsContainer.transform.childCount; i++)
		{
			list.Add(AnnouncementNewsContainer.transform.GetChild(i).gameObject);
		}
		foreach (GameObject item in list)
		{
			item.transform.parent = null;
			UnityEngine.Object.Destroy(item);
		}
	}

	/// <summary>
	/// The cast applies to the width before the division, so this is integer division. A width of
	/// 800 gives 20, 839.9 also gives 20, and any width under 160 falls to the floor of 4.
	/// </summary>
	private int GetAnnouncementV2FontSize()
	{
		return Math.Max((int)AnnouncementNewsContainer.rect.width / 40, 4);
	}

	private void CreateNewsLabel(string data, string modifier, int childIndex)
	{
		// Only an exact, case-sensitive "CENTERED" modifier centers the text; element types are
		// matched ignoring case, but modifiers are not. Old style uses LABEL_FONT_SIZE, new style
		// the width-based size.
		bool centeredHorizontal = modifier == "CENTERED";
		UIUtils.CreateScrollAreaLabel(data, AnnouncementNewsContainer, (!_useNewStyleAnnouncement) ? LABEL_FONT_SIZE : GetAnnouncementV2FontSize(), !_useNewStyleAnnouncement, childIndex.ToString(), false, null, null, centeredHorizontal);
	}

	private void CreateNewsImage(string data, string modifier, int childIndex)
	{
		ResourceHandle resourceHandle = (_imageObjects != null) ? _imageObjects.GetFirst(data) : null;
		if (resourceHandle == null)
		{
			Debug.LogError("Announcement Image Failed to load: " + data);
			return;
		}
		// The image is anchored at (0.5, 0).
		Vector2 vector = new Vector2(0.5f, 0f);
		GameObject gameObject = new GameObject();
		gameObject.name = childIndex + " - Image";
		iGUIImage iGUIImage = gameObject.AddComponent<iGUIImage>();
		iGUIImage.image = (Texture)resourceHandle.Get();
		if ((bool)iGUIImage.image)
		{
			// HORIZONTAL_STRETCH uses width 1 and the texture's pixel height. PIXEL_PERFECT uses
			// the texture's pixel size. Any other modifier uses width 0.8 and the scroll view's
			// height, with aspect ratio 1.
			if (modifier == "HORIZONTAL_STRETCH")
			{
				iGUIImage.setPositionAndSize(new Rect(vector.x, vector.y, 1f, iGUIImage.image.height));
			}
			else if (modifier == "PIXEL_PERFECT")
			{
				iGUIImage.setPositionAndSize(new Rect(vector.x, vector.y, iGUIImage.image.width, iGUIImage.image.height));
			}
			else
			{
				iGUIImage.setPositionAndSize(new Rect(vector.x, vector.y, 0.8f, AnnouncementScrollView.rect.height));
				iGUIImage.setAspectRatio(1f);
			}
			iGUIImage.forceReparentToContainer(AnnouncementNewsContainer);
		}
		else
		{
			Debug.LogError("Announcement Image Failed to load: " + data);
		}
	}

	private void CreateNewsUnitCard(string unitId, string interstitialTextureName, string flavorText, int childIndex)
	{
		if (_imageObjects == null)
		{
			return;
		}
		ResourceHandle resourceHandle = _imageObjects.Get("ui.AnnouncementUnitCardSmart")[_announcementUnitCardPrefabIndex];
		// Each counter advances before its null check, so a failed card still uses up its slot and
		// later cards keep matching their own copies.
		_announcementUnitCardPrefabIndex++;
		if (resourceHandle == null)
		{
			Debug.LogError("Failed to load announcement prefab: ui.AnnouncementUnitCardSmart");
			return;
		}
		GameObject gameObject = (GameObject)resourceHandle.Get();
		ResourceHandle resourceHandle2 = _imageObjects.Get("ui.UnitDetailsSmart")[_unitDetailsPrefabIndex];
		_unitDetailsPrefabIndex++;
		if (resourceHandle2 == null)
		{
			Debug.LogError("Failed to load announcement prefab: ui.UnitDetailsSmart");
			return;
		}
		GameObject unitCardPrefab = (GameObject)resourceHandle2.Get();
		// The texture is looked up by name with GetFirst, so repeated names share one handle.
		ResourceHandle first = _imageObjects.GetFirst(interstitialTextureName);
		if (first == null)
		{
			Debug.LogError("Failed to load announcement image: " + interstitialTextureName);
			return;
		}
		Texture interstitialImage = (Texture)first.Get();
		AnnouncementUnitCardSmartElements announcementUnitCardSmartElements = SmartObjectUtil.PushListItemWithAllocatedElement<AnnouncementUnitCardSmartElements>(AnnouncementNewsContainer, gameObject);
		gameObject.SetActive(true);
		gameObject.name = childIndex + " - UnitDetails";
		iGUIContainer component = gameObject.GetComponent<iGUIContainer>();
		// The card is given the scroll view's height.
		component.setHeight(AnnouncementScrollView.rect.height);
		// unitId must be numeric text; int.Parse throws otherwise.
		int unitId2 = int.Parse(unitId);
		UnitDefinitionDO unitDefinition = _domain.UnitDefinitions.FindUnitDefinition(unitId2);
		announcementUnitCardSmartElements.Initialize(unitDefinition, unitCardPrefab, flavorText, interstitialImage);
		announcementUnitCardSmartElements.FlavorText.style.fontSize = GetAnnouncementV2FontSize();
		// The font is first set to the width-based size, then shrunk until the wrapped flavor text
		// fits.
		announcementUnitCardSmartElements.FlavorText.ShrinkFontToFitWithWordWrap();
	}

	private void CreateNewsGearCard(string gearId, string interstitialTextureName, int childIndex)
	{
		if (_imageObjects == null)
		{
			return;
		}
		// Handles are taken in the same counter scheme as the unit card.
		ResourceHandle resourceHandle = _imageObjects.Get("ui.AnnouncementGearCardSmart")[_announcementGearCardPrefabIndex];
		_announcementGearCardPrefabIndex++;
		if (resourceHandle == null)
		{
			Debug.LogError("Failed to load announcement prefab: ui.AnnouncementGearCardSmart");
			return;
		}
		GameObject gameObject = (GameObject)resourceHandle.Get();
		ResourceHandle resourceHandle2 = _imageObjects.Get("ui.GearDetailsSmart")[_gearDetailsPrefabIndex];
		_gearDetailsPrefabIndex++;
		if (resourceHandle2 == null)
		{
			Debug.LogError("Failed to load announcement prefab: ui.GearDetailsSmart");
			return;
		}
		GameObject gearCardPrefab = (GameObject)resourceHandle2.Get();
		ResourceHandle first = _imageObjects.GetFirst(interstitialTextureName);
		if (first == null)
		{
			Debug.LogError("Failed to load announcement image: " + interstitialTextureName);
			return;
		}
		Texture interstitialImage = (Texture)first.Get();
		AnnouncementGearCardSmartElements announcementGearCardSmartElements = SmartObjectUtil.PushListItemWithAllocatedElement<AnnouncementGearCardSmartElements>(AnnouncementNewsContainer, gameObject);
		gameObject.SetActive(true);
		gameObject.name = childIndex + " - GearDetails";
		iGUIContainer component = gameObject.GetComponent<iGUIContainer>();
		GearDefinitionDO gearDefinition = _domain.GearDefinitions.GetGearDefinition(gearId);
		announcementGearCardSmartElements.Initialize(gearDefinition, gearCardPrefab, interstitialImage, AnnouncementScrollView.rect.width);
		// The height follows the texture's aspect with the image at half the scroll width. A width
		// of 800 and a 400×300 texture give 800*300/(2*400) = 300.
		float height = AnnouncementScrollView.rect.width * announcementGearCardSmartElements.InterstitialImage.image.height / (2 * announcementGearCardSmartElements.InterstitialImage.image.width);
		component.setHeight(height);
	}

	private void CreateNewsTwoColumn(string interstitialTextureName, string text, int childIndex)
	{
		if (_imageObjects == null)
		{
			return;
		}
		ResourceHandle resourceHandle = _imageObjects.Get("ui.AnnouncementTwoColumnSmart")[_announcementTwoColumnPrefabIndex];
		_announcementTwoColumnPrefabIndex++;
		if (resourceHandle == null)
		{
			Debug.LogError("Failed to load announcement prefab: ui.AnnouncementTwoColumnSmart");
			return;
		}
		GameObject gameObject = (GameObject)resourceHandle.Get();
		ResourceHandle first = _imageObjects.GetFirst(interstitialTextureName);
		if (first == null)
		{
			Debug.LogError("Failed to load announcement image: " + interstitialTextureName);
			return;
		}
		Texture interstitialImage = (Texture)first.Get();
		AnnouncementTwoColumnSmartElements announcementTwoColumnSmartElements = SmartObjectUtil.PushListItemWithAllocatedElement<AnnouncementTwoColumnSmartElements>(AnnouncementNewsContainer, gameObject);
		gameObject.SetActive(true);
		gameObject.name = childIndex + " - TwoColumn";
		iGUIContainer component = gameObject.GetComponent<iGUIContainer>();
		// The scroll view height is set first so the text shrinks to fit within it. The height is
		// then replaced by the same half-width aspect formula used for gear cards.
		component.setHeight(AnnouncementScrollView.rect.height);
		announcementTwoColumnSmartElements.Initialize(text, interstitialImage);
		announcementTwoColumnSmartElements.Text.style.fontSize = GetAnnouncementV2FontSize();
		announcementTwoColumnSmartElements.Text.ShrinkFontToFitWithWordWrap();
		float height = AnnouncementScrollView.rect.width * announcementTwoColumnSmartElements.InterstitialImage.image.height / (2 * announcementTwoColumnSmartElements.InterstitialImage.image.width);
		component.setHeight(height);
	}

	/// <summary>
	/// The area height is every item's height, plus the header, plus the item count times the
	/// bottom and top margins. Three 100-high items, a 50-high header, a bottom margin of 10 and a
	/// top margin of 0 give 300+50+30 = 380.
	/// </summary>
	private void SetAnnouncementScrollHeight()
	{
		float areaHeight = 0f;
		foreach (iGUIElement item in AnnouncementNewsContainer.items)
		{
			areaHeight += item.rect.height;
		}
		float marginsHeight = AnnouncementNewsContainer.items.Length * (AnnouncementNewsContainer.itemsMargin.bottom + (float)AnnouncementNewsContainer.itemsMargin.top);
		areaHeight += AnnouncementHeaderBar.rect.height;
		areaHeight += marginsHeight;
		AnnouncementScrollView.setAreaHeight(false, areaHeight);
	}

	public void OnFooterButtonPress(iGUIElement button)
	{
		// _footerURL comes from SetData, which hides the footer bar when the URL is empty.
		if (!string.IsNullOrEmpty(_footerURL))
		{
			_platformSupportPlugin.OpenURL(_footerURL);
		}
		else
		{
			Debug.LogError("Bad/No URL for News Footer Button!!!");
		}
	}

	/// <summary>
	/// Releases every loaded handle and clears the reference, so builders that run later see null
	/// and skip.
	/// </summary>
	public override void Shutdown()
	{
		if (_imageObjects != null)
		{
			_imageObjects.ReleaseAll();
			_imageObjects = null;
		}
	}

	/// <summary>
	/// Consecutive TEXT elements merge into one label separated by blank lines. The pending label
	/// is flushed before each IMAGE and at the end. Only item.data is read, and other types are
	/// logged. TEXT a, TEXT b, IMAGE x, TEXT c gives label "a\n\nb" (0), image (1), label "c" (2),
	/// then a trailing label (3).
	/// </summary>
	private void CreateContent_Old(List<InterstitialMessageDO.AnnouncementElement> announcementContent)
	{
		int childIndex = 0;
		bool hasPendingText = false;
		string data = string.Empty;
		foreach (InterstitialMessageDO.AnnouncementElement item in announcementContent)
		{
			if (item.type.Equals("TEXT", StringComparison.CurrentCultureIgnoreCase))
			{
				if (!hasPendingText)
				{
					hasPendingText = true;
					data = _localizationManager.Localize(item.data);
				}
				else
				{
					data = data + "\n\n" + _localizationManager.Localize(item.data);
				}
			}
			else if (item.type.Equals("IMAGE", StringComparison.CurrentCultureIgnoreCase))
			{
				if (hasPendingText)
				{
					CreateNewsLabel_Old(data, ref childIndex);
					hasPendingText = false;
				}
				CreateNewsImage_Old(item.data, ref childIndex);
			}
			else
			{
				Debug.LogError("SetData: Encountered unexpected Announcement Element Type: " + item.type);
			}
		}
		if (hasPendingText)
		{
			CreateNewsLabel_Old(data, ref childIndex);
		}
		// This padding label is always added, even when the content is empty.
		CreateNewsLabel_Old("  \n\n", ref childIndex);
		SetAnnouncementScrollHeight();
	}

	/// <summary>
	/// childIndex is passed by ref and advanced here, so only created children use up numbers.
	/// </summary>
	private void CreateNewsLabel_Old(string data, ref int childIndex)
	{
		UIUtils.CreateScrollAreaLabel_Old(data, AnnouncementNewsContainer, RELATIVE_FONT_CHARACTER_DENSITY_VALUE, childIndex.ToString(), true);
		childIndex++;
	}

	/// <summary>
	/// The image is kept at native pixel size and parented through its transform, then refreshRect
	/// updates its rect. childIndex advances only when the texture loads.
	/// </summary>
	private void CreateNewsImage_Old(string data, ref int childIndex)
	{
		ResourceHandle resourceHandle = (_imageObjects != null) ? _imageObjects.GetFirst(data) : null;
		if (resourceHandle == null)
		{
			Debug.LogError("Announcement Image Failed to load: " + data);
			return;
		}
		Vector2 vector = new Vector2(0.5f, 0f);
		GameObject gameObject = new GameObject();
		gameObject.name = childIndex + " - Image";
		iGUIImage iGUIImage = gameObject.AddComponent<iGUIImage>();
		iGUIImage.image = (Texture)resourceHandle.Get();
		if ((bool)iGUIImage.image)
		{
			iGUIImage.setPosition(vector);
			iGUIImage.setHeight(iGUIImage.image.height);
			iGUIImage.setWidth(iGUIImage.image.width);
			gameObject.transform.parent = AnnouncementNewsContainer.transform;
			iGUIImage.refreshRect();
			childIndex++;
		}
		else
		{
			Debug.LogError("Announcement Image Failed to load: " + data);
		}
	}
}
