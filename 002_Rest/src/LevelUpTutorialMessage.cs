/*
 * Base level-up message with a domain injected on Awake. It can be shown only at exactly its Level
 * and only with non-empty text. Subclasses change Level or add conditions.
 */
using UnityEngine;

public class LevelUpTutorialMessage : MonoBehaviour
{
  [Inject] protected Domain _domain;
  public LevelUpTransitionScreen GameStateToGoTo;
  public int priority;
  public int Level = -1;
  [HideInInspector] public bool HideSkipButton = false;

  public string ButtonLocString = string.Empty;
  public string LocString = string.Empty;

  private void Awake()
  {
    this.Inject();
  }

  public virtual bool CanBeDisplayed(int playerLevel)
  {
    return Level == playerLevel && !string.IsNullOrEmpty( LocString );
  }
}
