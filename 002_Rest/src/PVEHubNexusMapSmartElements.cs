/*
 * Fills one nexus map row with its title and total energy cost, and forwards enter clicks with the
 * current map through EnterClicked.
 */
using System;
using UnityEngine;
using iGUI;

public class PVEHubNexusMapSmartElements : Elements
{
  [SerializeField] iGUIContainer _container;
  [SerializeField] iGUILabel _title;
  [SerializeField] iGUIButton _enter;
  [SerializeField] iGUILabel _costLabel;
  [SerializeField] iGUILabel _costValue;

  [Inject] private LocalizationManager _lm;
  
  private static readonly string PVE_HUB_MAP_COST_LOC_KEY = "PVE_HUB_MAP_COST";

  private NexusMapDO _map;
  public Action<NexusMapDO> EnterClicked;

  private void Awake()
  {
    this.Inject();
    _enter.clickUpCallback = HandleEnterButtonClicked;
    // The cost caption does not depend on the map, so it is localized once here after injection.
    _costLabel.label.text = _lm.Localize(PVE_HUB_MAP_COST_LOC_KEY);

  }

  public void SetHeight(float height)
  {
    _container.setHeight(height);
  }

  public void SetData(NexusMapDO map)
  {
    _map = map;
    _title.label.text = _lm.Localize(map.TitleKey);
    _costValue.label.text = map.TotalEnergyCost.ToString();
  }

  private void HandleEnterButtonClicked(iGUIElement element)
  {
    // Passes null if SetData has not run yet.
    if (EnterClicked != null)
      EnterClicked(_map);
  }
}
