/*
 * Enumerates four conditions: None, above, at and below ground level.
 */
using UnityEngine;

public enum BricklayerCondition {  
  None,
  AboveGroundLevel,
  GroundLevel,
  BelowGroundLevel 
}
