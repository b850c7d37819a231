/*
 * Five level kinds, numbered 1 through 5 because the first is set explicitly.
 */
namespace ChartboostSDK
{
  public enum CBLevelType
  {
    HIGHEST_LEVEL_REACHED = 1,
    CURRENT_AREA,
    CHARACTER_LEVEL,
    OTHER_SEQUENTIAL,
    OTHER_NONSEQUENTIAL,
  }
}
