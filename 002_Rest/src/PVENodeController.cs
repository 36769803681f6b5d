/*
 * Shows one map node's icon cube. It picks a material from the node's status, its boss and grind
 * flags and whether it is selected, tints it with a nexus category color when FindNexusMap finds a
 * map for the node, scales boss nodes up and switches the selection effects. SetState stores the
 * node data and draws it, and SetSelected redraws it. DoProgressionAnimation shows the
 * previous-status material, starts unlock VFX after a delay and flips the node: X scale tweens to
 * 0, ProgressionAnimationHelper swaps in the current-status material, then X tweens back to 1.
 */
using System.Collections;
using UnityEngine;

public class PVENodeController : MonoBehaviour, ILoggable
{
  /// <summary>
  /// Materials come in pairs; the Selected variant of each is used whenever _selected is true.
  /// </summary>
  public Material LockedMaterial;
  public Material LockedSelectedMaterial;
  public Material IncompleteMaterial;
  public Material IncompleteSelectedMaterial;
  public Material CompleteMaterial;
  public Material CompleteSelectedMaterial;
  public Material MasteredMaterial;
  public Material MasteredSelectedMaterial;
  public Material BossMaterial;
  public Material BossSelectedMaterial;
  public Material BossLockedMaterial;
  public Material BossLockedSelectedMaterial;
  public Material GrindMaterial;
  public Material GrindSelectedMaterial;
  public GameObject SelectedEffectNormalNodes;
  public GameObject SelectedEffectBossNodes;
  [SerializeField]
  private PVENodeEnergyCostController _energyController;

  [Inject]
  private Domain _domain = null;
  public GameObject IconCube;
  private IQuestMapNodeDO _node;
  private bool _selected;
  private bool _isNexus;
  /// <summary>
  /// Applied to the captured original scale, so a (1,1,1) boss cube becomes (1.3,1.3,1.3); normal
  /// nodes use 1.
  /// </summary>
  private static readonly float BOSS_NODE_SCALE_FACTOR = 1.3f;
  private GameObject vfxGO;
  /// <summary>
  /// Vector3.zero marks "not captured yet"; UpdateIcon records the real scales on its first run.
  /// </summary>
  private Vector3 originalNodeScale = Vector3.zero;
  private Vector3 originalSelectionEffectScale = Vector3.zero;
  public const string UNLOCK_VFX = "vfx.fx_pve_nodetransition";

  public bool IsUnlocked
  {
    get
    {
      // Needs SetState to have run first, because _node is dereferenced without a null check.
      return this._node.CurrentStatus != MapNodeStatus.Locked;
    }
  }

  public bool IsGrind
  {
    get
    {
      return this._node.IsGrindNode;
    }
  }

  public bool IsMastered
  {
    get
    {
      return this._node.CurrentStatus == MapNodeStatus.Mastered;
    }
  }

  public bool IsSelected
  {
    get
    {
      return this._selected;
    }
  }

  public void SetSelected(bool selected)
  {
    this._selected = selected;
    // Always redraws with the current-status material.
    this.UpdateIcon(false);
  }

  public void SetState(IQuestMapNodeDO node, bool usePreviousStateMaterial = false, bool isNexus = false)
  {
    this._node = node;
    // Selection comes from the node data and replaces any value set earlier through SetSelected.
    this._selected = node.IsSelected;
    this._isNexus = isNexus;
    if (this._energyController != null)
      this._energyController.SetData(node, isNexus);
    this.UpdateIcon(usePreviousStateMaterial);
  }

  public void StopProgressionAnimation(ResourceHandle vfxNodeUnlock)
  {
    // Cancels a pending DelayedNodeUnlockVFX, so effects won't start after a stop.
    this.StopAllCoroutines();
    if (this.vfxGO != null)
    {
      // A zero-time scale to one undoes a flip that was stopped partway.
      iTweeniGUI.ScaleTo(this.gameObject, UnityEngine.Vector3.one, 0.0f);
      this.vfxGO.transform.position = UnityEngine.Vector3.zero;
      VFXUtils.StopVFXEffect(this.vfxGO);
      this.vfxGO = null;
    }
  }

