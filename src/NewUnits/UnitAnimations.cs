/*
 * Animation state names shared by unit code as string constants.
 */
namespace NewUnits
{
  public class UnitAnimations
  {
    public const string idle = "Idle";
    public const string running = "Running";
    public const string attack = "Attack";
    public const string death = "Death";
  }
}
