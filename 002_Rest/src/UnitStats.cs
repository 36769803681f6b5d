/*
 * Holds a unit's combat numbers, team, faction and VFX references. It reports whether power and
 * initiative sit above, below or at their starting values.
 */
using UnityEngine;

public class UnitStats : MonoBehaviour {

  public enum BuffState
  {
    Normal,
    Buffed,
    Debuffed
  }
  
  public enum Initiative
  {
    Slow,
    Medium,
    Fast,
    UltraFast
  }    

  public float Power = -1;
  [HideInInspector] 
  public float StartPower;
  [HideInInspector] 
  public Initiative Init = Initiative.Medium;
  [HideInInspector] 
  public int StartInitiative;
  [HideInInspector] 
  public int CurrentInitiative;
    
  public float Health = -1;   
  
  [HideInInspector] 
  public float StartHealth = -1;
  
    /// <summary>
    /// Gets the percentage health. Will return 0 if start health is 0
    /// </summary>
    /// <value>The percentage health.</value>
    public float PercentageHealth
    {
        get
        {
            // Negative StartHealth, including the -1 default, also gives 0. Otherwise the ratio is
            // floored at 0 and then scaled. For example, Health 30 of StartHealth 120 gives 25,
            // and Health -10 gives 0.
            return (StartHealth <= 0) ? 0 : 
                (Mathf.Max(0, Mathf.Min(100, (Health / StartHealth))) * 100); 
        }
    }

  public string uuid;
  
  [HideInInspector]
  public string UnitName = "TEST NAME"; 
   
  public int Team;
  
  [HideInInspector]
  public UnitFactionDO Faction; 
  
  [HideInInspector]
  public bool IsGiant = false;

  [HideInInspector]
  public float FactionFormationBonus = 0; 
  
  [HideInInspector]
  public bool Dead = false;
  
  [HideInInspector]
  public GameObject StunnedVFX;  
  
  [HideInInspector] 
  public GameObject CursePowerVFX; 
    
  [HideInInspector] 
  public GameObject CurseHealthVFX;  
    
  [HideInInspector] 
  public GameObject InitVFX; 
  
  [HideInInspector] 
  public GameObject PowerVFX; 

  public BuffState GetPowerStatus()
  {
    // This is an exact float comparison, so any difference from StartPower, however small, counts
    // as buffed or debuffed.
    if (Power < StartPower)
    {
      return BuffState.Debuffed;
    }
    else if (Power > StartPower)
    {
      return BuffState.Buffed;
    }
    return BuffState.Normal;
  }  
  
  public BuffState GetInitStatus()
  {
    // Compares the integer initiative fields; the Init enum plays no part here.
    if (CurrentInitiative < StartInitiative)
    {
      return BuffState.Debuffed;
    }
    else if (CurrentInitiative > StartInitiative)
    {
      return BuffState.Buffed;
    }
    return BuffState.Normal;
  } 
  
}