  public void ToggleSelectedEffect(IQuestMapNodeDO node, bool selected)
  {
    // The effect matching the node type follows selected and the other is forced off; if the other
    // effect is missing, the method returns early.
    if (!node.IsBossNode)
    {
      if (this.SelectedEffectNormalNodes != null)
        this.SelectedEffectNormalNodes.SetActive(selected);
      if (!(this.SelectedEffectBossNodes != null))
        return;
      this.SelectedEffectBossNodes.SetActive(false);
    }
    else
    {
      if (this.SelectedEffectBossNodes != null)
        this.SelectedEffectBossNodes.SetActive(selected);
      if (!(this.SelectedEffectNormalNodes != null))
        return;
      this.SelectedEffectNormalNodes.SetActive(false);
    }
  }

  public void DoProgressionAnimation(float delay, ResourceHandle vfxNodeUnlock)
  {
    // The material is set to the previous status right away, so the old look shows until the flip
    // reaches zero width and swaps it.
    this.StartCoroutine(this.DelayedNodeUnlockVFX(delay, vfxNodeUnlock));
    this.SetPreviousStateMaterial();
    this.ToggleSelectedEffect(this._node, this._selected);
    this.DoFlipAnimation(delay);
  }

  private void SetPreviousStateMaterial()
  {
    Material material;
    // Shows the status the node came from. Mastered came from Complete, or from Incomplete on a
    // nexus map. Defeated came from the unlocked look. Anything else came from locked. For
    // example, a selected, defeated, non-boss, non-grind node shows IncompleteSelectedMaterial,
    // then flips to CompleteSelectedMaterial.
    if (this._node.CurrentStatus == MapNodeStatus.Mastered)
      material = !this._isNexus ? (!this._selected ? this.CompleteMaterial : this.CompleteSelectedMaterial) : (!this._selected ? this.IncompleteMaterial : this.IncompleteSelectedMaterial);
    else if (this._node.CurrentStatus == MapNodeStatus.Defeated)
      material = this._node.IsGrindNode ? (!this._selected ? this.GrindMaterial : this.GrindSelectedMaterial) : (!this._node.IsBossNode ? (!this._selected ? this.IncompleteMaterial : this.IncompleteSelectedMaterial) : (!this._selected ? this.BossMaterial : this.BossSelectedMaterial));
    else
      material = this._node.IsGrindNode ? (!this._selected ? this.GrindMaterial : this.GrindSelectedMaterial) : (!this._node.IsBossNode ? (!this._selected ? this.LockedMaterial : this.LockedSelectedMaterial) : (!this._selected ? this.BossLockedMaterial : this.BossLockedSelectedMaterial));
    // Falls back to the injector when field injection did not fill _domain.
    if (this._domain == null)
      this._domain = Injector.Instance.Get<Domain>(null, null);
    NexusMapDO nexusMapDo = this._domain.NexusMapEventCollection.FindNexusMap(this._node.MapId);
    // The material is set as shared, so reading material below gives this renderer its own copy;
    // the tint goes to that copy and other nodes sharing the material keep their color.
    this.IconCube.GetComponent<Renderer>().sharedMaterial = material;
    if (nexusMapDo != null)
      this.IconCube.GetComponent<Renderer>().material.color = nexusMapDo.NexusEvent.CategoryColor;
  }

  private void SetCurrentStateMaterial()
  {
    Material material;
    // A locked grind node uses GrindMaterial even when selected.
    if (this._node.CurrentStatus == MapNodeStatus.Locked)
      material = !this._node.IsGrindNode ? (!this._node.IsBossNode ? (!this._selected ? this.LockedMaterial : this.LockedSelectedMaterial) : (!this._selected ? this.BossLockedMaterial : this.BossLockedSelectedMaterial)) : this.GrindMaterial;
    else if (this._node.CurrentStatus == MapNodeStatus.Unlocked)
      material = this._node.IsGrindNode ? (!this._selected ? this.GrindMaterial : this.GrindSelectedMaterial) : (!this._node.IsBossNode ? (!this._selected ? this.IncompleteMaterial : this.IncompleteSelectedMaterial) : (!this._selected ? this.BossMaterial : this.BossSelectedMaterial));
    else if (this._node.CurrentStatus == MapNodeStatus.Defeated)
      material = !this._node.IsGrindNode ? (!this._selected ? this.CompleteMaterial : this.CompleteSelectedMaterial) : (!this._selected ? this.GrindMaterial : this.GrindSelectedMaterial);
    else
      material = this._node.IsGrindNode ? (!this._selected ? this.GrindMaterial : this.GrindSelectedMaterial) : (!this._selected ? this.MasteredMaterial : this.MasteredSelectedMaterial);
    if (this._domain == null)
      this._domain = Injector.Instance.Get<Domain>(null, null);
    NexusMapDO nexusMapDo = this._domain.NexusMapEventCollection.FindNexusMap(this._node.MapId);
    this.IconCube.GetComponent<Renderer>().sharedMaterial = material;
    if (nexusMapDo != null)
      this.IconCube.GetComponent<Renderer>().material.color = nexusMapDo.NexusEvent.CategoryColor;
  }

  public void BossLockAnimation(float delay)
  {
    // Assigning material gives this renderer its own instance of BossMaterial. It shows until the
    // flip's completion callback redraws the icon with the current-status material.
    this.IconCube.GetComponent<Renderer>().material = this.BossMaterial;
    AudioPoolSystem.Instance.PlayPVENodeTransSound();
    this.DoFlipAnimation(delay);
  }

  private void DoFlipAnimation(float delay)
  {
    Hashtable flipOutArgs = new Hashtable();
    flipOutArgs.Add("time", 0.5f);
    flipOutArgs.Add("easetype", "easeInOutQuad");
    // Tweening X scale to 0 collapses the node edge-on, which is the first half of the flip.
    flipOutArgs.Add("x", 0.0f);
    // The callback is named only by this string, so renaming ProgressionAnimationHelper would
    // silently stop the flip-back.
    flipOutArgs.Add("oncomplete", "ProgressionAnimationHelper");
    flipOutArgs.Add("oncompletetarget", this.gameObject);
    flipOutArgs.Add("delay", delay);
    iTweeniGUI.ScaleTo(this.gameObject, flipOutArgs);
  }

  private IEnumerator DelayedNodeUnlockVFX(float delay, ResourceHandle vfxNodeUnlock)
  {
    yield return new WaitForSeconds(delay);
    // The as cast gives null when the handle's resource is not a GameObject, and the error path
    // below handles it.
    this.vfxGO = vfxNodeUnlock.Get() as GameObject;
    if (this.vfxGO == null)
      this.LogError("vfxNodeUnlock's resource was null", null);
    else
    {
      VFXUtils.StartVFXEffect(this.vfxGO, this.gameObject.transform.position);
      AudioPoolSystem.Instance.PlayPVENodeTransSound();
    }
  }

  private void ProgressionAnimationHelper()
  {
    // Runs once the node is at zero width. It swaps in the current-status material, then scales X
    // back to 1 over 0.5 s, so a full flip takes the delay plus 1 s.
    this.UpdateIcon(false);
    Hashtable flipBackArgs = new Hashtable();
    flipBackArgs.Add("time", 0.5f);
    flipBackArgs.Add("easetype", "easeInOutQuad");
    flipBackArgs.Add("x", 1f);
    iTweeniGUI.ScaleTo(this.gameObject, flipBackArgs);
  }

  private void UpdateIcon(bool usePreviousStateMaterial)
  {
    // Does nothing until SetState has given the node data.
    if (this._node == null)
      return;
    if (usePreviousStateMaterial)
      this.SetPreviousStateMaterial();
    else
      this.SetCurrentStateMaterial();
    this.ToggleSelectedEffect(this._node, this._selected);
    float scaleFactor = !this._node.IsBossNode ? 1f : PVENodeController.BOSS_NODE_SCALE_FACTOR;
    // The base scale is captured once, so repeated calls don't compound: a boss cube stays at 1.3×
    // instead of growing to 1.69×.
    if (this.originalNodeScale == Vector3.zero)
    {
      this.originalNodeScale = this.IconCube.GetComponent<Renderer>().GetComponent<Transform>().localScale;
      if (this.SelectedEffectBossNodes != null)
        this.originalSelectionEffectScale = this.SelectedEffectBossNodes.GetComponent<Transform>().localScale;
    }
    this.IconCube.GetComponent<Renderer>().GetComponent<Transform>().localScale = this.originalNodeScale * scaleFactor;
    if (!(this.SelectedEffectBossNodes != null))
      return;
    // Only the boss selection effect scales with the node; the normal-node effect keeps its own
    // scale.
    this.SelectedEffectBossNodes.GetComponent<Transform>().localScale = this.originalSelectionEffectScale * scaleFactor;
  }
}
